/*
 * Checks the graph's axes, cursors and zooming, and the spectrum tree's selection, label editing,
 * drawing and context menu. Mouse and paint input is produced by calling the controls' protected
 * On… handlers through reflection with hand-built event arguments. Graph drags go to the ZedGraph
 * control inside the ScatterGraph, at pixel positions worked out from axis values. Tree nodes
 * carry their ScatterPlot in Tag, which the tests use to hide a spectrum or read its line colour.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NUnit.Framework;
using ZedGraphControl = ZedGraph.ZedGraphControl;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    public class PlotAndTreeTests : WindowTests
    {
        private static readonly double[] X = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        /// <summary>
        /// The data rises from 1 to 6 at x = 5 and falls back to 1, so it is a single peak.
        /// </summary>
        private static readonly double[] Y = { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 };

        /// <summary>
        /// The handler is looked up by the exact runtime type of the arguments, so the event-args
        /// object must be of the type the handler's parameter declares.
        /// </summary>
        private static void Raise(object target, string method, object arguments)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { arguments.GetType() }, null)
                .Invoke(target, new[] { arguments });
        }

        /// <summary>
        /// Drags the left mouse button over the graph between two points given in the axes' values.
        /// </summary>
        private void Drag(double fromX, double fromY, double toX, double toY)
        {
            ZedGraphControl graph = window.Get<ScatterGraph>("graphCtrl").Controls.OfType<ZedGraphControl>().Single();
            // The graph is drawn first so that its scales hold the current layout before axis
            // values are turned into pixels.
            graph.Refresh();
            // Pixel positions are truncated to int, so a drag lands up to a pixel away from the
            // given values.
            void Mouse(string method, double x, double y) => Raise(graph, method, new MouseEventArgs(MouseButtons.Left, 1,
                (int)graph.GraphPane.XAxis.Scale.Transform(x), (int)graph.GraphPane.YAxis.Scale.Transform(y), 0));
            // The drag is one down, one move and one up, all with the left button.
            Mouse("OnMouseDown", fromX, fromY);
            Mouse("OnMouseMove", toX, toY);
            Mouse("OnMouseUp", toX, toY);
        }

        /// <summary>
        /// Each tree node's Tag is the ScatterPlot drawn for its spectrum.
        /// </summary>
        private ScatterPlot PlotOf(int row) => (ScatterPlot)window.Tree.Nodes[row].Tag;

        private double[] RangeOf(string axis) => new[] { window.Get<Axis>(axis).Range.Minimum, window.Get<Axis>(axis).Range.Maximum };

        [Test]
        public void ShowAllFitsTheAxesToEveryShownSpectrum()
        {
            OpenSpectrum("a.txt", X, Y);
            OpenSpectrum("b.txt", new double[] { 20, 30 }, new double[] { -1, 0 });
            // The x range is narrowed first so the fit has to widen it.
            window.Get<XAxis>("xAxis").Range = new NationalInstruments.UI.Range(2, 3);

            window.Click("showAllButton");
            Assert.That(RangeOf("xAxis"), Is.EqualTo(new double[] { 0, 30 }));
            // x spans 0 to 10 and 20 to 30, giving 0 to 30. y spans 1 to 6 and −1 to 0, giving −1
            // to 6.
            Assert.That(RangeOf("yAxis"), Is.EqualTo(new double[] { -1, 6 }));

            // A hidden plot no longer counts, so the axes fit the first spectrum alone.
            PlotOf(1).Visible = false;
            window.Click("showAllButton");
            Assert.That(RangeOf("xAxis"), Is.EqualTo(new double[] { 0, 10 }));
            Assert.That(RangeOf("yAxis"), Is.EqualTo(new double[] { 1, 6 }));
        }

        [Test]
        public void PeakZoomFitsTheYAxisToTheDataInTheXRange()
        {
            OpenSpectrum("a.txt", X, Y);
            window.Get<XAxis>("xAxis").Range = new NationalInstruments.UI.Range(0, 2.5);

            window.Click("peakZoomButton");

            // The x range from 0 to 2.5 holds the points at 0, 1 and 2, whose y values 1, 2 and 3
            // set the y axis to 1 to 3.
            Assert.That(RangeOf("yAxis"), Is.EqualTo(new double[] { 1, 3 }));
        }

        [Test]
        public void DraggingOverTheGraphZoomsToTheDraggedRectangle()
        {
            OpenSpectrum("a.txt", X, Y);
            // The drag runs right and downward, but the expected ranges go from low to high on
            // each axis.
            Drag(2, 5, 6, 2);

            // A tolerance of 0.1 allows for the pixel truncation in Drag.
            Assert.That(RangeOf("xAxis"), Is.EqualTo(new double[] { 2, 6 }).Within(0.1));
            Assert.That(RangeOf("yAxis"), Is.EqualTo(new double[] { 2, 5 }).Within(0.1));
            // The zoom must leave the main form showing.
            Assert.That(window.Form.Visible);
        }

        [Test]
        public void ShowGridLinesTogglesTheGridOfBothAxes()
        {
            window.Click("showGridButton");
            Assert.That(window.Get<Elegant.Ui.ToggleButton>("showGridButton").Pressed);
            foreach (Axis axis in new Axis[] { window.Get<XAxis>("xAxis"), window.Get<YAxis>("yAxis") })
            {
                Assert.That(axis.MajorDivisions.GridVisible && axis.MinorDivisions.GridVisible);
            }

            window.Click("showGridButton");
            // After the second click, the x major grid and the y minor grid must both be off.
            Assert.That(window.Get<XAxis>("xAxis").MajorDivisions.GridVisible || window.Get<YAxis>("yAxis").MinorDivisions.GridVisible, Is.False);
        }

        [Test]
        public void ShowLogarithmicTogglesTheYScale()
        {
            window.Click("showLogarithmicYAxisButton");
            Assert.That(window.Get<YAxis>("yAxis").ScaleType, Is.EqualTo(ScaleType.Logarithmic));

            window.Click("showLogarithmicYAxisButton");
            Assert.That(window.Get<YAxis>("yAxis").ScaleType, Is.EqualTo(ScaleType.Linear));
        }

        [Test]
        public void SetUnitsSetsTheSelectedSpectrumsUnitsFromItsMenu()
        {
            window.Click("setYAxisButton");
            Assert.That(window.Messages, Is.EqualTo(new[] { "Select a spectrum first." }));

            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);
            // The click is expected to open the button's own context menu rather than a dialog.
            window.Click("setYAxisButton");
            ContextMenuStrip menu = window.Get<Control>("setYAxisButton").ContextMenuStrip;
            Assert.That(menu.Visible);
            menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Absorbance").PerformClick();

            Assert.That(spectrum.YUnits, Is.EqualTo(YUnits.Absorbance));
            Assert.That(spectrum.Modified);
            // Choosing a unit also sets the y axis caption to the unit's name.
            Assert.That(window.Get<YAxis>("yAxis").Caption, Is.EqualTo("Absorbance"));
        }

        [Test]
        public void ShowCursorsShowsThemAtTheRangeAndKeepsThemInStepWithIt()
        {
            OpenSpectrum("a.txt", X, Y);
            Elegant.Ui.NumericUpDown startBox = window.Get<Elegant.Ui.NumericUpDown>("startBox"), endBox = window.Get<Elegant.Ui.NumericUpDown>("endBox");
            XYCursor cursor1 = window.Get<XYCursor>("cursor1"), cursor2 = window.Get<XYCursor>("cursor2");
            startBox.Value = 2;
            endBox.Value = 8;

            window.Click("showCursorsButton");
            Assert.That(cursor1.Visible && cursor2.Visible);
            // Showing the cursors places them at the start and end boxes, 2 and 8.
            Assert.That(new[] { cursor1.XPosition, cursor2.XPosition }, Is.EqualTo(new double[] { 2, 8 }));

            // The drag starts on the second cursor at x = 8 and is released at 6.3. The cursor is
            // expected to settle on the data point at 6.
            Drag(8, 5, 6.3, 5);
            Assert.That(cursor2.XPosition, Is.EqualTo(6));
            // Moving a cursor updates its box.
            Assert.That(endBox.Value, Is.EqualTo(6));

            startBox.Value = 3;
            // Changing a box moves its cursor in turn.
            Assert.That(cursor1.XPosition, Is.EqualTo(3));

            window.Click("showCursorsButton");
            Assert.That(cursor1.Visible || cursor2.Visible, Is.False);
        }

        [Test]
        public void AShiftClickThatComesFirstSelectsTheClickedSpectrumAndTheNextOneTheRun()
        {
            // The three files are opened in one dialog answer, and none of them is selected by the
            // test.
            window.Open(MainWindow.TextFile("a.txt", X, Y), MainWindow.TextFile("b.txt", X, Y), MainWindow.TextFile("c.txt", X, Y));
            // Mono's X11 driver keeps the keys that are held in this table, which ModifierKeys reads.
            object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Setting the high bit, 0x80, marks Shift as held for ModifierKeys.
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            keys[(int)Keys.ShiftKey] = 0x80;
            try
            {
                // With Shift held and no earlier shift anchor, the first selection takes only the
                // clicked node.
                window.Tree.SelectedNode = window.Tree.Nodes[1];
                Assert.That(window.Tree.SelectedNodes, Is.EqualTo(new[] { window.Tree.Nodes[1] }));

                window.Tree.SelectedNode = window.Tree.Nodes[2];
                // The next shift selection then takes the run from the first node to the clicked
                // one.
                Assert.That(window.Tree.SelectedNodes, Is.EqualTo(new[] { window.Tree.Nodes[1], window.Tree.Nodes[2] }));
            }
            finally
            {
                // Shift is released even if an assertion fails, so that later tests do not see it
                // held.
                keys[(int)Keys.ShiftKey] = 0;
            }
        }

        [Test]
        public void ARightClickSelectsTheSpectrumUnderTheMouse()
        {
            OpenSpectrum("a.txt", X, Y);
            OpenSpectrum("b.txt", X, Y);
            window.Select(0);
            Rectangle bounds = window.Tree.Nodes[1].Bounds;

            // The click point lies two pixels inside node 1's bounds.
            Raise(window.Tree, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 2, bounds.Y + 2, 0));

            Assert.That(window.Tree.SelectedNodes, Is.EqualTo(new[] { window.Tree.Nodes[1] }));
        }

        [Test]
        public void EditingALabelRenamesItsSpectrumAndAnEmptyOneIsRefused()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);

            void Edit(string label)
            {
                // Beginning the edit puts a TextBox inside the tree, the only one there.
                window.Tree.Nodes[0].BeginEdit();
                MainWindow.ControlsOf(window.Tree).OfType<TextBox>().Single().Text = label;
                // Passing false ends the edit without cancelling, so the new label is committed.
                window.Tree.Nodes[0].EndEdit(false);
            }
            Edit("renamed");
            // A label of only a space counts as empty, so it is refused and the title stays
            // renamed.
            Edit(" ");

            Assert.That(spectrum.Title, Is.EqualTo("renamed"));
            Assert.That(window.Tree.Nodes[0].Text, Is.EqualTo("renamed"));
            Assert.That(window.Messages, Is.EqualTo(new[] { "A spectrum needs a title." }));
        }

        [Test]
        public void NodesAreDrawnInTheirSpectrumsColourAndHiddenOnesInGrey()
        {
            OpenSpectrum("a.txt", X, Y);
            // The selection is cleared so the node is drawn unselected.
            window.Tree.SelectedNodes.Clear();
            bool Drawn(System.Func<Color, bool> colour)
            {
                using (Bitmap image = new Bitmap(100, 20))
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    // The node is painted into a 100 by 20 bitmap, and every pixel is then tested.
                    Raise(window.Tree, "OnDrawNode", new DrawTreeNodeEventArgs(graphics, window.Tree.Nodes[0], new Rectangle(0, 0, 100, 20), 0));
                    return Enumerable.Range(0, 100).Any(x => Enumerable.Range(0, 20).Any(y => colour(image.GetPixel(x, y))));
                }
            }

            // The visible spectrum is drawn with strongly red pixels.
            Assert.That(Drawn(colour => colour.R > 200 && colour.G < 80 && colour.B < 80));
            PlotOf(0).Visible = false;
            Assert.That(Drawn(colour => colour.R > 200 && colour.G < 80 && colour.B < 80), Is.False);
            // Once its plot is hidden, the red is gone and a mid grey appears, with equal channels
            // between 60 and 200.
            Assert.That(Drawn(colour => colour.R == colour.G && colour.G == colour.B && colour.R > 60 && colour.R < 200));
        }

        [Test]
        public void TheTreeMenuWorksOnASpectrumShowingItsPropertiesAndVisibility()
        {
            ContextMenuStrip menu = window.Get<ContextMenuStrip>("treeMenu");
            // With no spectrum open, opening the menu must disable all of its items.
            Raise(menu, "OnOpening", new System.ComponentModel.CancelEventArgs());
            Assert.That(menu.Items.Cast<ToolStripItem>().Any(item => item.Enabled), Is.False);

            OpenSpectrum("a.txt", X, Y);
            Raise(menu, "OnOpening", new System.ComponentModel.CancelEventArgs());
            // With a spectrum selected, all items are enabled, and Visible is ticked.
            Assert.That(menu.Items.Cast<ToolStripItem>().All(item => item.Enabled));
            Assert.That(window.Get<ToolStripMenuItem>("treeMenuVisibleItem").Checked);

            window.Get<ToolStripMenuItem>("treeMenuPropertiesItem").PerformClick();
            window.Get<ToolStripMenuItem>("treeMenuVisibleItem").PerformClick();

            // The properties message gives the title, the file, 11 points and the x range from 0
            // to 10.
            Assert.That(window.Messages.Single(), Does.StartWith("Title: a\nFile: " + window.Spectra[0].FileName).And.Contains("Points: 11\nX range: 0 to 10"));
            // Hiding the spectrum hides both its node's plot and scatterPlot1.
            Assert.That(PlotOf(0).Visible || window.Get<ScatterPlot>("scatterPlot1").Visible, Is.False);
            Assert.That(window.Get<ToolStripMenuItem>("treeMenuVisibleItem").Checked, Is.False);

            window.Get<ToolStripMenuItem>("treeMenuCloseItem").PerformClick();
            Assert.That(window.Spectra, Is.Empty);
        }

        [Test]
        public void ColourGivesTheLineAndTheNodeTheChosenColour()
        {
            OpenSpectrum("a.txt", X, Y);

            // Answer returns the window, so the menu item is clicked directly. This skips Click's
            // check that the queued answer was taken.
            window.Answer(dialog =>
            {
                // The dialog presses its twenty-first colour swatch and then OK.
                MainWindow.Press(MainWindow.ControlsOf(dialog).Where(control => control.GetType().Name == "SmallColorControl").ElementAt(20));
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
            }).Get<ToolStripMenuItem>("treeMenuColourItem").PerformClick();

            Color chosen = window.Get<ColorDialog>("colourDlg").Color;
            // The chosen colour must differ from red, so the next assertions cannot pass on an
            // unchanged colour.
            Assert.That(chosen.ToArgb(), Is.Not.EqualTo(Color.Red.ToArgb()));
            Assert.That(PlotOf(0).LineColor, Is.EqualTo(chosen));
            // The new colour reaches both the node's plot and scatterPlot1.
            Assert.That(window.Get<ScatterPlot>("scatterPlot1").LineColor, Is.EqualTo(chosen));
        }
    }
}
