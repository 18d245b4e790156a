/*
 * Drives the main window through its baseline band list, the baseline settings and correction, and
 * the X axis shift, scale and stretch commands, then checks the open spectrum's arrays, the
 * recorded messages and the saved settings. Each test works on the window field inherited from
 * WindowTests and opens spectra with OpenSpectrum. Dialogs are answered before the click that
 * shows them: Answer hands a callback the dialog, and Type gives the text for a prompt. Several
 * tests make invalid entries first, so that one run of a dialog records each refusal message in
 * order and then accepts a valid value.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Zennofen.SpectrumViewer.Calculation;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    public class BaselineAndXAxisTests : WindowTests
    {
        /// <summary>
        /// Eleven evenly spaced points, 0 to 10 in steps of one, shared by the tests that need a
        /// plain X axis.
        /// </summary>
        private static readonly double[] X = Enumerable.Range(0, 11).Select(x => (double)x).ToArray();

        /// <summary>
        /// The ribbon's start and end boxes take decimal values, so the doubles are cast; each call
        /// appends one band running from start to end.
        /// </summary>
        private void AddBand(double start, double end)
        {
            window.Get<Elegant.Ui.NumericUpDown>("startBox").Value = (decimal)start;
            window.Get<Elegant.Ui.NumericUpDown>("endBox").Value = (decimal)end;
            window.Click("baselineAddBandButton");
        }

        /// <summary>
        /// Finds the dialog's single control with this name and sets Checked on check boxes and
        /// radio buttons, Value on numeric up-downs and Text on anything else, through reflection
        /// so that one helper serves all three kinds. The value must match the property's type,
        /// which is why callers pass a bool, a decimal such as 100m, or a string. Single throws if
        /// the name is missing or appears twice.
        /// </summary>
        private static void Set(Form dialog, string name, object value)
        {
            Control control = MainWindow.ControlsOf(dialog).Single(child => child.Name == name);
            control.GetType().GetProperty(control is CheckBox || control is RadioButton ? "Checked" : control is NumericUpDown ? "Value" : "Text")
                .SetValue(control, value);
        }

        [Test]
        public void AddBandAddsTheRangeAndClearBandsEmptiesTheList()
        {
            AddBand(0, 2);
            AddBand(8, 10);
            // Bands are listed in the order they were added, each as its start and end.
            Assert.That(window.Get<System.Collections.Generic.List<BaselineBand>>("baselineBands").Select(band => new[] { band.Start, band.End }),
                Is.EqualTo(new[] { new double[] { 0, 2 }, new double[] { 8, 10 } }));

            window.Click("baselineClearButton");
            Assert.That(window.Get<System.Collections.Generic.List<BaselineBand>>("baselineBands"), Is.Empty);
        }

        [Test]
        public void BaselineSettingsShowsTheBandsAndAsksTheOrderWhichComesBackAfterARestart()
        {
            AddBand(1, 2);
            string prompt = null;
            // The callback reads the dialog's only label, which holds the prompt, and types 0, an
            // order below 1, so this first run ends in the refusal message. The Type call that
            // follows then answers the second run with 3.
            window.Answer(dialog =>
            {
                prompt = MainWindow.ControlsOf(dialog).OfType<Label>().Single().Text;
                MainWindow.TypeInto(dialog, "0");
            }).Click("baselineSettingsButton");
            window.Type("3").Click("baselineSettingsButton");
            Assert.That(prompt, Is.EqualTo("Baseline bands:\n1 to 2\n\nPolynomial order:"));
            Assert.That(window.Messages, Is.EqualTo(new[] { "The order must be a whole number of at least 1." }));

            // Disposing the window and building a new MainWindow checks that both the order and
            // the bands were saved and are loaded again.
            window.Form.Close();
            window.Dispose();
            window = new MainWindow();

            Assert.That(window.Get<int>("baselineOrder"), Is.EqualTo(3));
            Assert.That(window.Get<System.Collections.Generic.List<BaselineBand>>("baselineBands").Single().End, Is.EqualTo(2));
        }

        [Test]
        public void BaselineCorrectionSubtractsThePolynomialFittedInsideTheBands()
        {
            // Y is 2x + 1, with 10 added at x = 5 only. The bands 0 to 3 and 7 to 10 leave x = 5
            // out, so the baseline fitted inside them is the line itself, and subtracting it
            // leaves 10 at x = 5 and 0 everywhere else.
            Spectrum spectrum = OpenSpectrum("a.txt", X, X.Select(x => 2 * x + 1 + (x == 5 ? 10 : 0)).ToArray());
            AddBand(0, 3);
            AddBand(7, 10);

            window.Click("baselineCorrectionButton");

            Assert.That(spectrum.Y, Is.EqualTo(X.Select(x => x == 5 ? 10.0 : 0)).Within(1e-6));
            Assert.That(spectrum.Modified);
        }

        [Test]
        public void BaselineCorrectionNeedsBandsAndEnoughPointsInThem()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, X);
            // The first click comes before any band exists and gives the first message. The band 0
            // to 1 then holds only the points x = 0 and 1, while order 3 needs at least four
            // points, which gives the second message. Neither run changes Y.
            window.Click("baselineCorrectionButton");
            AddBand(0, 1);
            window.Type("3").Click("baselineSettingsButton");
            window.Click("baselineCorrectionButton");

            Assert.That(window.Messages, Is.EqualTo(new[] { "Add a baseline band first.",
                "The length of the data arrays must be at least one greater than the fit order." }));
            Assert.That(spectrum.Y, Is.EqualTo(X));
        }

        [Test]
        public void XAxisShiftAddsTheOffset()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, X);

            // Type supplies 2.5 to the prompt that the shift button shows.
            window.Type("2.5").Click("xAxisShiftButton");

            Assert.That(spectrum.X, Is.EqualTo(X.Select(x => x + 2.5)));
        }

        [Test]
        public void XAxisScaleMultipliesByTheFactorOnceTheDialogAcceptsIt()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, X);

            // OK is pressed four times. First it is pressed with the calculate option and the
            // reference as the dialog opens. Then with a reference of 100000 against a sample of
            // 1, whose factor falls outside ±10000. Then with an entered factor of 0, and last
            // with 2. Each refused OK leaves the dialog open and adds one message, in that order.
            window.Answer(dialog =>
            {
                Set(dialog, "calculateFactorRadioButton", true);
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
                Set(dialog, "referenceTextBox", "100000");
                Set(dialog, "sampleTextBox", "1");
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
                Set(dialog, "enterFactorRadioButton", true);
                Set(dialog, "factorTextBox", "0");
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
                Set(dialog, "factorTextBox", "2");
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
            }).Click("xAxisScaleButton");

            Assert.That(window.Messages, Is.EqualTo(new[] { "Reference value must be greater than zero", "Calculated factor must be between +/- 10000",
                "Factor must be greater than zero" }));
            Assert.That(spectrum.X, Is.EqualTo(X.Select(x => x * 2)));
        }

        /// <summary>
        /// Without interpolation only X is doubled. With interpolation alone, the six points are
        /// resampled evenly over the stretched range 0 to 20, and Y is read off the stretched line
        /// as x / 2, for example 2 at x = 4. When spacing is also kept, the original X grid stays
        /// and Y is the stretched line at those points, for example 0.5 at x = 1.
        /// </summary>
        [TestCase(false, false, new double[] { 0, 2, 4, 8, 16, 20 }, new double[] { 0, 1, 2, 4, 8, 10 })]
        [TestCase(true, false, new double[] { 0, 4, 8, 12, 16, 20 }, new double[] { 0, 2, 4, 6, 8, 10 })]
        [TestCase(true, true, new double[] { 0, 1, 2, 4, 8, 10 }, new double[] { 0, 0.5, 1, 2, 4, 5 })]
        public void XAxisStretchMultipliesByTheFactorAndInterpolatesWhereAsked(bool interpolate, bool maintain, double[] x, double[] y)
        {
            Spectrum spectrum = OpenSpectrum("a.txt", new double[] { 0, 1, 2, 4, 8, 10 }, new double[] { 0, 1, 2, 4, 8, 10 });

            window.Answer(dialog =>
            {
                // The first OK goes with the dialog's starting peak target and is refused. Peak
                // and stretch values of 100 then give the factor of 2 seen in the expected X.
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
                Set(dialog, "peakNumericUpDown", 100m);
                Set(dialog, "stretchNumericUpDown", 100m);
                Set(dialog, "interpolateBox", interpolate);
                Set(dialog, "spacingBox", maintain);
                MainWindow.ButtonOf(dialog, "OK").PerformClick();
            }).Click("xAxisStretchButton");

            Assert.That(window.Messages, Is.EqualTo(new[] { "Peak position target must be greater than zero." }));
            Assert.That(spectrum.X, Is.EqualTo(x).Within(1e-9));
            Assert.That(spectrum.Y, Is.EqualTo(y).Within(1e-9));
        }
    }
}
