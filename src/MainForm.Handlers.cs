/*
 * Keeps the open spectra in the spectra list, each paired by index with a root node of treeView
 * whose Tag holds the spectrum's ScatterPlot in graphCtrl. Almost every handler relies on
 * spectra[i], treeView.Nodes[i] and that node's plot staying in step. The constructor loads the
 * baseline settings and wires the shared commands to the handlers below. Most commands act on the
 * selected nodes, the first selected being the reference or the one shown. The commands that
 * change spectrum data keep a one-step undo copy before changing anything, then mark the spectra
 * modified and replot, and closing asks about each modified spectrum before writing the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using NationalInstruments.UI;
using Zennofen.SpectrumViewer.Calculation;
using Zennofen.SpectrumViewer.Data;
using Zennofen.SpectrumViewer.Dialogs;

namespace Zennofen.SpectrumViewer
{
    /// <summary>
    /// The program's logic: the spectra are kept in spectra, shown as one root node each in
    /// treeView (its Tag is the spectrum's line in graphCtrl) and changed by the commands.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Extensions that WriteSpectrum can write; SaveSpectrum sends a spectrum whose file has
        /// any other extension, such as .asc, through Save As instead of back to that file.
        /// </summary>
        private static readonly string[] WritableExtensions = { ".spc", ".dx", ".jdx", ".txt" };

        /// <summary>
        /// The order of the baseline polynomial.
        /// </summary>
        private int baselineOrder = 1;

        public MainForm()
        {
            InitializeComponent();

            spectra = new List<Spectrum>();
            spectraBackup = new List<Spectrum>();
            nodesBackup = new List<TreeNode>();
            selectedNodesBackup = new List<int>();
            baselineBands = new List<BaselineBand>();
            DefaultColours = new[] { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta };
            applicationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PAS Spectrum Viewer");
            settingsPath = Path.Combine(applicationFolder, "Settings.txt");
            // Runs after baselineBands exists, since it adds the stored bands to it; a file
            // written by WriteSettings brings back the order and bands saved when the form last
            // closed.
            ReadSettings();

            // A menu for the set-y-axis button with one item per YUnits value, the value kept in
            // the item's Tag for OnSetUnits to read.
            ContextMenuStrip unitsMenu = new ContextMenuStrip(components);
            foreach (YUnits units in Enum.GetValues(typeof(YUnits)))
            {
                unitsMenu.Items.Add(units.ToString(), null, OnSetUnits).Tag = units;
            }
            setYAxisButton.ContextMenuStrip = unitsMenu;

            // The same dictionary is used again when unsubscribing, so exactly these delegates are
            // removed from exactly these commands.
            Dictionary<Elegant.Ui.Command, EventHandler> handlers = new Dictionary<Elegant.Ui.Command, EventHandler>
            {
                { ApplicationCommands.OpenSpectrum, OnOpenSpectrum },
                { ApplicationCommands.SaveSpectrum, OnSaveSpectrum },
                { ApplicationCommands.SaveSpectrumAs, OnSaveSpectrumAs },
                { ApplicationCommands.SaveSpectrumBatch, OnSaveSpectrumBatch },
                { ApplicationCommands.Print, OnPrint },
                { ApplicationCommands.PrintPreview, OnPrintPreview },
                { ApplicationCommands.PageSetup, OnPageSetup },
                { ApplicationCommands.Close, OnCloseSpectrum },
                { ApplicationCommands.CloseAll, OnCloseAll },
                { ApplicationCommands.About, OnHelpButton },
                { ApplicationCommands.ShowAll, OnShowAll },
                { ApplicationCommands.PeakZoom, OnPeakZoom },
                { ApplicationCommands.ShowGridLines, OnShowGridLines },
                { ApplicationCommands.ShowLogarithmicYAxis, OnShowLogarithmicYAxis },
                { ApplicationCommands.SetYAxis, OnSetYAxis },
                { ApplicationCommands.ShowCursors, OnShowCursors },
                { ApplicationCommands.Arithmetic, OnArithmetic },
                { ApplicationCommands.SpectralAddition, OnSpectralAddition },
                { ApplicationCommands.SpectralSubtraction, OnSpectralSubtraction },
                { ApplicationCommands.SpectralWipe, OnSpectralWipe },
                { ApplicationCommands.Average, OnAverage },
                { ApplicationCommands.Convert, OnConvert },
                { ApplicationCommands.Expand, OnExpand },
                { ApplicationCommands.Crop, OnCrop },
                { ApplicationCommands.PeakPosition, OnPeakPosition },
                { ApplicationCommands.BaselineCorrect, OnBaselineCorrect },
                { ApplicationCommands.BaselineSettings, OnBaselineSettings },
                { ApplicationCommands.BaselineAddBand, OnBaselineAddBand },
                { ApplicationCommands.BaselineClear, OnBaselineClear },
                { ApplicationCommands.XAxisShift, OnXAxisShift },
                { ApplicationCommands.XAxisScale, OnXAxisScale },
                { ApplicationCommands.XAxisStretch, OnXAxisStretch },
                { ApplicationCommands.ResetRange, OnResetRange },
                { ApplicationCommands.Undo, OnUndo },
            };
            // The commands are shared by every form, so a disposed form lets go of them.
            foreach (KeyValuePair<Elegant.Ui.Command, EventHandler> handler in handlers)
            {
                handler.Key.Executed += handler.Value;
            }
            Disposed += delegate
            {
                foreach (KeyValuePair<Elegant.Ui.Command, EventHandler> handler in handlers)
                {
                    handler.Key.Executed -= handler.Value;
                }
            };
        }

        #region Spectra, tree and graph

        private static ScatterPlot PlotOf(TreeNode node)
        {
            // Each spectrum node's Tag holds its ScatterPlot, set in AddSpectrum.
            return (ScatterPlot)node.Tag;
        }

        private List<Spectrum> SelectedSpectra()
        {
            // A root node's Index is also its spectrum's index in spectra; the result keeps the
            // order of SelectedNodes, so its first item is what the handlers call the first
            // selected spectrum.
            return treeView.SelectedNodes.Select(node => spectra[node.Index]).ToList();
        }

        /// <summary>
        /// Returns true when a spectrum is selected, else says so.
        /// </summary>
        private bool HasSelection()
        {
            if (treeView.SelectedNodes.Count == 0)
            {
                ShowMessage("Select a spectrum first.");
                return false;
            }
            return true;
        }

        private void ShowMessage(string text)
        {
            MessageBox.Show(this, text, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private string Ask(string prompt, string defaultValue)
        {
            // Interaction.InputBox returns an empty string when cancelled, which is why the
            // callers treat an empty answer as no change.
            return Interaction.InputBox(prompt, Text, defaultValue);
        }

        private TreeNode AddSpectrum(Spectrum spectrum)
        {
            ScatterPlot plot = new ScatterPlot();
            // The new plot shares the form's axes, so ranges and zooming apply to every spectrum
            // alike.
            plot.XAxis = xAxis;
            plot.YAxis = yAxis;
            // Colour by the count before adding: with eight colours, the first spectrum gets index
            // 0, and the ninth, at count 8, gets index 0 again.
            plot.LineColor = DefaultColours[spectra.Count % DefaultColours.Length];
            plot.PlotXY(spectrum.X, spectrum.Y);
            graphCtrl.Plots.Add(plot);
            TreeNode node = new TreeNode(spectrum.Title);
            node.Tag = plot;
            // spectra and treeView.Nodes are appended together so the new spectrum and its node
            // share an index.
            spectra.Add(spectrum);
            treeView.Nodes.Add(node);
            return node;
        }

        private void RemoveSpectrum(TreeNode node)
        {
            // DoEvents is off while the node leaves the selection, the graph and both lists, and
            // ShowSelectedSpectrum refreshes the overlay once afterwards.
            treeView.DoEvents = false;
            treeView.SelectedNodes.Remove(node);
            graphCtrl.Plots.Remove(PlotOf(node));
            // Must run before the node leaves the tree, while node.Index still gives the
            // spectrum's position; afterwards the later nodes and spectra both move down by one.
            spectra.RemoveAt(node.Index);
            treeView.Nodes.Remove(node);
            treeView.DoEvents = true;
            ShowSelectedSpectrum();
        }

        /// <summary>
        /// Puts the first selected spectrum on scatterPlot1, so that the cursors snap to its
        /// points, and its units on the y axis.
        /// </summary>
        private void ShowSelectedSpectrum()
        {
            if (treeView.SelectedNodes.Count == 0)
            {
                // With nothing selected the overlay and the y caption are cleared.
                scatterPlot1.ClearData();
                yAxis.Caption = "";
                return;
            }
            TreeNode node = treeView.SelectedNodes[0];
            Spectrum spectrum = spectra[node.Index];
            // The overlay copies the node plot's colour and visibility, so a hidden spectrum stays
            // hidden even when selected.
            scatterPlot1.LineColor = PlotOf(node).LineColor;
            scatterPlot1.Visible = PlotOf(node).Visible;
            scatterPlot1.PlotXY(spectrum.X, spectrum.Y);
            yAxis.Caption = spectrum.YUnits.ToString();
        }

        private void UpdatePlots()
        {
            for (int i = 0; i < spectra.Count; i++)
            {
                // Each plot is given its spectrum's current arrays again, since commands replace
                // or edit them; node i carries the plot of spectra[i].
                PlotOf(treeView.Nodes[i]).PlotXY(spectra[i].X, spectra[i].Y);
            }
            ShowSelectedSpectrum();
        }

        /// <summary>
        /// Keeps the copy that Undo puts back: the spectra, the nodes and the selected indexes.
        /// </summary>
        private void KeepUndo()
        {
            spectraBackup.Clear();
            // The copy constructor clones X and Y, so later in-place edits, such as those of
            // CombineSpectra or OnBaselineCorrect, leave the backup as it was.
            spectraBackup.AddRange(spectra.Select(spectrum => new Spectrum(spectrum)));
            nodesBackup.Clear();
            // Clones of the nodes are kept rather than the live nodes; OnUndo puts them back in
            // the tree and re-adds the plot in each one's Tag.
            nodesBackup.AddRange(treeView.Nodes.Cast<TreeNode>().Select(node => (TreeNode)node.Clone()));
            selectedNodesBackup.Clear();
            // The selection is kept as node indexes and rebuilt on the restored nodes by OnUndo.
            selectedNodesBackup.AddRange(treeView.SelectedNodes.Select(node => node.Index));
        }

        private void MarkChanged(IEnumerable<Spectrum> changed)
        {
            foreach (Spectrum spectrum in changed)
            {
                // CloseSpectra asks about modified spectra before it closes them.
                spectrum.Modified = true;
            }
            UpdatePlots();
        }

        /// <summary>
        /// Keeps the undo copy, changes each selected spectrum, marks them modified and redraws.
        /// </summary>
        private void ChangeSelectedSpectra(Action<Spectrum> change)
        {
            // The undo copy comes first, so it holds the spectra as they were before the change.
            KeepUndo();
            List<Spectrum> selected = SelectedSpectra();
            selected.ForEach(change);
            MarkChanged(selected);
        }

        private static CubicSpline SplineOf(double[] x, double[] y)
        {
            CubicSpline spline = new CubicSpline();
            // The spline gets copies of the arrays, so nothing it does to them can reach the
            // spectrum.
            spline.Initialise((double[])x.Clone(), (double[])y.Clone());
            return spline;
        }

        private static bool Covers(Spectrum spectrum, double x)
        {
            // The range is the one between the first and last x in either order, so this holds for
            // ascending and descending spectra alike.
            return x >= Math.Min(spectrum.X[0], spectrum.X[spectrum.Points - 1]) && x <= Math.Max(spectrum.X[0], spectrum.X[spectrum.Points - 1]);
        }

        /// <summary>
        /// Evaluates c[0] + c[1]u + c[2]u^2 + ...
        /// </summary>
        private static double Polynomial(double[] coefficients, double u)
        {
            double value = 0;
            // Horner's scheme from the highest coefficient down: for {1, 2, 3} and u = 2 the value
            // goes 3, then 3*2+2 = 8, then 8*2+1 = 17, which is 1 + 2*2 + 3*4.
            for (int i = coefficients.Length - 1; i >= 0; i--)
            {
                value = value * u + coefficients[i];
            }
            return value;
        }

        private static void SetBox(Elegant.Ui.NumericUpDown box, double value)
        {
            // Clamps to the box's limits before setting it: with limits 0 and 4000, a value of
            // 4500 sets 4000.
            box.Value = (decimal)Math.Max((double)box.Minimum, Math.Min((double)box.Maximum, value));
        }

        #endregion

        #region File

        private void OnOpenSpectrum(object sender, EventArgs e)
        {
            if (openSpectrumDlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The axes are fitted to the new data afterwards only when nothing was open before.
            bool first = spectra.Count == 0;
            foreach (string fileName in openSpectrumDlg.FileNames)
            {
                // Each file is tried by itself, so one that fails shows its error and the rest
                // still open.
                try
                {
                    List<Spectrum> read = ReadSpectra(fileName);
                    foreach (Spectrum spectrum in read)
                    {
                        // Spectra without a title of their own are named after the file, without
                        // its extension.
                        if (spectrum.Title == "")
                        {
                            spectrum.Title = Path.GetFileNameWithoutExtension(fileName);
                        }
                        // Only a file that gave exactly one spectrum becomes that spectrum's
                        // FileName; spectra from a multi-trace file keep null and so are saved
                        // through Save As.
                        if (read.Count == 1)
                        {
                            spectrum.FileName = fileName;
                        }
                        AddSpectrum(spectrum);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Could not open " + Path.GetFileName(fileName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (first)
            {
                OnShowAll(sender, e);
            }
        }

        /// <summary>
        /// Reads the spectra of a file by its extension.
        /// </summary>
        private static List<Spectrum> ReadSpectra(string fileName)
        {
            // The lower-cased extension picks the reader, so .SPC and .spc read alike; an unknown
            // type throws IOException, which OnOpenSpectrum shows as that file's error.
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".spc":
                    SpcFile spc = new SpcFile();
                    spc.ReadFile(fileName);
                    // Title stays empty here, so OnOpenSpectrum names these spectra after the
                    // file.
                    return new List<Spectrum> { new Spectrum(spc.X, spc.Y) { XUnits = spc.XUnits, YUnits = spc.YUnits, Time = spc.Time, Memo = spc.Memo } };
                case ".dx":
                case ".jdx":
                    JcampFile jcamp = new JcampFile();
                    jcamp.ReadFile(fileName);
                    return new List<Spectrum> { new Spectrum(jcamp.X, jcamp.Y) { XUnits = jcamp.XUnits, YUnits = jcamp.YUnits, Time = jcamp.Time,
                        Memo = jcamp.Memo, Source = jcamp.Source, Method = jcamp.Method } };
                case ".txt":
                    return ReadTextFile(fileName);
                case ".asc":
                    return new AscFile(fileName).ReadData();
                case ".spectrum":
                    throw new IOException("ABB .spectrum files cannot be read.");
                default:
                    throw new IOException("The file type is not known.");
            }
        }

        /// <summary>
        /// One spectrum a trace, titled by its heading where the first row holds headings, which it
        /// does when its first field is not a number.
        /// </summary>
        private static List<Spectrum> ReadTextFile(string fileName)
        {
            double number;
            // An empty file gives an empty first line, which does not parse, so it counts as
            // having a header row.
            string firstLine = File.ReadLines(fileName).FirstOrDefault() ?? "";
            // The first field is cut off at a comma, semicolon or tab and parsed in the current
            // culture: a line starting "Wavenumber,Sample" has a header row, one starting
            // "1000,0.2" has none.
            bool hasHeaderRow = !double.TryParse(firstLine.Split(',', ';', '\t')[0], out number);
            double[,][] data;
            string[] headings;
            using (TextFile file = new TextFile(fileName, FileAccess.Read))
            {
                file.ReadData(out data, hasHeaderRow, out headings);
            }
            // The first dimension counts the traces; element [i, 0] holds a trace's x values and
            // [i, 1] its y values.
            int traces = data.GetLength(0);
            List<Spectrum> read = new List<Spectrum>();
            for (int i = 0; i < traces; i++)
            {
                Spectrum spectrum = new Spectrum(data[i, 0], data[i, 1]);
                // With 2 traces in paired columns the headings x1, A, x2, B number 4 = 2*2, so the
                // titles are at 1 and 3; with one shared x column the headings x, A, B number 3,
                // so they are at 1 and 2.
                if (headings != null)
                {
                    // Paired columns have a heading each, a common x axis one for all.
                    spectrum.Title = headings[headings.Length == 2 * traces ? 2 * i + 1 : i + 1];
                }
                read.Add(spectrum);
            }
            return read;
        }

        /// <summary>
        /// Reports its own failures; only a successful write sets the spectrum's FileName and
        /// clears Modified, and only then does it return true.
        /// </summary>
        private bool WriteSpectrum(string fileName, Spectrum spectrum)
        {
            try
            {
                switch (Path.GetExtension(fileName).ToLowerInvariant())
                {
                    case ".spc":
                        SpcFile.WriteFile(fileName, spectrum);
                        break;
                    case ".dx":
                    case ".jdx":
                        JcampFile.WriteFile(fileName, spectrum);
                        break;
                    case ".txt":
                        using (TextFile file = new TextFile(fileName, true))
                        {
                            file.WriteData(spectrum.X, spectrum.Y);
                        }
                        break;
                    default:
                        ShowMessage("Save as an SPC, JCAMP or text file.");
                        return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Could not save " + Path.GetFileName(fileName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            spectrum.FileName = fileName;
            spectrum.Modified = false;
            return true;
        }

        private bool SaveSpectrumAs(Spectrum spectrum)
        {
            // The dialog starts on the spectrum's title as file name; when it is cancelled the &&
            // skips the write and false comes back.
            saveSpectrumDlg.FileName = spectrum.Title;
            return saveSpectrumDlg.ShowDialog(this) == DialogResult.OK && WriteSpectrum(saveSpectrumDlg.FileName, spectrum);
        }

        /// <summary>
        /// Writes the spectrum back to its own file; one without such a file goes through Save As.
        /// </summary>
        private bool SaveSpectrum(Spectrum spectrum)
        {
            if (spectrum.FileName == null || !WritableExtensions.Contains(Path.GetExtension(spectrum.FileName).ToLowerInvariant()))
            {
                return SaveSpectrumAs(spectrum);
            }
            return WriteSpectrum(spectrum.FileName, spectrum);
        }

        private void OnSaveSpectrum(object sender, EventArgs e)
        {
            if (HasSelection())
            {
                // Save and Save As act on the first selected spectrum only.
                SaveSpectrum(SelectedSpectra()[0]);
            }
        }

        private void OnSaveSpectrumAs(object sender, EventArgs e)
        {
            if (HasSelection())
            {
                SaveSpectrumAs(SelectedSpectra()[0]);
            }
        }

        private void OnSaveSpectrumBatch(object sender, EventArgs e)
        {
            if (HasSelection())
            {
                // Each selected spectrum is saved by itself; cancelling the Save As of one does
                // not stop the others.
                foreach (Spectrum spectrum in SelectedSpectra())
                {
                    SaveSpectrum(spectrum);
                }
            }
        }

        /// <summary>
        /// Closes the spectra of the nodes, asking first for each modified one. Returns false when
        /// the close was cancelled.
        /// </summary>
        private bool CloseSpectra(List<TreeNode> nodes)
        {
            // Reset on each call, so a Yes to All or No to All answered in an earlier close does
            // not carry over to this one.
            automaticDialogResult = SaveSpectrumDialogResult.Cancel;
            // nodes is a list the caller made, not the tree's own collection, since RemoveSpectrum
            // takes each node out of treeView.Nodes and SelectedNodes.
            foreach (TreeNode node in nodes)
            {
                // node.Index is read afresh for each node, as the removals before it shift the
                // indexes down.
                Spectrum spectrum = spectra[node.Index];
                if (spectrum.Modified)
                {
                    SaveSpectrumDialogResult result = automaticDialogResult;
                    // Once Yes to All or No to All has been answered, later modified spectra in
                    // this call are saved or dropped without asking.
                    if (result != SaveSpectrumDialogResult.YesToAll && result != SaveSpectrumDialogResult.NoToAll)
                    {
                        using (SaveSpectrumForm dialog = new SaveSpectrumForm(spectrum.Title))
                        {
                            dialog.ShowDialog(this);
                            result = dialog.Result;
                        }
                        if (result == SaveSpectrumDialogResult.YesToAll || result == SaveSpectrumDialogResult.NoToAll)
                        {
                            automaticDialogResult = result;
                        }
                    }
                    // Cancel, or a failed or cancelled save, stops here: the spectra already
                    // removed stay closed, and this one and the rest stay open.
                    if (result == SaveSpectrumDialogResult.Cancel)
                    {
                        return false;
                    }
                    if ((result == SaveSpectrumDialogResult.Yes || result == SaveSpectrumDialogResult.YesToAll) && !SaveSpectrum(spectrum))
                    {
                        return false;
                    }
                }
                // Unmodified spectra, and those answered No or No to All, are closed without
                // saving.
                RemoveSpectrum(node);
            }
            return true;
        }

        private void OnCloseSpectrum(object sender, EventArgs e)
        {
            if (HasSelection())
            {
                // ToList copies the selection, which RemoveSpectrum changes while the loop runs.
                CloseSpectra(treeView.SelectedNodes.ToList());
            }
        }

        private void OnCloseAll(object sender, EventArgs e)
        {
            CloseSpectra(treeView.Nodes.Cast<TreeNode>().ToList());
        }

        private void OnExitButton(object sender, EventArgs e)
        {
            Close();
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled close keeps the form open and leaves the settings unwritten; they are
            // written only once every spectrum has closed.
            if (!CloseSpectra(treeView.Nodes.Cast<TreeNode>().ToList()))
            {
                e.Cancel = true;
                return;
            }
            WriteSettings();
        }

        private void OnHelpButton(object sender, EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            // The product name comes from the assembly's AssemblyProduct attribute and the version
            // from its assembly name.
            ShowMessage(string.Format("{0}\nVersion {1}", product.Product, assembly.GetName().Version));
        }

        #endregion

        #region Print

        private void OnPageSetup(object sender, EventArgs e)
        {
            pageSetupDlg.ShowDialog(this);
        }

        private void OnPrintPreview(object sender, EventArgs e)
        {
            // OnPrintPage reads this flag; the finally resets it even when the preview throws, so
            // a later real print is offset again.
            isPrintPreview = true;
            try
            {
                printPreviewDlg.ShowDialog(this);
            }
            finally
            {
                isPrintPreview = false;
            }
        }

        private void OnPrint(object sender, EventArgs e)
        {
            try
            {
                // An InvalidPrinterException, as when no printer is installed, is shown as a
                // message; other exceptions pass on.
                printDocument.Print();
            }
            catch (InvalidPrinterException ex)
            {
                ShowMessage(ex.Message);
            }
        }

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            printDocument.DocumentName = Text;
            // The wait cursor set here is reset in OnEndPrint.
            Cursor = Cursors.WaitCursor;
        }

        private void OnEndPrint(object sender, PrintEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Draws the graph into the margin bounds. A printer's page starts at its hard margins,
        /// which a preview's page does not.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            if (!isPrintPreview)
            {
                // Printer coordinates start at the hard margin, so the margin rectangle is moved
                // back by it: a margin of 100 with a hard margin of 25 is drawn at 75, which lands
                // 100 from the paper's edge.
                bounds.Offset(-(int)e.PageSettings.HardMarginX, -(int)e.PageSettings.HardMarginY);
            }
            graphCtrl.Draw(e.Graphics, bounds);
        }

        #endregion

        #region Spectral plot

        private static NationalInstruments.UI.Range RangeOf(IEnumerable<double> values)
        {
            // Min and Max throw on an empty sequence, so the callers check that there are values
            // first.
            double minimum = values.Min(), maximum = values.Max();
            // A flat set would give an empty range, so it is widened by 1 on each side: values all
            // at 5 give 4 to 6.
            if (minimum == maximum)
            {
                minimum -= 1;
                maximum += 1;
            }
            return new NationalInstruments.UI.Range(minimum, maximum);
        }

        private List<Spectrum> ShownSpectra()
        {
            // The indexed Where pairs spectrum i with node i and keeps those whose plot is
            // visible.
            return spectra.Where((spectrum, i) => PlotOf(treeView.Nodes[i]).Visible).ToList();
        }

        private void OnShowAll(object sender, EventArgs e)
        {
            // Hidden spectra take no part in the ranges; with none shown the axes stay as they
            // are.
            List<Spectrum> shown = ShownSpectra();
            if (shown.Count > 0)
            {
                xAxis.Range = RangeOf(shown.SelectMany(spectrum => spectrum.X));
                yAxis.Range = RangeOf(shown.SelectMany(spectrum => spectrum.Y));
            }
        }

        private void OnPeakZoom(object sender, EventArgs e)
        {
            NationalInstruments.UI.Range range = xAxis.Range;
            List<double> values = new List<double>();
            foreach (Spectrum spectrum in ShownSpectra())
            {
                // Only y values whose x lies within the current x axis range count, so the y axis
                // fits what is in view; when no shown point lies in view the y range is left
                // alone.
                values.AddRange(spectrum.Y.Where((y, i) => spectrum.X[i] >= range.Minimum && spectrum.X[i] <= range.Maximum));
            }
            if (values.Count > 0)
            {
                yAxis.Range = RangeOf(values);
            }
        }

        private void OnShowGridLines(object sender, EventArgs e)
        {
            foreach (NationalInstruments.UI.Axis axis in new NationalInstruments.UI.Axis[] { xAxis, yAxis })
            {
                // Both major and minor grid lines on both axes follow the toggle button's pressed
                // state.
                axis.MajorDivisions.GridVisible = showGridButton.Pressed;
                axis.MinorDivisions.GridVisible = showGridButton.Pressed;
            }
        }

        private void OnShowLogarithmicYAxis(object sender, EventArgs e)
        {
            yAxis.ScaleType = showLogarithmicYAxisButton.Pressed ? ScaleType.Logarithmic : ScaleType.Linear;
        }

        private void OnSetYAxis(object sender, EventArgs e)
        {
            if (HasSelection())
            {
                // The units menu built in the constructor opens just below the button.
                setYAxisButton.ContextMenuStrip.Show(setYAxisButton, 0, setYAxisButton.Height);
            }
        }

        private void OnSetUnits(object sender, EventArgs e)
        {
            // The menu also opens by a right click on its button.
            if (!HasSelection())
            {
                return;
            }
            // The unit comes from the clicked item's Tag; only the unit label changes, and the y
            // values stay as they are.
            ChangeSelectedSpectra(spectrum => spectrum.YUnits = (YUnits)((ToolStripItem)sender).Tag);
        }

        private void OnShowCursors(object sender, EventArgs e)
        {
            if (showCursorsButton.Pressed)
            {
                // The last positions are set along with the cursors, so OnCursorChange sees no
                // drag and does not write the boxes back.
                cursor1.XPosition = lastCursor1Position = (double)startBox.Value;
                cursor2.XPosition = lastCursor2Position = (double)endBox.Value;
            }
            cursor1.Visible = showCursorsButton.Pressed;
            cursor2.Visible = showCursorsButton.Pressed;
        }

        /// <summary>
        /// A dragged cursor moves its end of the range: cursor1 the start, cursor2 the end.
        /// </summary>
        private void OnCursorChange(object sender, EventArgs e)
        {
            // Each cursor is compared with its position as last set by code or by a drag, so only
            // a cursor that really moved writes its box, clamped by SetBox.
            if (cursor1.XPosition != lastCursor1Position)
            {
                lastCursor1Position = cursor1.XPosition;
                SetBox(startBox, lastCursor1Position);
            }
            if (cursor2.XPosition != lastCursor2Position)
            {
                lastCursor2Position = cursor2.XPosition;
                SetBox(endBox, lastCursor2Position);
            }
        }

        private void OnStartValueChanged(object sender, EventArgs e)
        {
            // Updating lastCursor1Position with the cursor keeps OnCursorChange from writing the
            // same value back to the box.
            cursor1.XPosition = lastCursor1Position = (double)startBox.Value;
        }

        private void OnEndValueChanged(object sender, EventArgs e)
        {
            cursor2.XPosition = lastCursor2Position = (double)endBox.Value;
        }

        #endregion

        #region Spectra tree

        private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelectedSpectrum();
        }

        private void OnTreeViewMouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = treeView.GetNodeAt(e.Location);
            // A right click on a node outside the selection selects that node alone, so the tree
            // menu acts on it; a right click inside a multi-selection keeps the selection.
            if (e.Button == MouseButtons.Right && node != null && !treeView.SelectedNodes.Contains(node))
            {
                treeView.SelectedNodes = new List<TreeNode> { node };
                ShowSelectedSpectrum();
            }
        }

        private void OnTreeViewAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit ended without new text, so the title stays as it was.
            if (e.Label == null)
            {
                return;
            }
            // A blank title is refused, and the node keeps its old text.
            if (e.Label.Trim().Length == 0)
            {
                e.CancelEdit = true;
                ShowMessage("A spectrum needs a title.");
                return;
            }
            Spectrum spectrum = spectra[e.Node.Index];
            // The title is kept as typed, and the change counts as a modification, so closing asks
            // to save it.
            spectrum.Title = e.Label;
            spectrum.Modified = true;
        }

        private void OnTreeViewDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Nodes are drawn by hand: selected ones on the highlight colour, with the text in the
            // plot's line colour, or in grey for a hidden spectrum.
            using (Brush background = new SolidBrush(treeView.SelectedNodes.Contains(e.Node) ? SystemColors.Highlight : treeView.BackColor))
            {
                e.Graphics.FillRectangle(background, e.Bounds);
            }
            ScatterPlot plot = PlotOf(e.Node);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, treeView.Font, e.Bounds, plot.Visible ? plot.LineColor : Color.Gray,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        private void OnOpeningTreeMenu(object sender, CancelEventArgs e)
        {
            // With no selection every menu item is disabled; the Visible check follows the first
            // selected spectrum.
            bool onSpectrum = treeView.SelectedNodes.Count > 0;
            foreach (ToolStripItem item in treeMenu.Items)
            {
                item.Enabled = onSpectrum;
            }
            treeMenuVisibleItem.Checked = onSpectrum && PlotOf(treeView.SelectedNodes[0]).Visible;
        }

        private void OnSpectrumProperties(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            Spectrum spectrum = SelectedSpectra()[0];
            // Details of the first selected spectrum; FileName, Memo, Source and Method may be
            // null, and string.Format shows null as blank.
            ShowMessage(string.Format("Title: {0}\nFile: {1}\nTime: {2}\nPoints: {3}\nX range: {4} to {5}\nX units: {6}\nY units: {7}\nMemo: {8}\nSource: {9}\nMethod: {10}",
                spectrum.Title, spectrum.FileName, spectrum.Time, spectrum.Points, spectrum.X.Min(), spectrum.X.Max(),
                spectrum.XUnits, spectrum.YUnits, spectrum.Memo, spectrum.Source, spectrum.Method));
        }

        private void OnTreeViewColour(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            // The dialog starts on the first selected colour and its choice goes to every selected
            // spectrum; ShowSelectedSpectrum recolours the overlay, and Invalidate redraws the
            // node texts.
            colourDlg.Color = PlotOf(treeView.SelectedNodes[0]).LineColor;
            if (colourDlg.ShowDialog(this) == DialogResult.OK)
            {
                foreach (TreeNode node in treeView.SelectedNodes)
                {
                    PlotOf(node).LineColor = colourDlg.Color;
                }
                ShowSelectedSpectrum();
                treeView.Invalidate();
            }
        }

        private void OnSpectrumVisible(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            // The new state is the opposite of the first selected spectrum's and goes to all
            // selected ones: with the first visible and another hidden, both become hidden.
            bool visible = !PlotOf(treeView.SelectedNodes[0]).Visible;
            foreach (TreeNode node in treeView.SelectedNodes)
            {
                PlotOf(node).Visible = visible;
            }
            treeMenuVisibleItem.Checked = visible;
            ShowSelectedSpectrum();
            treeView.Invalidate();
        }

        #endregion

        #region Manipulation

        private void OnArithmetic(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            // The box's item text picks the operation; any item other than Add, Subtract or
            // Multiply divides.
            string operation = arithmetricOperationBox.SelectedItem as string;
            double value = (double)arithmetricValueBox.Value;
            if (operation == null)
            {
                ShowMessage("Choose an operation first.");
                return;
            }
            // Zero is refused only for division, and the check comes before the undo copy, so a
            // refused command leaves the earlier undo copy in place.
            if (operation == "Divide" && value == 0)
            {
                ShowMessage("Cannot divide by zero.");
                return;
            }
            ChangeSelectedSpectra(spectrum => spectrum.Y = spectrum.Y.Select(y =>
                operation == "Add" ? y + value : operation == "Subtract" ? y - value : operation == "Multiply" ? y * value : y / value).ToArray());
        }

        /// <summary>
        /// Adds the first selected spectrum, times the sign, to each other selected one, at their x
        /// values within its range.
        /// </summary>
        private void CombineSpectra(double sign)
        {
            // The first selected spectrum is the reference and the rest are changed, so the order
            // of selection decides which is which.
            List<Spectrum> selected = SelectedSpectra();
            if (selected.Count < 2)
            {
                ShowMessage("Select the spectrum to use first, then the spectra to change.");
                return;
            }
            Spectrum reference = selected[0];
            CubicSpline spline;
            // A spline that cannot be built ends the command before KeepUndo, so the earlier undo
            // copy survives.
            try
            {
                spline = SplineOf(reference.X, reference.Y);
            }
            catch (ArgumentException ex)
            {
                ShowMessage(ex.Message);
                return;
            }
            KeepUndo();
            List<Spectrum> changed = SelectedSpectra().Skip(1).ToList();
            foreach (Spectrum spectrum in changed)
            {
                for (int i = 0; i < spectrum.Points; i++)
                {
                    // Points outside the reference's x range stay unchanged; inside it the
                    // reference is interpolated at the target's own x, so subtracting a reference
                    // of 0.2 at x = 1000 turns a target value of 0.5 there into 0.3.
                    if (Covers(reference, spectrum.X[i]))
                    {
                        spectrum.Y[i] += sign * spline.Interpolate(spectrum.X[i]);
                    }
                }
            }
            // The reference itself is not marked modified, as only the others changed.
            MarkChanged(changed);
        }

        private void OnSpectralAddition(object sender, EventArgs e)
        {
            CombineSpectra(1);
        }

        private void OnSpectralSubtraction(object sender, EventArgs e)
        {
            CombineSpectra(-1);
        }

        private void OnSpectralWipe(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            double start = (double)startBox.Value, end = (double)endBox.Value;
            // Points with x in the closed start-to-end range get y = 0; with the start above the
            // end, no point is wiped.
            ChangeSelectedSpectra(spectrum => spectrum.Y = spectrum.Y.Select((y, i) => spectrum.X[i] >= start && spectrum.X[i] <= end ? 0 : y).ToArray());
        }

        /// <summary>
        /// Adds the spectrum "Average": at each x of the first selected spectrum, the mean of the
        /// selected spectra whose range holds it.
        /// </summary>
        private void OnAverage(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            List<Spectrum> selected = SelectedSpectra();
            Spectrum first = selected[0];
            // The first spectrum's own values start the sums, with a count of 1 at every point.
            double[] sum = (double[])first.Y.Clone();
            int[] count = Enumerable.Repeat(1, first.Points).ToArray();
            try
            {
                foreach (Spectrum spectrum in selected.Skip(1))
                {
                    CubicSpline spline = SplineOf(spectrum.X, spectrum.Y);
                    for (int i = 0; i < first.Points; i++)
                    {
                        // Another spectrum adds its spline value only where its x range holds the
                        // point: with three selected and only the second covering x, that point's
                        // average is (y1 + y2) / 2.
                        if (Covers(spectrum, first.X[i]))
                        {
                            sum[i] += spline.Interpolate(first.X[i]);
                            count[i]++;
                        }
                    }
                }
            }
            catch (ArgumentException ex)
            {
                ShowMessage(ex.Message);
                return;
            }
            // Taken after every spline is built and before the new spectrum is added, so Undo
            // removes the Average.
            KeepUndo();
            // The Average lies on a copy of the first spectrum's x values; with one spectrum
            // selected it equals that spectrum.
            Spectrum average = new Spectrum((double[])first.X.Clone(), sum.Select((y, i) => y / count[i]).ToArray());
            average.Title = "Average";
            average.XUnits = first.XUnits;
            average.YUnits = first.YUnits;
            // Marked modified with no FileName, so closing asks about it and saving it goes
            // through Save As.
            average.Modified = true;
            // The new spectrum becomes the only selection.
            treeView.SelectedNodes = new List<TreeNode> { AddSpectrum(average) };
            ShowSelectedSpectrum();
        }

        /// <summary>
        /// Absorbance to % transmission and back.
        /// </summary>
        private void OnConvert(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            List<Spectrum> selected = SelectedSpectra();
            // Every selected spectrum is checked before any is changed, so one with arbitrary
            // units stops the whole command.
            Spectrum arbitrary = selected.FirstOrDefault(spectrum => spectrum.YUnits == YUnits.Arbitrary);
            if (arbitrary != null)
            {
                ShowMessage(arbitrary.Title + " has arbitrary units: set its units first.");
                return;
            }
            ChangeSelectedSpectra(spectrum =>
            {
                bool absorbance = spectrum.YUnits == YUnits.Absorbance;
                // T = 100 * 10^-A and A = -log10(T / 100): A = 1 gives T = 10 %, and T = 50 %
                // gives A of about 0.301; a transmission of 0 gives an infinite absorbance.
                spectrum.Y = spectrum.Y.Select(y => absorbance ? 100 * Math.Pow(10, -y) : -Math.Log10(y / 100)).ToArray();
                // The units flip with the values, so running the command twice brings back the
                // original units.
                spectrum.YUnits = absorbance ? YUnits.Transmission : YUnits.Absorbance;
            });
        }

        /// <summary>
        /// Extends the selected spectra to the range with zeros at each one's own spacing.
        /// </summary>
        private void OnExpand(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            ChangeSelectedSpectra(spectrum =>
            {
                int points = spectrum.Points;
                // The step is the mean spacing from the first to the last x; with falling x it is
                // negative, both counts below come out 0, and nothing is added.
                double step = (spectrum.X[points - 1] - spectrum.X[0]) / (points - 1);
                // Counts the whole steps that fit before the first x and after the last: x from
                // 1000 to 2000 in 11 points has step 100, so a start of 650 gives floor(3.5) = 3
                // points at 700, 800 and 900, and an end of 2300 gives 2100, 2200 and 2300. The
                // 1e-9 keeps an exact multiple from rounding down.
                int before = Math.Max(0, (int)Math.Floor(((spectrum.X[0] - (double)startBox.Value) / step) + 1e-9));
                int after = Math.Max(0, (int)Math.Floor(((double)endBox.Value - spectrum.X[points - 1]) / step + 1e-9));
                double[] x = new double[before + points + after];
                double[] y = new double[x.Length];
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = i < before ? spectrum.X[0] - (before - i) * step
                        : i < before + points ? spectrum.X[i - before] : spectrum.X[points - 1] + (i - before - points + 1) * step;
                }
                // New arrays start at zero, so only the original y values are copied in, moved
                // along by the number of points added before them.
                Array.Copy(spectrum.Y, 0, y, before, points);
                spectrum.X = x;
                spectrum.Y = y;
            });
        }

        private void OnCrop(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            double start = (double)startBox.Value, end = (double)endBox.Value;
            List<Spectrum> selected = SelectedSpectra();
            // Every selected spectrum must keep at least one point, and this is checked before any
            // is changed.
            Spectrum outside = selected.FirstOrDefault(spectrum => !spectrum.X.Any(x => x >= start && x <= end));
            if (outside != null)
            {
                ShowMessage("The range holds no point of " + outside.Title + ".");
                return;
            }
            ChangeSelectedSpectra(spectrum =>
            {
                // The indexes are picked from the original x values, and both arrays are then
                // rebuilt from them, keeping the points in the closed start-to-end range.
                int[] kept = Enumerable.Range(0, spectrum.Points).Where(i => spectrum.X[i] >= start && spectrum.X[i] <= end).ToArray();
                spectrum.Y = kept.Select(i => spectrum.Y[i]).ToArray();
                spectrum.X = kept.Select(i => spectrum.X[i]).ToArray();
            });
        }

        private void OnResetRange(object sender, EventArgs e)
        {
            if (HasSelection())
            {
                Spectrum spectrum = SelectedSpectra()[0];
                // Sets the range to the first selected spectrum's x span, clamped to the boxes'
                // limits.
                SetBox(startBox, spectrum.X.Min());
                SetBox(endBox, spectrum.X.Max());
            }
        }

        /// <summary>
        /// From the point nearest the expected position, climbs to the nearest local maximum and
        /// refines it by a quadratic through it and its two neighbours on each side.
        /// </summary>
        private void OnPeakPosition(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            // Proposes the start box value; an empty answer, as from Cancel, ends the command.
            string text = Ask("Expected peak position:", startBox.Value.ToString());
            double expected;
            if (text.Length == 0)
            {
                return;
            }
            if (!double.TryParse(text, out expected))
            {
                ShowMessage("Please enter a number.");
                return;
            }
            Spectrum spectrum = SelectedSpectra()[0];
            double[] x = spectrum.X, y = spectrum.Y;
            // Starts at the point whose x is nearest the expected position.
            int peak = Enumerable.Range(0, spectrum.Points).OrderBy(i => Math.Abs(x[i] - expected)).First();
            while (true)
            {
                // Climbs one point at a time: right when the right neighbour is higher and not
                // below the left one, else left when the left one is higher, and stops at a point
                // no lower than either neighbour, plateaus included.
                if (peak + 1 < y.Length && y[peak + 1] > y[peak] && (peak == 0 || y[peak + 1] >= y[peak - 1]))
                {
                    peak++;
                }
                else if (peak > 0 && y[peak - 1] > y[peak])
                {
                    peak--;
                }
                else
                {
                    break;
                }
            }
            // Up to two neighbours on each side, fewer at the ends: a peak at the first point uses
            // points 0 to 2.
            int first = Math.Max(0, peak - 2), last = Math.Min(y.Length - 1, peak + 2);
            double position = x[peak];
            double[] coefficients;
            double chiSqr;
            try
            {
                // x is shifted so that the peak point sits at 0; the parabola c0 + c1u + c2u^2
                // then has its top at u = -c1 / (2c2), so c1 = 1 and c2 = -1 put the peak 0.5
                // beyond x[peak].
                PolynomialFit.Fit(x.Skip(first).Take(last - first + 1).Select(value => value - x[peak]).ToArray(),
                    y.Skip(first).Take(last - first + 1).ToArray(), 2, out coefficients, out chiSqr);
                // Only a fit that opens downward has a top; otherwise the peak point's own x is
                // kept.
                if (coefficients[2] < 0)
                {
                    position = x[peak] - coefficients[1] / (2 * coefficients[2]);
                }
            }
            catch (ArgumentException ex)
            {
                ShowMessage(ex.Message);
                return;
            }
            // The result goes to the start box, clamped to its limits, and is shown with three
            // decimals.
            SetBox(startBox, position);
            ShowMessage(string.Format("Peak position: {0:F3}", position));
        }

        private void OnUndo(object sender, EventArgs e)
        {
            // One step only: the backups are emptied after use, so a second Undo reports that
            // there is nothing to undo.
            if (spectraBackup.Count == 0)
            {
                ShowMessage("There is nothing to undo.");
                return;
            }
            treeView.DoEvents = false;
            treeView.SelectedNodes.Clear();
            spectra.Clear();
            // The backed-up spectra themselves go back into the list; clearing spectraBackup
            // afterwards leaves them there.
            spectra.AddRange(spectraBackup);
            treeView.Nodes.Clear();
            treeView.Nodes.AddRange(nodesBackup.ToArray());
            // Every plot after the graph's first is removed, then the plot in each restored node's
            // Tag is added in tree order, so the plots match the restored spectra.
            while (graphCtrl.Plots.Count > 1)
            {
                graphCtrl.Plots.RemoveAt(1);
            }
            foreach (TreeNode node in treeView.Nodes)
            {
                graphCtrl.Plots.Add(PlotOf(node));
            }
            // The selection is rebuilt from the kept indexes on the restored nodes.
            treeView.SelectedNodes = selectedNodesBackup.Select(index => treeView.Nodes[index]).ToList();
            treeView.DoEvents = true;
            spectraBackup.Clear();
            nodesBackup.Clear();
            selectedNodesBackup.Clear();
            // Redraws each restored plot from its spectrum's backed-up arrays and refreshes the
            // overlay.
            UpdatePlots();
        }

        #endregion

        #region Baseline

        private void ReadSettings()
        {
            if (File.Exists(settingsPath))
            {
                string[] lines = File.ReadAllLines(settingsPath);
                // Numbers are read in the invariant culture, as WriteSettings writes them, so the
                // file reads the same under any regional setting.
                baselineOrder = int.Parse(lines[0], CultureInfo.InvariantCulture);
                foreach (string line in lines.Skip(1))
                {
                    string[] fields = line.Split('\t');
                    baselineBands.Add(new BaselineBand(double.Parse(fields[0], CultureInfo.InvariantCulture), double.Parse(fields[1], CultureInfo.InvariantCulture)));
                }
            }
        }

        /// <summary>
        /// The settings file holds the baseline order on its first line, then a band a line.
        /// </summary>
        private void WriteSettings()
        {
            Directory.CreateDirectory(applicationFolder);
            // The R format writes each band limit so that ReadSettings gets back the same double;
            // the folder is created first, as it may not exist yet.
            File.WriteAllLines(settingsPath, new[] { baselineOrder.ToString(CultureInfo.InvariantCulture) }.Concat(
                baselineBands.Select(band => band.Start.ToString("R", CultureInfo.InvariantCulture) + "\t" + band.End.ToString("R", CultureInfo.InvariantCulture))));
        }

        private void OnBaselineAddBand(object sender, EventArgs e)
        {
            // Start and end are stored as they stand in the boxes; OnBaselineCorrect takes the
            // smaller one as the band's low end, so their order does not matter.
            baselineBands.Add(new BaselineBand((double)startBox.Value, (double)endBox.Value));
        }

        private void OnBaselineClear(object sender, EventArgs e)
        {
            baselineBands.Clear();
        }

        private void OnBaselineSettings(object sender, EventArgs e)
        {
            // The prompt lists the bands and proposes the current order; only the order can be
            // changed here.
            string bands = string.Join("\n", baselineBands.Select(band => string.Format("{0} to {1}", band.Start, band.End)));
            string text = Ask(string.Format("Baseline bands:\n{0}\n\nPolynomial order:", bands.Length == 0 ? "none" : bands), baselineOrder.ToString());
            int order;
            if (text.Length == 0)
            {
                return;
            }
            // Orders below 1 are refused, so the fit is at least a straight line.
            if (!int.TryParse(text, out order) || order < 1)
            {
                ShowMessage("The order must be a whole number of at least 1.");
                return;
            }
            baselineOrder = order;
        }

        /// <summary>
        /// Fits the polynomial through the points inside the bands and subtracts it from every
        /// point. The fit runs on x scaled to -1..1 over the spectrum, which keeps high orders exact.
        /// </summary>
        private void OnBaselineCorrect(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            if (baselineBands.Count == 0)
            {
                ShowMessage("Add a baseline band first.");
                return;
            }
            List<Spectrum> selected = SelectedSpectra();
            List<double[]> baselines = new List<double[]>();
            // All baselines are worked out before any spectrum changes, so a fit that throws
            // ArgumentException for one spectrum leaves all of them, and the undo copy, untouched.
            try
            {
                foreach (Spectrum spectrum in selected)
                {
                    // x from 400 to 4000 gives centre 2200 and half-width 1800, so x = 4000 maps
                    // to 1 and x = 400 to -1; the double.Epsilon floor keeps a spectrum whose x
                    // values are all equal from dividing by zero.
                    double centre = (spectrum.X.Max() + spectrum.X.Min()) / 2, halfWidth = Math.Max((spectrum.X.Max() - spectrum.X.Min()) / 2, double.Epsilon);
                    // A point counts as baseline when it lies in any band, each band running from
                    // its smaller to its larger limit.
                    int[] inside = Enumerable.Range(0, spectrum.Points)
                        .Where(i => baselineBands.Any(band => spectrum.X[i] >= Math.Min(band.Start, band.End) && spectrum.X[i] <= Math.Max(band.Start, band.End))).ToArray();
                    double[] coefficients;
                    double chiSqr;
                    PolynomialFit.Fit(inside.Select(i => (spectrum.X[i] - centre) / halfWidth).ToArray(), inside.Select(i => spectrum.Y[i]).ToArray(),
                        baselineOrder, out coefficients, out chiSqr);
                    // The baseline is evaluated at every x with the same scaling as the fit.
                    baselines.Add(spectrum.X.Select(x => Polynomial(coefficients, (x - centre) / halfWidth)).ToArray());
                }
            }
            catch (ArgumentException ex)
            {
                ShowMessage(ex.Message);
                return;
            }
            // The correction subtracts in place, after KeepUndo has cloned the arrays.
            KeepUndo();
            for (int s = 0; s < selected.Count; s++)
            {
                for (int i = 0; i < selected[s].Points; i++)
                {
                    selected[s].Y[i] -= baselines[s][i];
                }
            }
            MarkChanged(selected);
        }

        #endregion

        #region X axis

        private void OnXAxisShift(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            string text = Ask("X-axis offset:", "0");
            double offset;
            if (text.Length == 0)
            {
                return;
            }
            if (!double.TryParse(text, out offset))
            {
                ShowMessage("Please enter a number.");
                return;
            }
            // Only x changes; each y value stays on its point.
            ChangeSelectedSpectra(spectrum => spectrum.X = spectrum.X.Select(x => x + offset).ToArray());
        }

        private void OnXAxisScale(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            using (XAxisScaleForm dialog = new XAxisScaleForm())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Runs inside the using block, while the dialog's Factor can still be read; y
                // values are kept, so the points only move along x.
                ChangeSelectedSpectra(spectrum => spectrum.X = spectrum.X.Select(x => x * dialog.Factor).ToArray());
            }
        }

        /// <summary>
        /// x times the factor; with interpolation, y is taken by the spline through the stretched
        /// points at the original x values inside the stretched range, or at as many evenly spaced
        /// x values over it.
        /// </summary>
        private void OnXAxisStretch(object sender, EventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }
            using (XAxisStretchForm dialog = new XAxisStretchForm())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                List<Spectrum> selected = SelectedSpectra();
                List<double[][]> stretched = new List<double[][]>();
                // Every spectrum is worked out before any is changed, so a spline failure leaves
                // all of them, and the undo copy, as they were.
                try
                {
                    foreach (Spectrum spectrum in selected)
                    {
                        int points = spectrum.Points;
                        double[] x = spectrum.X.Select(value => value * dialog.Factor).ToArray();
                        // Without interpolation the stretch is the same as a scale: the points
                        // move and y stays.
                        if (!dialog.InterpolateYValues)
                        {
                            stretched.Add(new[] { x, spectrum.Y });
                            continue;
                        }
                        // The spline is built on the stretched x, so it gives the stretched
                        // spectrum's value at any x in its range.
                        CubicSpline spline = SplineOf(x, spectrum.Y);
                        double low = Math.Min(x[0], x[points - 1]), high = Math.Max(x[0], x[points - 1]);
                        // With MaintainXValues the original x values that fall in the stretched
                        // range are kept: x from 1000 to 2000 stretched by 1.1 spans 1100 to 2200,
                        // so the values from 1100 to 2000 stay. Otherwise the same number of
                        // points is spread evenly over the stretched range, each clamped into it
                        // against rounding.
                        double[] newX = dialog.MaintainXValues ? spectrum.X.Where(value => value >= low && value <= high).ToArray()
                            : Enumerable.Range(0, points).Select(i => Math.Min(high, Math.Max(low, x[0] + i * (x[points - 1] - x[0]) / (points - 1)))).ToArray();
                        stretched.Add(new[] { newX, newX.Select(value => spline.Interpolate(value)).ToArray() });
                    }
                }
                catch (ArgumentException ex)
                {
                    ShowMessage(ex.Message);
                    return;
                }
                // The undo copy is taken only once every stretch has succeeded; then the new
                // arrays replace the old ones.
                KeepUndo();
                for (int s = 0; s < selected.Count; s++)
                {
                    selected[s].X = stretched[s][0];
                    selected[s].Y = stretched[s][1];
                }
                MarkChanged(selected);
            }
        }

        #endregion
    }
}
