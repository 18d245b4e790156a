using System;
using System.Linq;

namespace Zennofen.SpectrumViewer.Data
{
    public enum XUnits
    {
        Arbitrary,
        Wavenumbers,
        Microns,
        Nanometres,
        Mass
    }

    public enum YUnits
    {
        Arbitrary,
        Absorbance,
        Transmission
    }

    /// <summary>
    /// One spectrum: its points, units and description, the file that holds it and whether it
    /// has changed since.
    /// </summary>
    public class Spectrum
    {
        public Spectrum(double[] x, double[] y)
        {
            X = x;
            Y = y;
            Title = string.Empty;
            Time = DateTime.Now;
        }

        /// <summary>
        /// Copies a spectrum with arrays of its own, so changing the copy leaves the original as it
        /// is.
        /// </summary>
        public Spectrum(Spectrum spectrum)
        {
            X = (double[])spectrum.X.Clone();
            Y = (double[])spectrum.Y.Clone();
            Title = spectrum.Title;
            Time = spectrum.Time;
            XUnits = spectrum.XUnits;
            YUnits = spectrum.YUnits;
            FileName = spectrum.FileName;
            Modified = spectrum.Modified;
            Memo = spectrum.Memo;
            Source = spectrum.Source;
            Method = spectrum.Method;
        }

        public double[] X { get; set; }

        public double[] Y { get; set; }

        public int Points
        {
            get { return X.Length; }
        }

        public double MaxY
        {
            get { return Y.Max(); }
        }

        public double MinY
        {
            get { return Y.Min(); }
        }

        public string Title { get; set; }

        public DateTime Time { get; set; }

        public XUnits XUnits { get; set; }

        public YUnits YUnits { get; set; }

        /// <summary>
        /// The file that holds just this spectrum, or null.
        /// </summary>
        public string FileName { get; set; }

        public bool Modified { get; set; }

        public string Memo { get; set; }

        public string Source { get; set; }

        public string Method { get; set; }
    }
}
