/*
 * Checks each spectrum operation by its effect on a spectrum's data. Each test opens spectra
 * through the window helper, sets the window's own controls by field name, clicks a button and
 * asserts on the resulting X, Y, units and Modified flag, or on the message boxes the window
 * showed. Range operations read the start and end boxes, so SetRange must run before the click.
 */
using System.Linq;
using NationalInstruments.UI;
using NUnit.Framework;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    public class ManipulationTests : WindowTests
    {
        private static readonly double[] X = { 0, 1, 2, 3, 4, 5, 6 };
        /// <summary>
        /// Y is always X + 1, so each expected value can be checked by hand.
        /// </summary>
        private static readonly double[] Y = { 1, 2, 3, 4, 5, 6, 7 };

        /// <summary>
        /// The boxes hold decimals, so each double is cast; start is set before end.
        /// </summary>
        private void SetRange(double start, double end)
        {
            window.Get<Elegant.Ui.NumericUpDown>("startBox").Value = (decimal)start;
            window.Get<Elegant.Ui.NumericUpDown>("endBox").Value = (decimal)end;
        }

        [Test]
        public void ArithmeticAppliesTheChosenOperationToTheSelectedSpectra()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);
            window.Get<Elegant.Ui.ComboBox>("arithmetricOperationBox").SelectedItem = "Multiply";
            window.Get<Elegant.Ui.NumericUpDown>("arithmetricValueBox").Value = 2.5m;

            window.Click("arithmeticButton");

            // Each point of 1 to 7 is multiplied by 2.5, for example 3 × 2.5 = 7.5.
            Assert.That(spectrum.Y, Is.EqualTo(new[] { 2.5, 5, 7.5, 10, 12.5, 15, 17.5 }));
            Assert.That(spectrum.Modified);
        }

        [Test]
        public void ArithmeticRefusesNoSelectionNoOperationAndDivisionByZero()
        {
            // With nothing open, the first click must stop at the missing selection.
            window.Click("arithmeticButton");
            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);
            // A spectrum is now selected but no operation is chosen.
            window.Click("arithmeticButton");
            window.Get<Elegant.Ui.ComboBox>("arithmetricOperationBox").SelectedItem = "Divide";
            // The value box is left untouched, so the test expects it to hold zero when dividing.
            window.Click("arithmeticButton");

            Assert.That(window.Messages, Is.EqualTo(new[] { "Select a spectrum first.", "Choose an operation first.", "Cannot divide by zero." }));
            // None of the three refused clicks may change the data or mark it modified.
            Assert.That(spectrum.Y, Is.EqualTo(Y));
            Assert.That(spectrum.Modified, Is.False);
        }

        [Test]
        public void SpectralAdditionAddsTheFirstSelectedSpectrumWithinItsRange()
        {
            Spectrum reference = OpenSpectrum("reference.txt", Enumerable.Range(0, 11).Select(x => (double)x).ToArray(), Enumerable.Range(0, 11).Select(x => (double)x).ToArray());
            // The target starts below and ends above the reference's x range of 0 to 10.
            Spectrum target = OpenSpectrum("target.txt", new double[] { -2, 0, 2, 4, 6, 8, 10, 12 }, Enumerable.Repeat(10.0, 8).ToArray());
            window.Select(0, 1);

            window.Click("spectralAdditionButton");

            // Outside the reference's range, at −2 and 12, the target keeps its 10. Inside, it
            // gains the reference's y at the same x, for example 10 + 4 = 14 at x = 4.
            Assert.That(target.Y, Is.EqualTo(new double[] { 10, 10, 12, 14, 16, 18, 20, 10 }).Within(1e-9));
            Assert.That(reference.Modified, Is.False);
            Assert.That(target.Modified);
        }

        [Test]
        public void SpectralSubtractionNeedsTwoSpectraAndSubtractsTheFirst()
        {
            OpenSpectrum("reference.txt", X, Y);
            // With only one spectrum selected, the message is expected once, from this click.
            window.Click("spectralSubtractionButton");
            Spectrum target = OpenSpectrum("target.txt", X, Y.Select(y => y * 3).ToArray());
            window.Select(0, 1);

            window.Click("spectralSubtractionButton");

            Assert.That(window.Messages, Is.EqualTo(new[] { "Select the spectrum to use first, then the spectra to change." }));
            // Subtracting the first-selected spectrum leaves 3y − y = 2y at each point.
            Assert.That(target.Y, Is.EqualTo(Y.Select(y => y * 2)).Within(1e-9));
        }

        [Test]
        public void SpectralWipeZeroesTheRange()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);
            SetRange(2, 4);

            window.Click("spectralWipeButton");

            // Both ends of the range are included: the points at x = 2, 3 and 4 become zero.
            Assert.That(spectrum.Y, Is.EqualTo(new double[] { 1, 2, 0, 0, 0, 6, 7 }));
        }

        [Test]
        public void AverageAddsTheMeanOfTheSelectedSpectraOnTheFirstOnesX()
        {
            OpenSpectrum("first.txt", new double[] { -1, 0, 1, 2, 3, 4 }, Enumerable.Repeat(1.0, 6).ToArray());
            // The second spectrum has y = 3x + 1 on x from 0 to 10.
            OpenSpectrum("second.txt", Enumerable.Range(0, 11).Select(x => (double)x).ToArray(), Enumerable.Range(0, 11).Select(x => 3.0 * x + 1).ToArray());
            window.Select(0, 1);

            window.Click("averageButton");

            Spectrum average = window.Spectra[2];
            Assert.That(average.Title, Is.EqualTo("Average"));
            Assert.That(average.X, Is.EqualTo(new double[] { -1, 0, 1, 2, 3, 4 }));
            // At x = −1 only the first spectrum has a point, so the mean is its 1 alone. At x = 1
            // it is (1 + 4) / 2 = 2.5.
            Assert.That(average.Y, Is.EqualTo(new[] { 1, 1, 2.5, 4, 5.5, 7 }).Within(1e-9));
            Assert.That(average.Modified && average.FileName == null);
            // Afterwards the new third node is the only selected one.
            Assert.That(window.Tree.SelectedNodes, Is.EqualTo(new[] { window.Tree.Nodes[2] }));
        }

        [Test]
        public void ConvertTurnsAbsorbanceIntoTransmissionAndBackButNotArbitraryUnits()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", new double[] { 1, 2, 3 }, new double[] { 0, 1, 2 });
            window.Click("convertButton");
            // The title is the file name without its extension, here a.
            Assert.That(window.Messages, Is.EqualTo(new[] { "a has arbitrary units: set its units first." }));

            spectrum.YUnits = YUnits.Absorbance;
            window.Click("convertButton");
            // Absorbance A becomes transmission 100·10^−A: 0 gives 100, 1 gives 10 and 2 gives 1.
            Assert.That(spectrum.Y, Is.EqualTo(new double[] { 100, 10, 1 }).Within(1e-12));
            Assert.That(spectrum.YUnits, Is.EqualTo(YUnits.Transmission));

            window.Click("convertButton");
            // The second click converts back, with A = −log10(T / 100).
            Assert.That(spectrum.Y, Is.EqualTo(new double[] { 0, 1, 2 }).Within(1e-12));
            Assert.That(spectrum.YUnits, Is.EqualTo(YUnits.Absorbance));
        }

        [Test]
        public void ExpandExtendsToTheRangeWithZerosAtTheSpectrumsOwnSpacing()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", new[] { 2, 2.5, 3 }, new double[] { 1, 2, 3 });
            SetRange(1, 4);

            window.Click("expandButton");

            // The spacing of 0.5 is kept on both sides, adding 1 and 1.5 before the data and 3.5
            // and 4 after it, all with zero y.
            Assert.That(spectrum.X, Is.EqualTo(new[] { 1, 1.5, 2, 2.5, 3, 3.5, 4 }));
            Assert.That(spectrum.Y, Is.EqualTo(new double[] { 0, 0, 1, 2, 3, 0, 0 }));
        }

        [Test]
        public void CropKeepsThePointsInTheRangeButNotNone()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);
            SetRange(2, 4);
            window.Click("cropButton");
            SetRange(5, 6);
            // After the first crop only x = 2 to 4 remain, so the range 5 to 6 holds none of them.
            // The test expects a message and no change.
            window.Click("cropButton");

            Assert.That(spectrum.X, Is.EqualTo(new double[] { 2, 3, 4 }));
            Assert.That(spectrum.Y, Is.EqualTo(new double[] { 3, 4, 5 }));
            Assert.That(window.Messages, Is.EqualTo(new[] { "The range holds no point of a." }));
        }

        [Test]
        public void ResetSetsTheRangeAndTheCursorsToTheSelectedSpectrum()
        {
            OpenSpectrum("a.txt", new double[] { 2, 3, 6 }, new double[] { 1, 2, 3 });

            // The range and cursors take the spectrum's first and last x, 2 and 6.
            window.Click("resetButton");

            Assert.That(window.Get<Elegant.Ui.NumericUpDown>("startBox").Value, Is.EqualTo(2));
            Assert.That(window.Get<Elegant.Ui.NumericUpDown>("endBox").Value, Is.EqualTo(6));
            Assert.That(window.Get<XYCursor>("cursor1").XPosition, Is.EqualTo(2));
            Assert.That(window.Get<XYCursor>("cursor2").XPosition, Is.EqualTo(6));
        }

        [Test]
        public void PeakPositionClimbsToTheNearestMaximumAndRefinesIt()
        {
            double[] x = Enumerable.Range(0, 11).Select(value => (double)value).ToArray();
            // The samples peak at x = 5 (9.91, against 9.51 at 6 and 8.31 at 4), while the true
            // vertex is 5.3.
            OpenSpectrum("a.txt", x, x.Select(value => 10 - (value - 5.3) * (value - 5.3)).ToArray());

            // The queued 3 answers the input box that the click opens.
            window.Type("3").Click("peakPositionbutton");

            // The expected 5.300 lies off the sampled grid, so the result must be refined past the
            // highest sample.
            Assert.That(window.Messages, Is.EqualTo(new[] { "Peak position: 5.300" }));
            Assert.That(window.Get<XYCursor>("cursor1").XPosition, Is.EqualTo(5.3).Within(1e-9));
        }

        [Test]
        public void UndoPutsBackWhatTheLastChangeKeptAndOnlyOnce()
        {
            Spectrum spectrum = OpenSpectrum("a.txt", X, Y);
            SetRange(2, 4);
            window.Click("cropButton");
            // Undo is expected to work without any selection.
            window.Tree.SelectedNodes.Clear();

            window.Click("undoButton");
            window.Click("undoButton");

            // The first undo restores the cropped spectrum. The second finds nothing left, so only
            // one step is kept.
            Assert.That(window.Spectra.Single().X, Is.EqualTo(X));
            Assert.That(window.Spectra[0].Modified, Is.False);
            Assert.That(window.Tree.SelectedNodes, Is.EqualTo(new[] { window.Tree.Nodes[0] }));
            Assert.That(window.Messages, Is.EqualTo(new[] { "There is nothing to undo." }));
        }
    }
}
