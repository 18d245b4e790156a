using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NUnit.Framework;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FileTests
    {
        private MainWindow window;

        [SetUp]
        public void OpenWindow()
        {
            window = new MainWindow();
        }

        [TearDown]
        public void CloseWindow()
        {
            window.Dispose();
        }

        private static string Write(string name, params string[] lines)
        {
            string path = Path.Combine(TestContext.CurrentContext.WorkDirectory, "data", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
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
            string jcamp = Write("jcamp.dx", "##TITLE=test", "##JCAMP-DX=4.24", "##XUNITS=1/CM", "##YUNITS=ABSORBANCE", "##XFACTOR=1",
                "##YFACTOR=1", "##FIRSTX=100", "##LASTX=104", "##NPOINTS=5", "##XYDATA=(X++(Y..Y))", "100 1 2 3 4 5", "##END=");
            string text = Write("columns.txt", "x\tsampleA\tsampleB", "1\t10\t20", "2\t11\t21", "3\t12\t22");
            string asc = Write("scans.asc", "Task Name\tRun1", "Start Time\t2019-03-05 14:07:09", "Mass\tCurrent", "-\t-", "1\t10", "2\t20", "",
                "Start Time\t2019-03-05 14:08:09", "Mass\tCurrent", "-\t-", "1\t11", "2\t21");
            string broken = Write("broken.dx", "##TITLE=broken", "##END=");

            window.Open(jcamp, broken, text, asc);

            Assert.That(window.Spectra.Select(spectrum => spectrum.Title),
                Is.EqualTo(new[] { "jcamp", "sampleA", "sampleB", "Run1_20190305-140709", "Run1_20190305-140809" }));
            Assert.That(window.Tree.Nodes.Cast<TreeNode>().Select(node => node.Text), Is.EqualTo(window.Spectra.Select(spectrum => spectrum.Title)));
            Assert.That(window.Spectra[0].Y, Is.EqualTo(new double[] { 1, 2, 3, 4, 5 }));
            Assert.That(window.Spectra[0].X, Is.EqualTo(new double[] { 100, 101, 102, 103, 104 }));
            Assert.That(window.Spectra[0].YUnits, Is.EqualTo(YUnits.Absorbance));
            Assert.That(window.Spectra[0].FileName, Is.EqualTo(jcamp));
            Assert.That(window.Spectra[1].FileName, Is.Null);
            Assert.That(window.Spectra[2].Y, Is.EqualTo(new double[] { 20, 21, 22 }));
            Assert.That(window.Spectra[4].Y, Is.EqualTo(new double[] { 11, 21 }));
            Assert.That(window.Tree.Nodes.Cast<TreeNode>().Select(node => ((ScatterPlot)node.Tag).LineColor).Distinct().Count(), Is.EqualTo(5));
            Assert.That(window.Get<ScatterGraph>("graphCtrl").Plots.Count, Is.EqualTo(6));
            Assert.That(window.Messages, Is.EqualTo(new[] { "The file has an unexpected format." }));
            Assert.That(window.Get<XAxis>("xAxis").Range.Minimum, Is.EqualTo(1));
            Assert.That(window.Get<XAxis>("xAxis").Range.Maximum, Is.EqualTo(104));
        }

        [Test]
        public void SelectingASpectrumPutsItOnTheCursorsPlot()
        {
            window.Open(MainWindow.TextFile("a.txt", new double[] { 1, 2 }, new double[] { 5, 6 }),
                MainWindow.TextFile("b.txt", new double[] { 1, 2, 3 }, new double[] { 7, 8, 9 }));

            window.Tree.SelectedNode = window.Tree.Nodes[1];

            Assert.That(window.Tree.SelectedNodes, Is.EqualTo(new[] { window.Tree.Nodes[1] }));
            Assert.That(window.Get<ScatterPlot>("scatterPlot1").LineColor, Is.EqualTo(((ScatterPlot)window.Tree.Nodes[1].Tag).LineColor));
            Assert.That(window.Get<YAxis>("yAxis").Caption, Is.EqualTo("Arbitrary"));
        }
    }
}
