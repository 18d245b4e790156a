/*
 * Calls the library directly, with no window: the recent-documents list, string-to-number parsing,
 * the text, JCAMP-DX, SPC and ASC readers and writers, Savitsky-Golay smoothing and derivatives,
 * cubic spline interpolation and polynomial fitting. Text files are written under
 * MainWindow.DataPath. The SPC tests assemble the file's bytes in memory with SpcHeader and pass
 * them to ReadSpc, which writes them to disk and reads them back. Several tests expect a reader to
 * throw, and check the exception's type and message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Elegant.Ui;
using NUnit.Framework;
using Zennofen.Raman.Devices;
using Zennofen.SpectrumViewer.Calculation;
using Zennofen.SpectrumViewer.Data;

namespace Zennofen.SpectrumViewer.Tests
{
    /// <summary>
    /// The library calls with no screen of their own, and the readers' rules.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Holds y = 2x + 1 for x = 0 to 10, that is 1, 3, … 21. Tests clone it before calling
        /// methods that change the array in place.
        /// </summary>
        private static readonly double[] Line = Enumerable.Range(0, 11).Select(x => 2.0 * x + 1).ToArray();

        [Test]
        public void AddToTopMovesAnEntryToTheTopAndDropsTheOldest()
        {
            // RecentDocumentData entries are equal when their file names match, so adding "a"
            // again moves the existing entry to the top instead of adding a second one. With a
            // limit of 2, adding "c" drops "b", the oldest.
            ListWithEvents<object> list = new ListWithEvents<object>();
            list.AddToTop(new RecentDocumentData("a"));
            list.AddToTop(new RecentDocumentData("b"));
            list.AddToTop(new RecentDocumentData("a"));
            Assert.That(list.Cast<RecentDocumentData>().Select(entry => entry.FileName), Is.EqualTo(new[] { "a", "b" }));

            list.AddToTop(new RecentDocumentData("c"), 2);
            Assert.That(list.Cast<RecentDocumentData>().Select(entry => entry.FileName), Is.EqualTo(new[] { "c", "a" }));
        }

        [Test]
        public void ToDoubleReadsANumberAndGivesZeroForAnythingElse()
        {
            // 2.5 is turned into text in the current culture's format before it is parsed. Text
            // that is not a number, and null, both give 0.
            Assert.That(2.5.ToString().ToDouble(), Is.EqualTo(2.5));
            Assert.That("x".ToDouble(), Is.Zero);
            Assert.That(((string)null).ToDouble(), Is.Zero);
        }

        [Test]
        public void WriteDataWritesTheHeadingsTheXColumnAndAColumnForEachY()
        {
            string path = MainWindow.DataPath("columns.txt");
            using (TextFile file = new TextFile(path, true))
            {
                // The first heading names the X column and the rest name one column per Y array,
                // so two Y arrays need three headings. Each row pairs an X with the Y values at
                // the same index.
                file.WriteData(new double[] { 1, 2 }, new[] { new double[] { 3, 4 }, new double[] { 5, 6 } }, new[] { "x", "a", "b" });
            }

            Assert.That(File.ReadAllLines(path), Is.EqualTo(new[] { "x\ta\tb", "1\t3\t5", "2\t4\t6" }));
        }

        [Test]
        public void SmoothKeepsAStraightLineAndRefusesAnEvenWindow()
        {
            double[] data = (double[])Line.Clone();
            // A window of 5 with order 2 fits a straight line exactly, so the inner points 2 to 8
            // keep their values; the first and last two points are not compared.
            SavitskyGolay.Smooth(data, 5, 2);

            Assert.That(data.Skip(2).Take(7), Is.EqualTo(Line.Skip(2).Take(7)).Within(1e-9));
            Assert.Throws<ArgumentException>(() => SavitskyGolay.Smooth(data, 4, 2));
        }

        [Test]
        public void DerivativeIsScaledByTheDataStep()
        {
            double[] data = (double[])Line.Clone();
            SavitskyGolay.Derivative(data, 5, 2, 1);

            // Both ends are padded with their own end value, so a line's derivative is symmetric.
            Assert.That(data, Is.EqualTo(new[] { 0.5, 0.8, 1, 1, 1, 1, 1, 1, 1, 0.8, 0.5 }).Within(1e-9));
        }

        [Test]
        public void CubicSplineInterpolatesAnArrayInTheCallersOrderButOnlyWithinItsRange()
        {
            CubicSpline spline = new CubicSpline();
            // Interpolate called before Initialise throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => spline.Interpolate(new[] { 1.0, 2.0 }));
            spline.Initialise(Enumerable.Range(0, 11).Select(x => (double)x).ToArray(), (double[])Line.Clone());
            double[] x = { 4.5, 2.5, 0.5 };

            // On a straight line the spline gives 2x + 1 exactly: 4.5 gives 10, 2.5 gives 6 and
            // 0.5 gives 2. Results follow the caller's descending order, and the input array is
            // left unchanged.
            Assert.That(spline.Interpolate(x), Is.EqualTo(new[] { 10, 6, 2.0 }).Within(1e-9));
            Assert.That(x, Is.EqualTo(new[] { 4.5, 2.5, 0.5 }));
            // 10.5 lies past the last point at 10, so the whole call is refused even though 5 is
            // inside the range.
            Assert.Throws<ArgumentException>(() => spline.Interpolate(new[] { 5, 10.5 }));
            Assert.That(spline.Interpolate(new[] { 4.5 }), Is.EqualTo(new[] { 10.0 }).Within(1e-9));
            Assert.That(spline.Interpolate(new double[0]), Is.Empty);
        }

        [Test]
        public void PolynomialFitDividesChiSquaredByTheDegreesOfFreedom()
        {
            // y = 0, 1, 0, 1, 0 has the quadratic fit 24/35 - (x - 2)^2 / 7, residuals summing to
            // 32/35 in square, a weight of about 1 and 5 - 3 degrees of freedom.
            PolynomialFit.Fit(new double[] { 0, 1, 2, 3, 4 }, new double[] { 0, 1, 0, 1, 0 }, 2, out double[] coefficients, out double chiSqr);

            // Coefficients run from the lowest power up: 4/35 + 4x/7 − x²/7. This is the quadratic
            // above once it is expanded, and the 16/35 checked next is 32/35 over 2.
            Assert.That(coefficients, Is.EqualTo(new[] { 4.0 / 35, 4.0 / 7, -1.0 / 7 }).Within(1e-9));
            Assert.That(chiSqr, Is.EqualTo(16.0 / 35).Within(1e-6));
        }

        /// <summary>
        /// Builds a 512-byte SPC header. Flags go at byte 0, the version at 1 and the exponent at
        /// 3. The point count is an int at 4, and the first and last X are doubles at 8 and 16.
        /// Bytes 28 and 29 and the packed date at 32 give the units and time that the first SPC
        /// test checks.
        /// </summary>
        private static byte[] SpcHeader(byte flags, byte version, byte exponent, int points, double first, double last)
        {
            byte[] header = new byte[512];
            header[0] = flags;
            header[1] = version;
            header[3] = exponent;
            BitConverter.GetBytes(points).CopyTo(header, 4);
            BitConverter.GetBytes(first).CopyTo(header, 8);
            BitConverter.GetBytes(last).CopyTo(header, 16);
            header[28] = 3;
            header[29] = 2;
            // The year is shifted 20 bits, the month 16, the day 11 and the hour 6, with the
            // minute in the low bits, so it reads back as the year, month, day, hour and minute
            // asserted later.
            BitConverter.GetBytes((uint)(2020 << 20 | 5 << 16 | 6 << 11 | 7 << 6 | 8)).CopyTo(header, 32);
            return header;
        }

        /// <summary>
        /// Joins the parts into test.spc, replacing the previous file, and reads it back.
        /// </summary>
        private static SpcFile ReadSpc(params byte[][] parts)
        {
            string path = MainWindow.DataPath("test.spc");
            File.WriteAllBytes(path, parts.SelectMany(part => part).ToArray());
            SpcFile file = new SpcFile();
            file.ReadFile(path);
            return file;
        }

        [Test]
        public void SpcReadsIntegerYScaledByItsExponentOnEvenlySpacedX()
        {
            // The header is followed by 32 zero bytes and three 32-bit integers. With exponent 1,
            // each integer is scaled by 2¹ / 2³², so 2³⁰ gives 0.5 and 2²⁹ gives 0.25. X runs
            // evenly from 10 to 12 over 3 points.
            SpcFile file = ReadSpc(SpcHeader(0, 0x4B, 1, 3, 10, 12), new byte[32],
                new[] { 1 << 30, 1 << 29, -(1 << 30) }.SelectMany(BitConverter.GetBytes).ToArray());

            Assert.That(file.X, Is.EqualTo(new double[] { 10, 11, 12 }));
            Assert.That(file.Y, Is.EqualTo(new[] { 0.5, 0.25, -0.5 }));
            Assert.That(file.XUnits, Is.EqualTo(XUnits.Nanometres));
            Assert.That(file.YUnits, Is.EqualTo(YUnits.Absorbance));
            Assert.That(file.Time, Is.EqualTo(new DateTime(2020, 5, 6, 7, 8, 0)));
        }

        [Test]
        public void SpcReadsShortYAndAnXArrayFlippedToAscendingX()
        {
            // Here the header is followed by an X array of three floats, then 32 zero bytes, then
            // 16-bit Y values. Exponent 8 scales each by 2⁸ / 2¹⁶, so 256, 512 and 768 become 1, 2
            // and 3. Because X runs 12, 11, 10, both arrays are reversed, giving ascending X and Y
            // of 3, 2, 1.
            SpcFile file = ReadSpc(SpcHeader(0x81, 0x4B, 8, 3, 0, 0), new[] { 12f, 11f, 10f }.SelectMany(BitConverter.GetBytes).ToArray(), new byte[32],
                new short[] { 256, 512, 768 }.SelectMany(BitConverter.GetBytes).ToArray());

            Assert.That(file.X, Is.EqualTo(new double[] { 10, 11, 12 }));
            Assert.That(file.Y, Is.EqualTo(new double[] { 3, 2, 1 }));
        }

        [Test]
        public void SpcRefusesAnotherVersion()
        {
            // A different version byte makes the reader throw an IOException carrying this
            // message.
            Assert.That(Assert.Throws<IOException>(() => ReadSpc(SpcHeader(0, 0x4D, 0x80, 1, 0, 0))).Message, Is.EqualTo("unsupported SPC version"));
        }

        [Test]
        public void TextFileRefusesAFieldThatIsNotANumber()
        {
            string path = MainWindow.DataPath("bad.txt");
            File.WriteAllLines(path, new[] { "1\t2", "3\tx" });

            using (TextFile file = new TextFile(path, FileAccess.Read))
            {
                // The "x" in the second row makes ReadData throw an ApplicationException.
                Assert.Throws<ApplicationException>(() => file.ReadData(out double[,][] data, false, out string[] headings));
            }
        }

        [Test]
        public void JcampRefusesMorePointsThanDeclared()
        {
            string path = MainWindow.DataPath("long.dx");
            // NPOINTS declares 2, but the data line carries three Y values after its X.
            File.WriteAllLines(path, new[] { "##TITLE=t", "##XFACTOR=1", "##YFACTOR=1", "##FIRSTX=1", "##LASTX=2", "##NPOINTS=2",
                "##XYDATA=(X++(Y..Y))", "1 5 6 7", "##END=" });

            Assert.That(Assert.Throws<IOException>(() => new JcampFile().ReadFile(path)).Message, Does.Contain("More data points than declared"));
        }

        [Test]
        public void JcampPassesOverEmptyLinesAndKeepsTheLastOfARepeatedLabel()
        {
            string path = MainWindow.DataPath("comments.dx");
            // An empty line and a repeated ##$COMMENT label do not stop the reader, and the two
            // points are still read.
            File.WriteAllLines(path, new[] { "##TITLE=t", "", "##$COMMENT=a", "##$COMMENT=b", "##XFACTOR=1", "##YFACTOR=1", "##FIRSTX=1",
                "##LASTX=2", "##NPOINTS=2", "##XYDATA=(X++(Y..Y))", "1 5 6", "##END=" });
            JcampFile file = new JcampFile();
            file.ReadFile(path);

            Assert.That(file.X, Is.EqualTo(new double[] { 1, 2 }));
            Assert.That(file.Y, Is.EqualTo(new double[] { 5, 6 }));
        }

        [Test]
        public void FilesKeepDotDecimalsUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the comma is the decimal separator. Each format must still write and
            // read dot decimals, and the culture is restored in finally so that later tests are
            // not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                double[] x = { 1.5, 2.5 };
                string text = MainWindow.DataPath("dots.txt");
                using (TextFile file = new TextFile(text, true))
                {
                    file.WriteData(x, new[] { 0.25, 0.75 });
                }
                using (TextFile file = new TextFile(text, FileAccess.Read))
                {
                    file.ReadData(out double[,][] data, false, out string[] headings);
                    Assert.That(data[0, 0], Is.EqualTo(x));
                    Assert.That(data[0, 1], Is.EqualTo(new[] { 0.25, 0.75 }));
                }

                string mass = MainWindow.DataPath("mass.dx");
                // With mass units, X round-trips, while Y values written as 50.5 and 101 are read
                // back as 50 and 100.
                JcampFile.WriteFile(mass, new Spectrum(x, new[] { 50.5, 101.0 }) { XUnits = XUnits.Mass });
                JcampFile jcamp = new JcampFile();
                jcamp.ReadFile(mass);
                Assert.That(jcamp.X, Is.EqualTo(x));
                Assert.That(jcamp.Y, Is.EqualTo(new[] { 50, 100.0 }).Within(1e-9));

                string asc = MainWindow.DataPath("dots.asc");
                // A Start Time row, even one whose value is "none", opens a scan, so the data row
                // after the headings is read with its dot decimals.
                File.WriteAllLines(asc, new[] { "Start Time\tnone", "Mass\tCurrent", "-\t-", "1.5\t0.25" });
                Spectrum scan = new AscFile(asc).ReadData().Single();
                Assert.That(scan.X, Is.EqualTo(new[] { 1.5 }));
                Assert.That(scan.Y, Is.EqualTo(new[] { 0.25 }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Test]
        public void AscFileRefusesDataBeforeAStartTime()
        {
            string path = MainWindow.DataPath("early.asc");
            // A data row with no Start Time row before it throws a plain Exception that names the
            // row, counting lines from 1.
            File.WriteAllLines(path, new[] { "1\t10" });

            Assert.That(Assert.Throws<Exception>(() => new AscFile(path).ReadData()).Message, Is.EqualTo("Start time not established before data at line 1"));
        }
    }
}
