// Stand-in for the NationalInstruments.UI graph controls, which no package registry serves. The
// graph holds its plots, axes and cursors as the program sets them and hands the drawing, zooming
// and panning to ZedGraph. A cursor is a vertical line that the mouse drags; it snaps to the
// nearest point of its plot and raises the graph's CursorChanged.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using ZedGraph;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Plots, cursors and axes are GraphElements that keep their settings and call back to their
    /// owning ScatterGraph. On each change, UpdateGraph rebuilds the whole ZedGraph pane: curves
    /// and cursor lines are cleared and added again, and only the first X axis and first Y axis are
    /// applied. After ZedGraph scales, the ranges it chose are read back into those axes. Adding an
    /// element to a collection sets its Graph and removing it clears it, so an element changed
    /// while outside a graph redraws nothing. Mouse handling keeps two pieces of state, a cursor
    /// being dragged and the start of a zoom drag, and both are cleared on mouse up.
    /// </summary>
    public enum Border { None, SolidBlack }

    [Flags]
    public enum GraphInteractionModes
    {
        ZoomX = 1,
        ZoomY = 2,
        DragCursor = 4,
        PanX = 8,
        PanY = 16,
        ZoomAroundPoint = 32,
    }

    public enum GraphDefaultInteractionMode { DragCursor }

    public enum SelectionStyle { Outline }

    public enum CursorCrosshairMode { None }

    public enum XYCursorLabelDisplay { PlotName }

    public enum PointStyle { None }

    public enum CursorSnapMode { PlotData }

    public enum LineStyle { Solid, Dot }

    public enum AxisMode { AutoScaleLoose, Fixed }

    public enum ScaleType { Linear, Logarithmic }

    /// <summary>
    /// A point of a plot.
    /// </summary>
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }

    public class Range
    {
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }
    }

    /// <summary>
    /// A part of a graph, which redraws the graph when it changes.
    /// </summary>
    public abstract class GraphElement
    {
        internal ScatterGraph Graph { get; set; }

        protected void Changed()
        {
            Graph?.UpdateGraph();
        }
    }

    public class GraphElementCollection<T> : Collection<T> where T : GraphElement
    {
        private readonly ScatterGraph graph;

        internal GraphElementCollection(ScatterGraph graph)
        {
            this.graph = graph;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Graph = graph;
            base.InsertItem(index, item);
            graph.UpdateGraph();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Graph = null;
            base.RemoveItem(index);
            graph.UpdateGraph();
        }
    }

    public class AxisDivisions
    {
        private readonly Action changed;
        private bool gridVisible;

        internal AxisDivisions(Action changed)
        {
            this.changed = changed;
        }

        public Color GridColor { get; set; } = Color.Gray;

        public LineStyle GridLineStyle { get; set; }

        /// <summary>
        /// TickVisible, like GridColor and GridLineStyle, does not trigger a redraw when set; only
        /// GridVisible calls back to the axis.
        /// </summary>
        public bool TickVisible { get; set; }

        public bool GridVisible
        {
            get { return gridVisible; }
            set { gridVisible = value; changed(); }
        }
    }

    public abstract class Axis : GraphElement
    {
        private Range range = new Range(0, 10);
        private AxisMode mode = AxisMode.AutoScaleLoose;
        private ScaleType scaleType;
        private string caption = "";

        public int AutoMinorDivisionFrequency { get; set; }

        protected Axis()
        {
            MajorDivisions = new AxisDivisions(Changed);
            MinorDivisions = new AxisDivisions(Changed);
        }

        public AxisDivisions MajorDivisions { get; }

        public AxisDivisions MinorDivisions { get; }

        public AxisMode Mode
        {
            get { return mode; }
            set { mode = value; Changed(); }
        }

        /// <summary>
        /// The shown range; setting it fixes the axis there.
        /// </summary>
        public Range Range
        {
            get { return range; }
            set { range = value; Mode = AxisMode.Fixed; }
        }

        public ScaleType ScaleType
        {
            get { return scaleType; }
            set { scaleType = value; Changed(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        /// <summary>
        /// Sets the ZedGraph axis from this axis.
        /// </summary>
        internal void ApplyTo(ZedGraph.Axis axis)
        {
            axis.Title.Text = caption;
            axis.Type = scaleType == ScaleType.Logarithmic ? AxisType.Log : AxisType.Linear;
            ApplyTo(MajorDivisions, axis.MajorGrid);
            ApplyTo(MinorDivisions, axis.MinorGrid);
            axis.Scale.MinAuto = axis.Scale.MaxAuto = mode != AxisMode.Fixed;
            if (mode == AxisMode.Fixed)
            {
                axis.Scale.Min = range.Minimum;
                axis.Scale.Max = range.Maximum;
            }
        }

        /// <summary>
        /// Takes the range that ZedGraph shows, after it scaled, zoomed or panned.
        /// </summary>
        internal void TakeRange(ZedGraph.Axis axis, bool fix)
        {
            range = new Range(axis.Scale.Min, axis.Scale.Max);
            if (fix)
            {
                mode = AxisMode.Fixed;
            }
        }

        private static void ApplyTo(AxisDivisions divisions, ZedGraph.MinorGrid grid)
        {
            grid.IsVisible = divisions.GridVisible;
            grid.Color = divisions.GridColor;
            grid.DashOn = divisions.GridLineStyle == LineStyle.Dot ? 1 : 0;
            grid.DashOff = divisions.GridLineStyle == LineStyle.Dot ? 2 : 0;
        }
    }

    public class XAxis : Axis
    {
    }

    public class YAxis : Axis
    {
    }

    public class ScatterPlot : GraphElement
    {
        private Color lineColor = Color.Red;
        private bool visible = true;

        /// <summary>
        /// The axes a plot names are ignored in this stub: every curve is drawn against the pane's
        /// single X and Y axis, which take their settings from the graph's first axes, whereas
        /// Measurement Studio scales each plot on the axes it is given.
        /// </summary>
        public XAxis XAxis { get; set; }

        public YAxis YAxis { get; set; }

        internal double[] XData { get; private set; }

        internal double[] YData { get; private set; }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public void PlotXY(double[] xData, double[] yData)
        {
            XData = (double[])xData.Clone();
            YData = (double[])yData.Clone();
            Changed();
        }

        public void ClearData()
        {
            XData = null;
            YData = null;
            Changed();
        }

        /// <summary>
        /// The point of the plot whose x is nearest to the given x.
        /// </summary>
        internal Point? NearestPoint(double x)
        {
            if (XData == null || XData.Length == 0)
            {
                return null;
            }
            int nearest = 0;
            for (int i = 1; i < XData.Length; i++)
            {
                if (Math.Abs(XData[i] - x) < Math.Abs(XData[nearest] - x))
                {
                    nearest = i;
                }
            }
            return new Point(XData[nearest], YData[nearest]);
        }
    }

    public class XYCursor : GraphElement, ISupportInitialize
    {
        private double xPosition;
        private bool visible = true;

        public Color Color { get; set; } = Color.Black;

        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }

        public XYCursorLabelDisplay LabelDisplay { get; set; }

        /// <summary>
        /// This stub draws no cursor label, point marker or crosshair, so these settings are only
        /// stored; the Measurement Studio cursor draws them as the settings say.
        /// </summary>
        public bool LabelVisible { get; set; }

        public float LineWidth { get; set; } = 1;

        public ScatterPlot Plot { get; set; }

        public Size PointSize { get; set; }

        public PointStyle PointStyle { get; set; }

        public CursorSnapMode SnapMode { get; set; }

        public double YPosition { get; set; }

        public double XPosition
        {
            get { return xPosition; }
            set { xPosition = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Moves the cursor to the point of its plot nearest to x, or to x where the plot is empty.
        /// </summary>
        internal void MoveTo(double x)
        {
            Point? point = Plot?.NearestPoint(x);
            YPosition = point.HasValue ? point.Value.Y : YPosition;
            XPosition = point.HasValue ? point.Value.X : x;
        }
    }
}

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : UserControl, ISupportInitialize
    {
        private readonly ZedGraphControl zedGraph = new ZedGraphControl { Dock = DockStyle.Fill, IsShowContextMenu = false };
        private GraphInteractionModes interactionMode;
        private XYCursor draggedCursor;
        private System.Drawing.Point? zoomStart;

        public ScatterGraph()
        {
            Plots = new GraphElementCollection<ScatterPlot>(this);
            Cursors = new GraphElementCollection<XYCursor>(this);
            XAxes = new GraphElementCollection<XAxis>(this);
            YAxes = new GraphElementCollection<YAxis>(this);
            GraphPane pane = zedGraph.GraphPane;
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = false;
            pane.XAxis.Title.Text = pane.YAxis.Title.Text = "";
            zedGraph.ZoomEvent += OnZoom;
            zedGraph.MouseDownEvent += OnMouseDownEvent;
            zedGraph.MouseMoveEvent += OnMouseMoveEvent;
            zedGraph.MouseUpEvent += OnMouseUpEvent;
            Controls.Add(zedGraph);
        }

        public new event EventHandler CursorChanged;

        public GraphElementCollection<ScatterPlot> Plots { get; }

        public GraphElementCollection<XYCursor> Cursors { get; }

        public GraphElementCollection<XAxis> XAxes { get; }

        public GraphElementCollection<YAxis> YAxes { get; }

        public Border Border
        {
            get { return zedGraph.GraphPane.Border.IsVisible ? Border.SolidBlack : Border.None; }
            set { zedGraph.GraphPane.Border.IsVisible = value != Border.None; }
        }

        public Border PlotAreaBorder
        {
            get { return zedGraph.GraphPane.Chart.Border.IsVisible ? Border.SolidBlack : Border.None; }
            set { zedGraph.GraphPane.Chart.Border.IsVisible = value != Border.None; }
        }

        public Color PlotAreaColor
        {
            get { return zedGraph.GraphPane.Chart.Fill.Color; }
            set { zedGraph.GraphPane.Chart.Fill = new Fill(value); }
        }

        /// <summary>
        /// No selection rectangle is drawn during a zoom drag in this stub, so the selection colour
        /// and style are only stored, whereas Measurement Studio outlines the dragged area in this
        /// colour.
        /// </summary>
        public Color SelectionColor { get; set; }

        public SelectionStyle SelectionStyle { get; set; }

        public GraphDefaultInteractionMode InteractionModeDefault { get; set; }

        public bool ZoomAnimation { get; set; }

        public GraphInteractionModes InteractionMode
        {
            get { return interactionMode; }
            set
            {
                interactionMode = value;
                zedGraph.IsEnableHZoom = (value & GraphInteractionModes.ZoomX) != 0;
                zedGraph.IsEnableVZoom = (value & GraphInteractionModes.ZoomY) != 0;
                zedGraph.IsEnableHPan = (value & GraphInteractionModes.PanX) != 0;
                zedGraph.IsEnableVPan = (value & GraphInteractionModes.PanY) != 0;
                zedGraph.IsEnableWheelZoom = (value & GraphInteractionModes.ZoomAroundPoint) != 0;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            UpdateGraph();
        }

        /// <summary>
        /// Draws the graph into the given bounds, in hundredths of an inch as on a printed page. It
        /// is drawn on an image of 200 dots an inch first, since a printer's text measures
        /// differ from its drawing under Mono.
        /// </summary>
        public void Draw(Graphics graphics, Rectangle bounds)
        {
            using (Bitmap image = new Bitmap(bounds.Width * 2, bounds.Height * 2))
            {
                image.SetResolution(200, 200);
                using (Graphics imageGraphics = Graphics.FromImage(image))
                {
                    imageGraphics.Clear(Color.White);
                    GraphPane pane = zedGraph.GraphPane.Clone();
                    pane.ReSize(imageGraphics, new RectangleF(0, 0, image.Width, image.Height));
                    pane.Draw(imageGraphics);
                }
                graphics.DrawImage(image, bounds);
            }
        }

        /// <summary>
        /// Hands the plots, cursors and axes to ZedGraph and redraws.
        /// </summary>
        internal void UpdateGraph()
        {
            GraphPane pane = zedGraph.GraphPane;
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            foreach (ScatterPlot plot in Plots)
            {
                if (plot.Visible && plot.XData != null)
                {
                    pane.AddCurve(null, plot.XData, plot.YData, plot.LineColor, SymbolType.None);
                }
            }
            foreach (XYCursor cursor in Cursors)
            {
                if (cursor.Visible)
                {
                    LineObj line = new LineObj(cursor.Color, cursor.XPosition, 0, cursor.XPosition, 1);
                    line.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                    line.Line.Width = cursor.LineWidth;
                    line.IsClippedToChartRect = true;
                    pane.GraphObjList.Add(line);
                }
            }
            if (XAxes.Count > 0)
            {
                XAxes[0].ApplyTo(pane.XAxis);
            }
            if (YAxes.Count > 0)
            {
                YAxes[0].ApplyTo(pane.YAxis);
            }
            zedGraph.AxisChange();
            if (XAxes.Count > 0)
            {
                XAxes[0].TakeRange(pane.XAxis, false);
            }
            if (YAxes.Count > 0)
            {
                YAxes[0].TakeRange(pane.YAxis, false);
            }
            zedGraph.Invalidate();
        }

        private void OnZoom(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            if (XAxes.Count > 0)
            {
                XAxes[0].TakeRange(zedGraph.GraphPane.XAxis, true);
            }
            if (YAxes.Count > 0)
            {
                YAxes[0].TakeRange(zedGraph.GraphPane.YAxis, true);
            }
        }

        private bool OnMouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return false;
            }
            Scale scale = zedGraph.GraphPane.XAxis.Scale;
            foreach (XYCursor cursor in Cursors)
            {
                if ((interactionMode & GraphInteractionModes.DragCursor) != 0 && cursor.Visible && Math.Abs(scale.Transform(cursor.XPosition) - e.X) <= 4)
                {
                    draggedCursor = cursor;
                    return true;
                }
            }
            // ZedGraph draws its zoom rectangle through gdi32, which Mono lacks, so the zoom drag is taken here.
            if (ModifierKeys != Keys.None || !zedGraph.GraphPane.Chart.Rect.Contains(e.Location)
                || (interactionMode & (GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY)) == 0)
            {
                return false;
            }
            zoomStart = e.Location;
            return true;
        }

        private bool OnMouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (draggedCursor == null)
            {
                return false;
            }
            draggedCursor.MoveTo(zedGraph.GraphPane.XAxis.Scale.ReverseTransform(e.X));
            CursorChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        private bool OnMouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            bool dragging = draggedCursor != null || zoomStart != null;
            if (zoomStart != null && Math.Abs(e.X - zoomStart.Value.X) > 1 && Math.Abs(e.Y - zoomStart.Value.Y) > 1)
            {
                ZoomTo(zedGraph.GraphPane.XAxis.Scale, zoomStart.Value.X, e.X, GraphInteractionModes.ZoomX);
                ZoomTo(zedGraph.GraphPane.YAxis.Scale, zoomStart.Value.Y, e.Y, GraphInteractionModes.ZoomY);
                zedGraph.AxisChange();
                OnZoom(zedGraph, null, null);
                zedGraph.Invalidate();
            }
            draggedCursor = null;
            zoomStart = null;
            return dragging;
        }

        private void ZoomTo(Scale scale, int from, int to, GraphInteractionModes mode)
        {
            if ((interactionMode & mode) != 0)
            {
                double start = scale.ReverseTransform(from), end = scale.ReverseTransform(to);
                scale.Min = Math.Min(start, end);
                scale.Max = Math.Max(start, end);
            }
        }
    }
}
