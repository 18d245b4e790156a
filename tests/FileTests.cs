/*
 * Exercises opening, saving, closing, exiting, the about box, page setup and printing of the main
 * window against real files under MainWindow.DataPath. The tests pass file paths to window.Open,
 * or answer ahead the dialog that the next Click shows: Files for file dialogs, Choose for message
 * boxes and Answer for other forms. They then check the window's spectra list, the tree nodes, the
 * graph's plots, the recorded messages and the files on disk. Many tests open spectra with
 * OpenSpectrum, mark them Modified and read back the first line of a saved text file, which holds
 * the first point's X and Y separated by a tab.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NUnit.Framework;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    public class FileTests : WindowTests
    {
        /// <summary>
        /// Five points each, so a saved text file's first line is "100", a tab, then the first Y.
        /// </summary>
        private static readonly double[] X = { 100, 101, 102, 103, 104 };
        private static readonly double[] Y = { 1, 2, 3, 4, 5 };

        /// <summary>
        /// Writes the lines to a file of this name in the data folder, replacing any earlier file,
        /// and returns its full path.
        /// </summary>
        private static string Write(string name, params string[] lines)
        {
            string path = MainWindow.DataPath(name);
            File.WriteAllLines(path, lines);
            return path;
        }

        [Test]
        public void StartShowsTheRibbonTheGraphAndTheTree()
        {
            Assert.That(window.Form.Text, Is.EqualTo("PAS Spectrum Viewer"));
            Assert.That(window.Get<Elegant.Ui.Ribbon>("ribbon").TabPages.Cast<TabPage>().Select(page => page.Text),
                Is.EqualTo(new[] { "Manipulation", "Spectral Plot" }));
            Assert.That(window.Get<Elegant.Ui.ApplicationMenu>("applicationMenu").Items.Contains(window.Get<Control>("openButton")));
            Assert.That(window.Get<Control>("graphCtrl").Visible && window.Tree.Visible);
        }

        [Test]
        public void OpenReadsJcampTextAndAscFilesAndReportsAFileThatFails()
        {
            // The four files cover the readers: a JCAMP-DX file whose five points sit on one
            // XYDATA line, a text file with a heading row and two Y columns, an ASC file with two
            // scans under one task name, and a JCAMP file holding only a title and an end.
            string jcamp = Write("jcamp.dx", "##TITLE=test", "##JCAMP-DX=4.24", "##XUNITS=1/CM", "##YUNITS=ABSORBANCE", "##XFACTOR=1",
                "##YFACTOR=1", "##FIRSTX=100", "##LASTX=104", "##NPOINTS=5", "##XYDATA=(X++(Y..Y))", "100 1 2 3 4 5", "##END=");
            string text = Write("columns.txt", "x\tsampleA\tsampleB", "1\t10\t20", "2\t11\t21", "3\t12\t22");
            string asc = Write("scans.asc", "Task Name\tRun1", "Start Time\t2019-03-05 14:07:09", "Mass\tCurrent", "-\t-", "1\t10", "2\t20", "",
                "Start Time\t2019-03-05 14:08:09", "Mass\tCurrent", "-\t-", "1\t11", "2\t21");
            string broken = Write("broken.dx", "##TITLE=broken", "##END=");

            // The broken file comes second, so the test also shows that one failing file adds a
            // message and the files after it still open.
            window.Open(jcamp, broken, text, asc);

            // JCAMP takes its title from the file name rather than the TITLE label. Text columns
            // take their headings. ASC scans join the task name with each scan's start time.
            Assert.That(window.Spectra.Select(spectrum => spectrum.Title),
                Is.EqualTo(new[] { "jcamp", "sampleA", "sampleB", "Run1_20190305-140709", "Run1_20190305-140809" }));
            Assert.That(window.Tree.Nodes.Cast<TreeNode>().Select(node => node.Text), Is.EqualTo(window.Spectra.Select(spectrum => spectrum.Title)));
            Assert.That(window.Spectra[0].X, Is.EqualTo(X));
            Assert.That(window.Spectra[0].Y, Is.EqualTo(Y));
            Assert.That(window.Spectra[0].YUnits, Is.EqualTo(YUnits.Absorbance));
            Assert.That(window.Spectra[0].FileName, Is.EqualTo(jcamp));
            // Spectra read from a multi-column text file carry no FileName, so a later save has to
            // ask where to write them.
            Assert.That(window.Spectra[1].FileName, Is.Null);
            Assert.That(window.Spectra[2].Y, Is.EqualTo(new double[] { 20, 21, 22 }));
            Assert.That(window.Spectra[4].Y, Is.EqualTo(new double[] { 11, 21 }));
            // Each tree node holds its plot in Tag, with a colour of its own. The graph has six
            // plots for five spectra, one more than the spectra, like the single plot left once
            // every spectrum is closed.
            Assert.That(window.Tree.Nodes.Cast<TreeNode>().Select(node => ((ScatterPlot)node.Tag).LineColor).Distinct().Count(), Is.EqualTo(5));
            Assert.That(window.Get<ScatterGraph>("graphCtrl").Plots.Count, Is.EqualTo(6));
            Assert.That(window.Messages, Is.EqualTo(new[] { "The file has an unexpected format." }));
            // The X axis spans all the opened data, from the text files' 1 to the JCAMP file's
            // 104.
            Assert.That(window.Get<XAxis>("xAxis").Range.Minimum, Is.EqualTo(1));
            Assert.That(window.Get<XAxis>("xAxis").Range.Maximum, Is.EqualTo(104));
        }

        [Test]
        public void OpenReadsSpcFilesAndSaysThatAbbFilesCannotBeRead()
        {
            string spc = MainWindow.DataPath("spectrum.spc");
            // The title given when writing comes back as Memo when the file is read.
            SpcFile.WriteFile(spc, new Spectrum(X, Y) { Title = "memo", YUnits = YUnits.Transmission });
            string abb = Write("spectrum.spectrum", "anything");

            // The .spectrum file comes first and only yields a message, while the SPC file still
            // opens as the only spectrum.
            window.Open(abb, spc);

            Assert.That(window.Spectra.Single().Y, Is.EqualTo(Y));
            Assert.That(window.Spectra[0].YUnits, Is.EqualTo(YUnits.Transmission));
            Assert.That(window.Spectra[0].Memo, Is.EqualTo("memo"));
            Assert.That(window.Messages, Is.EqualTo(new[] { "ABB .spectrum files cannot be read." }));
        }

        [TestCase(".spc")]
        [TestCase(".dx")]
        [TestCase(".txt")]
        public void SaveAsWritesAFileThatOpensWithTheSamePointsUnitsAndTitle(string extension)
        {
            Spectrum spectrum = OpenSpectrum("source.txt", X, Y);
            spectrum.XUnits = XUnits.Wavenumbers;
            spectrum.YUnits = YUnits.Absorbance;
            spectrum.Modified = true;
            // The path lies in a "saved" subfolder, and the Files answer hands it to the save
            // dialog.
            string path = MainWindow.DataPath(Path.Combine("saved", "source" + extension));

            window.Files(path).Click("saveAsButton");
            // Reopening the saved file adds it as the second spectrum. It is compared within 1e-4,
            // takes its title from the file name, and from a .txt file comes back with Arbitrary
            // units.
            window.Open(path);

            Spectrum saved = window.Spectra[1];
            // After SaveAs, the open spectrum points to the new path and is no longer marked
            // modified.
            Assert.That(spectrum.FileName, Is.EqualTo(path));
            Assert.That(spectrum.Modified, Is.False);
            Assert.That(saved.Title, Is.EqualTo("source"));
            Assert.That(saved.X, Is.EqualTo(X).Within(1e-4));
            Assert.That(saved.Y, Is.EqualTo(Y).Within(1e-4));
            Assert.That(saved.YUnits, Is.EqualTo(extension == ".txt" ? YUnits.Arbitrary : YUnits.Absorbance));
            Assert.That(saved.XUnits, Is.EqualTo(extension == ".txt" ? XUnits.Arbitrary : XUnits.Wavenumbers));
        }

        [Test]
        public void SaveWritesTheSpectrumBackToItsOwnFile()
        {
            Spectrum spectrum = OpenSpectrum("own.txt", X, Y);
            spectrum.Y[0] = 42;
            spectrum.Modified = true;

            // Save writes to the spectrum's own FileName with no dialog, so the file's first line
            // shows the changed Y of 42.
            window.Click("saveButton");

            Assert.That(File.ReadAllLines(spectrum.FileName)[0], Is.EqualTo("100\t42"));
            Assert.That(spectrum.Modified, Is.False);
        }

        [Test]
        public void SaveBatchSavesEachSelectedSpectrumAndAsksWhereForOneWithoutAFile()
        {
            Spectrum own = OpenSpectrum("batch.txt", X, Y);
            // Clearing the second spectrum's FileName makes the batch save ask for a path, which
            // Files answers with a .dx path. The first spectrum is written back in place without a
            // question.
            OpenSpectrum("other.txt", X, Y).FileName = null;
            own.Y[0] = 7;
            string path = MainWindow.DataPath("other.dx");
            window.Select(0, 1);

            window.Files(path).Click("saveBatchButton");

            Assert.That(File.ReadAllLines(own.FileName)[0], Is.EqualTo("100\t7"));
            Assert.That(window.Spectra[1].FileName, Is.EqualTo(path));
            Assert.That(File.Exists(path));
        }

        [Test]
        public void CloseAsksForAModifiedSpectrumAndCancelKeepsIt()
        {
            OpenSpectrum("modified.txt", X, Y).Modified = true;

            // Cancel leaves the spectrum open. No then closes it and removes its tree node and its
            // plot, leaving the one plot the graph keeps. The file on disk still holds the
            // original first Y of 1.
            window.Choose("Cancel").Click("closeButton");
            Assert.That(window.Spectra.Count, Is.EqualTo(1));

            window.Choose("No").Click("closeButton");
            Assert.That(window.Spectra, Is.Empty);
            Assert.That(window.Tree.Nodes.Count, Is.EqualTo(0));
            Assert.That(window.Get<ScatterGraph>("graphCtrl").Plots.Count, Is.EqualTo(1));
            // The file is found in the same folder as the open dialog's last chosen file.
            Assert.That(File.ReadAllLines(Path.Combine(Path.GetDirectoryName(window.Get<OpenFileDialog>("openSpectrumDlg").FileName), "modified.txt"))[0], Is.EqualTo("100\t1"));
        }

        [Test]
        public void YesToAllSavesEveryModifiedSpectrumOfTheCloseWithOneAnswer()
        {
            OpenSpectrum("first.txt", X, Y).Y[0] = 8;
            OpenSpectrum("second.txt", X, Y).Y[0] = 9;
            window.Spectra.ForEach(spectrum => spectrum.Modified = true);
            string[] files = window.Spectra.Select(spectrum => spectrum.FileName).ToArray();
            window.Select(0, 1);

            // One "Yes to All" answer covers both modified spectra: both files are saved with
            // their changed first Y, and no message is recorded.
            window.Choose("Yes to All").Click("closeButton");

            Assert.That(window.Spectra, Is.Empty);
            Assert.That(window.Messages, Is.Empty);
            Assert.That(files.Select(file => File.ReadAllLines(file)[0]), Is.EqualTo(new[] { "100\t8", "100\t9" }));
        }

        [Test]
        public void CloseAllClosesEverySpectrumAndNoToAllAnswersForTheRest()
        {
            OpenSpectrum("a.txt", X, Y).Modified = true;
            OpenSpectrum("b.txt", X, Y).Modified = true;
            OpenSpectrum("c.txt", X, Y);
            // Only the unmodified third spectrum is selected, yet Close All closes all three, and
            // one "No to All" answers for both modified ones.
            window.Select(2);

            window.Choose("No to All").Click("closeAllButton");

            Assert.That(window.Spectra, Is.Empty);
            Assert.That(window.Messages, Is.Empty);
        }

        [Test]
        public void ExitAsksFirstAndThenSavesTheSettings()
        {
            OpenSpectrum("exit.txt", X, Y).Modified = true;
            // The Exit button is found among the application menu's controls by its text, and
            // Press clicks it directly.
            Control exitButton = MainWindow.ControlsOf(window.Get<Control>("applicationMenu")).OfType<Button>().Single(button => button.Text == "Exit");

            // Cancel keeps the form and its spectrum. No lets the form close, after which the
            // settings file exists.
            window.Choose("Cancel");
            MainWindow.Press(exitButton);
            Assert.That(window.Form.IsDisposed, Is.False);
            Assert.That(window.Spectra.Count, Is.EqualTo(1));

            window.Choose("No");
            MainWindow.Press(exitButton);
            Assert.That(window.Form.IsDisposed);
            Assert.That(File.Exists(TestSettings.SettingsFile));
        }

        [Test]
        public void AboutAndTheHelpButtonShowTheProductAndItsVersion()
        {
            window.Click("aboutButton");
            // The about button and the ribbon's "?" button each record the same product and
            // version text.
            MainWindow.Press(MainWindow.ControlsOf(window.Get<Control>("ribbon")).OfType<Button>().Single(button => button.Text == "?"));

            Assert.That(window.Messages, Is.EqualTo(new[] { "PAS Spectrum Viewer\nVersion 1.0.0.0", "PAS Spectrum Viewer\nVersion 1.0.0.0" }));
        }

        [Test]
        public void PageSetupShowsThePageSetupDialog()
        {
            string title = null;
            // The callback records the title and closes the dialog so that Click can return.
            window.Answer(dialog => { title = dialog.Text; dialog.Close(); }).Click("pageSetupButton");

            Assert.That(title, Is.EqualTo("Page Setup"));
            Assert.That(window.Messages, Is.Empty);
        }

        [Test]
        public void PrintPreviewShowsThePagesWhileMarkedAsAPreview()
        {
            bool? previewing = null;
            // Read while the preview dialog is open, isPrintPreview is true; after the dialog
            // closes it is false again.
            window.Answer(dialog => { previewing = window.Get<bool>("isPrintPreview"); dialog.Close(); }).Click("printPreviewButton");

            Assert.That(previewing, Is.True);
            Assert.That(window.Get<bool>("isPrintPreview"), Is.False);
        }

        [Test]
        public void PrintDrawsTheGraphIntoTheMarginBounds()
        {
            OpenSpectrum("print.txt", X, Y);
            PrintDocument document = window.Get<PrintDocument>("printDocument");
            // A PreviewPrintController renders the page into an image instead of sending it to a
            // printer, so its pixels can be inspected.
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;

            window.Click("printButton");

            Bitmap page = (Bitmap)controller.GetPreviewPageInfo().Single().Image;
            PageSettings settings = document.DefaultPageSettings;
            // Margins and paper size are in hundredths of an inch. Dividing a pixel position by
            // scale, the bitmap width over the paper width, turns it into these units.
            Rectangle margins = new Rectangle(settings.Margins.Left, settings.Margins.Top, settings.PaperSize.Width - settings.Margins.Left - settings.Margins.Right,
                settings.PaperSize.Height - settings.Margins.Top - settings.Margins.Bottom);
            double scale = page.Width / (double)settings.PaperSize.Width;
            // Scans every pixel of the page and counts those that satisfy the condition and have
            // red above 150 and green below 100. At least 100 such pixels must be drawn, and none
            // of them may fall outside the margin rectangle.
            int Count(System.Func<int, int, bool> where) => Enumerable.Range(0, page.Width).SelectMany(x => Enumerable.Range(0, page.Height)
                .Where(y => where(x, y) && page.GetPixel(x, y).R > 150 && page.GetPixel(x, y).G < 100)).Count();
            Assert.That(Count((x, y) => true), Is.GreaterThan(100));
            Assert.That(Count((x, y) => !margins.Contains((int)(x / scale), (int)(y / scale))), Is.Zero);
        }
    }
}
