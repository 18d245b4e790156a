namespace Zennofen.SpectrumViewer.Calculation
{
    /// <summary>
    /// An x range whose points lie on the baseline.
    /// </summary>
    public class BaselineBand
    {
        public BaselineBand(double start, double end)
        {
            Start = start;
            End = end;
        }

        public double Start { get; }

        public double End { get; }
    }
}
