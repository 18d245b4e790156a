using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Zennofen.SpectrumViewer.Data
{
	/// <summary>
	/// Class that reads/writes the JCAMP spectrum exchange file format. 
	/// </summary>
	public class JcampFile
    {
		/// <summary>
		/// Dictionary of keys to string values of all header labels
		/// read from the file.
		/// </summary>
		private readonly Dictionary<string, string> _fileMap = new Dictionary<string, string>();
		/// <summary>
		/// Array of x values from the spectrum.
		/// </summary>
		private double[] _x;
		/// <summary>
		/// Array of y values from the spectrum.
		/// </summary>
		private double[] _y;

		/// <summary>
		/// Gets the x units.
		/// </summary>
		public XUnits XUnits
		{
			get
			{
				// Label values are matched exactly and case-sensitively. Any unrecognised unit
				// reads as Arbitrary.
				if (_fileMap.ContainsKey("XUNITS") == false) {
					return XUnits.Arbitrary;
				}

				switch (_fileMap["XUNITS"]) {
					case "1/CM":
						return XUnits.Wavenumbers;

					case "MICROMETERS":
						return XUnits.Microns;

					case "NANOMETERS":
						return XUnits.Nanometres;

					case "M/Z":
						return XUnits.Mass;

					default:
						return XUnits.Arbitrary;
				}
			}
		}

		/// <summary>
		/// Gets the y units.
		/// </summary>
		public YUnits YUnits
		{
			get
			{
				if (_fileMap.ContainsKey("YUNITS") == false) {
					return YUnits.Arbitrary;
				}

				switch (_fileMap["YUNITS"]) {
					case "ABSORBANCE":
						return YUnits.Absorbance;

					case "TRANSMITTANCE":
						return YUnits.Transmission;

					case "RELATIVE INTENSITY":
						return YUnits.Arbitrary;

					default:
						return YUnits.Arbitrary;
				}
			}
		}

		/// <summary>
		/// Gets the number of points in the spectrum.
		/// </summary>
		public int Points
		{
			get
			{
				if (_x == null) {
					return 0;
				}

				return _x.Length;
			}
		}

		/// <summary>
		/// Gets the x values.
		/// </summary>
		public double[] X
		{
			get
			{
				return _x;
			}
		}

		/// <summary>
		/// Gets the Y values.
		/// </summary>
		public double[] Y
		{
			get
			{
				return _y;
			}
		}

        /// <summary>
        /// Gets the memo.
        /// </summary>
        public string Memo
        {
            get
            {
                StringBuilder memo = new StringBuilder();
                // The separating space is added only after the first part, so a file with TITLE
                // but no DATA TYPE leaves a trailing space.
                if (_fileMap.ContainsKey("TITLE")) {
                    memo.Append(_fileMap["TITLE"]);
                    memo.Append(" ");
                }

                if (_fileMap.ContainsKey("DATA TYPE")) {
                    memo.Append(_fileMap["DATA TYPE"]);
                }

                return memo.ToString();
            }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        public string Source
        {
            get
            {
                StringBuilder source = new StringBuilder();
                if (_fileMap.ContainsKey("SPECTROMETER/DATA SYSTEM")) {
                    source.Append(_fileMap["SPECTROMETER/DATA SYSTEM"]);
                    source.Append(" ");
                }

                if (_fileMap.ContainsKey("ORIGIN")) {
                    source.Append(_fileMap["ORIGIN"]);
                }

                return source.ToString();
            }
        }

        /// <summary>
        /// Gets the method.
        /// </summary>
        public string Method
        {
            get
            {
                StringBuilder method = new StringBuilder();
                // Parts are joined in the fixed order state, path length, resolution, and absent
                // parts are simply left out.
                if (_fileMap.ContainsKey("STATE")) {
                    method.Append(_fileMap["STATE"]);
                    method.Append(" ");
                }

                if (_fileMap.ContainsKey("PATH LENGTH")) {
                    method.Append(_fileMap["PATH LENGTH"]);
                    method.Append(" ");
                }

                if (_fileMap.ContainsKey("RESOLUTION")) {
                    method.Append(_fileMap["RESOLUTION"]);
                }

                return method.ToString();
            }
        }

        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        public DateTime Time
        {
            get
            {
                try {
                    if (_fileMap.ContainsKey("DATE") == false && _fileMap.ContainsKey("LONG DATE") == false) {
                        // A file with no date labels is stamped with the time it is read.
                        return DateTime.Now;
                    }

                    // LONG DATE takes precedence and is read as "yyyy/MM/dd HH:mm:ss". Any parse
                    // or range failure falls through to the catch and returns the current time.
                    if (_fileMap.ContainsKey("LONG DATE")) {
                        string value = _fileMap["LONG DATE"];
                        string[] split = value.Split(new[] { ' ' });
                        string[] date = split[0].Split(new[] { '/' });
                        string[] time = split[1].Split(new[] { ':' });
                        return new DateTime(int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]), int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]));
                    } else {
                        string value = _fileMap["DATE"];
                        string[] split = value.Split(new[] { '/' });
                        int year = int.Parse(split[0]);
                        // DATE may give only the year, or year and month. Missing parts default to
                        // the first month and the first day.
                        int month = 1;
                        if (split.Length > 1) {
                            month = int.Parse(split[1]);
                        }
                        int day = 1;
                        if (split.Length > 2) {
                            day = int.Parse(split[2]);
                        }
                        int hour = 0;
                        int minute = 0;
                        int second = 0;

                        // TIME is optional. Without it the timestamp is midnight, and missing
                        // minutes or seconds are zero.
                        if (_fileMap.ContainsKey("TIME")) {
                            string time = _fileMap["TIME"];
                            split = time.Split(new[] { ':' });
                            hour = int.Parse(split[0]);
                            if (split.Length > 1) {
                                minute = int.Parse(split[1]);
                            }
                            if (split.Length > 2) {
                                second = int.Parse(split[2]);
                            }
                        }

                        return new DateTime(year, month, day, hour, minute, second);
                    }
                } catch {
                    return DateTime.Now;
                }
            }
        }

		/// <summary>
		/// Loads a JCAMP file from disk.
		/// </summary>
		/// <param name="fileName">Name of the file to load</param>
		public void ReadFile(string fileName)
		{
			// Cleared first so labels from an earlier read on the same instance do not collide
			// with this file's labels.
			_fileMap.Clear();

			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
				using (StreamReader sr = new StreamReader(stream)) {
					// Every ## line is counted, stored or not, to find the data block below.
					int labels = 0;
					// follow the header    
					while (!sr.EndOfStream) {
						string line = sr.ReadLine();
						if (line.StartsWith("##")) {
							labels++;
							line = line.Substring(2);
							// Split at the first '=' only, so a value may hold '=' itself.
							string[] values = line.Split(new[] { '=' }, 2);
							if (values.Length == 2) {
								// A label that appears twice keeps its last value.
								_fileMap[values[0].Trim()] = values[1].Trim();
							}
						}
					}

					// go back to the start of the file for reading the data block
					stream.Seek(0, SeekOrigin.Begin);

					int header = 0;

					// follow the header until we reach the end point, so we find our way in the data block
					while (!sr.EndOfStream) {
						// The reader took a byte-order mark off the first read only, so it is
						// trimmed here.
						string line = sr.ReadLine().TrimStart('\uFEFF');
						if (line.StartsWith("##")) {
							header++;
						}

						// Stop once every ## line except the last has been passed, which leaves
						// the reader at the first data line after the XYDATA or PEAK TABLE label.
						// This depends on ##END= being the last ## line.
						if (header == labels - 1) {
							break;
						}
					}

					if (sr.EndOfStream) {
						throw new IOException("The file does not contain a data block.");
					}

					// some sanity checks
					if (!_fileMap.ContainsKey("NPOINTS")) {
						throw new IOException("The file has an unexpected format.");
					}
					if (_fileMap.ContainsKey("XYDATA") || _fileMap.ContainsKey("PEAK TABLE")) {
						// yes
					}
					else {
						throw new IOException("The file has an unexpected format.");
					}

					// check if it is a peak list
					if (_fileMap.ContainsKey("PEAK TABLE")) {
						// A peak table may be empty, so zero points is accepted here, while XYDATA
						// requires at least one point.
						int points = ParsePointCount(0, stream.Length);
						_x = new double[points];
						_y = new double[points];

						int count = 0;
						while (!sr.EndOfStream) {
							string line = sr.ReadLine().Trim();
							if (line == "##END=") {
								break;
							}
							string[] lineSplit = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
							foreach (string sp in lineSplit) {
								// Each entry is an "x,y" pair with no spaces inside it. Entries on
								// a line are separated by spaces.
								int split = sp.IndexOf(',');
								string xString = sp.Substring(0, split);
								string yString = sp.Substring(split + 1);
								if (count >= points) {
									throw new IOException("The file has an unexpected format.  More data points than declared.");
								}
								_x[count] = double.Parse(xString, CultureInfo.InvariantCulture);
								_y[count++] = double.Parse(yString, CultureInfo.InvariantCulture);
							}
						}

						// normalise the y values to max = 100
						double max = double.NegativeInfinity;
						foreach (double y in _y) {
							max = Math.Max(max, y);
						}

						// Scales the largest peak to 100. For example, with a maximum of 250 the
						// ratio is 0.4 and every y is multiplied by it.
						double ratio = 100.0d / max;
						for (int i = 0; i < points; i++) {
							_y[i] *= ratio;
						}
					}
					else {
						// and that it has the required keys
						if (!_fileMap.ContainsKey("FIRSTX") || !_fileMap.ContainsKey("LASTX")) {
							throw new IOException("The file has an unexpected format.");
						}
						if (!_fileMap.ContainsKey("XFACTOR") || !_fileMap.ContainsKey("YFACTOR")) {
							throw new IOException("The file has an unexpected format.");
						}

						if (_fileMap["XYDATA"] == "(X++(Y..Y))") {
							int points = ParsePointCount(1, stream.Length);
							_x = new double[points];
							_y = new double[points];

							_x[0] = double.Parse(_fileMap["FIRSTX"], CultureInfo.InvariantCulture);
							_x[points - 1] = double.Parse(_fileMap["LASTX"], CultureInfo.InvariantCulture);

							// Needs at least two points. With one point this divides by zero.
							double dx = (_x[points - 1] - _x[0]) / (points - 1);
							// The loop stops before the last index so LASTX stays exactly as read
							// rather than picking up rounding from i * dx.
							for (int i = 0; i < points - 1; i++) {
								_x[i] = _x[0] + i * dx;
							}

							int count = 0;
							// read all y values
							while (!sr.EndOfStream) {
								string line = sr.ReadLine().Trim();
								if (line == "##END=") {
									break;
								}

								string[] lineSplit = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
								if (lineSplit.Length < 2) {
									throw new IOException("The file has an unexpected format.  Insufficient data columns.");
								}

								// Column 0 is the line's abscissa and is skipped. X values come
								// only from FIRSTX, LASTX and NPOINTS. For example, 400 to 4000
								// over 1801 points gives dx = 2.
								for (int j = 1; j < lineSplit.Length; j++) {
									double yValue;
									bool success = double.TryParse(lineSplit[j], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out yValue);
									if (success) {
										if (count >= points) {
											throw new IOException("The file has an unexpected format.  More data points than declared.");
										}
										_y[count++] = double.Parse(lineSplit[j], CultureInfo.InvariantCulture);
									}
									else {
										throw new IOException($"A y value an unexpected format ({lineSplit[j]}).");
									}
								}
							}

							double xFactor = 1;
							if (_fileMap.ContainsKey("XFACTOR")) {
								xFactor = double.Parse(_fileMap["XFACTOR"], CultureInfo.InvariantCulture);
							}

							double yFactor = 1;
							if (_fileMap.ContainsKey("YFACTOR")) {
								yFactor = double.Parse(_fileMap["YFACTOR"], CultureInfo.InvariantCulture);
							}

							// The factors are applied after all values are read, so FIRSTX and
							// LASTX are scaled too.
							for (int i = 0; i < points; i++) {
								_x[i] *= xFactor;
								_y[i] *= yFactor;
							}

							// convert Transmission to % T
							if (YUnits == YUnits.Transmission) {
								for (int j = 0; j < points; j++) {
									// The file holds transmittance as a fraction, and the viewer
									// works in percent. WriteFile divides by 100 to undo this.
									_y[j] *= 100;
								}
							}

							// Data running from high x to low x is flipped so callers always get
							// ascending x. Both arrays are reversed together to keep the pairs
							// aligned.
							if (_x[points - 1] < _x[0]) {
								// reverse it 
								Array.Reverse(_x);
								Array.Reverse(_y);
							}
						}
						else {
							throw new IOException(string.Format("The file has an unsupported data format ({0})", _fileMap["XYDATA"]));
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the specified file to the stream in JCAMP format.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="spectrum">The spectrum.</param>
		public static void WriteFile(string fileName, Spectrum spectrum)
		{
			if (spectrum.XUnits == XUnits.Mass) {
				WriteMassSpectrumFile(fileName, spectrum);
				return;
			}

			// if the spectrum is in % T, convert it to T
			if (spectrum.YUnits == YUnits.Transmission) {
				// Divides a new Spectrum built from the argument, so the values held by the caller
				// stay in percent.
				spectrum = new Spectrum(spectrum);
				for (int i = 0; i < spectrum.Y.Length; i++) {
					spectrum.Y[i] = spectrum.Y[i] / 100;
				}
			}

			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
				using (StreamWriter w = new StreamWriter(stream, Encoding.ASCII)) {
					w.NewLine = "\n";

					// write the header
					w.WriteLine("##TITLE={0}", spectrum.Title);
					w.WriteLine("##JCAMP-DX=4.24");
					w.WriteLine("##DATA TYPE=INFRARED SPECTRUM");
					w.WriteLine("##DATE={0:D4}/{1:D2}/{2:D2}", spectrum.Time.Year, spectrum.Time.Month, spectrum.Time.Day);
					w.WriteLine("##TIME={0:D2}:{1:D2}:{2:D2}", spectrum.Time.Hour, spectrum.Time.Minute, spectrum.Time.Second);

					string xunits;
					switch (spectrum.XUnits) {
						case XUnits.Wavenumbers:
							xunits = "1/CM";
							break;
						case XUnits.Nanometres:
							xunits = "NANOMETERS";
							break;
						case XUnits.Microns:
							xunits = "MICROMETERS";
							break;
						default:
							// Units with no JCAMP name here, including arbitrary ones, are written
							// as wavenumbers.
							xunits = "1/CM";
							break;
					}

					string yunits;
					switch (spectrum.YUnits) {
						case YUnits.Absorbance:
							yunits = "ABSORBANCE";
							break;
						case YUnits.Transmission:
							yunits = "TRANSMITTANCE";
							break;
						default:
							yunits = "ARBITRARY UNITS";
							break;
					}

					w.WriteLine("##XUNITS={0}", xunits);
					w.WriteLine("##YUNITS={0}", yunits);
					w.WriteLine("##XFACTOR=1.00000");
					w.WriteLine("##YFACTOR=1");
					// DELTAX is taken from the first two points only, so writing needs at least
					// two points and assumes even spacing.
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##DELTAX={0:F6}", spectrum.X[1] - spectrum.X[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##FIRSTX={0:F6}", spectrum.X[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##LASTX={0:F6}", spectrum.X[spectrum.Points - 1]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##FIRSTY={0:F6}", spectrum.Y[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##LASTY={0:F6}", spectrum.Y[spectrum.Points - 1]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MAXX={0:F6}", spectrum.X[spectrum.Points - 1]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MINX={0:F6}", spectrum.X[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MAXY={0:F6}", spectrum.MaxY));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MINY={0:F6}", spectrum.MinY));
					w.WriteLine("##NPOINTS={0}", spectrum.Points);
					// Only this layout is written, and it is the only XYDATA layout ReadFile
					// accepts.
					w.WriteLine("##XYDATA=(X++(Y..Y))");

					int n = 0;
					// Each line holds the x of its first value followed by up to five y values.
					// The inner break stops mid-line on the last point.
					while (n < spectrum.Points) {
						w.Write(string.Format(CultureInfo.InvariantCulture, "{0:F6}", spectrum.X[n]));
						for (int i = 0; i < 5; i++) {
							w.Write(string.Format(CultureInfo.InvariantCulture, " {0:F6}", spectrum.Y[n++]));
							if (n == spectrum.Points) {
								break;
							}
						}
						w.WriteLine();

					}
					w.WriteLine("##END=");
				}
			}
		}

		/// <summary>
		/// Parses the declared number of points and checks it against the size of the file,
		/// since every point takes at least one character of the data block.
		/// </summary>
		/// <param name="minimum">The smallest number of points the data block can hold.</param>
		/// <param name="fileLength">Length of the file in bytes.</param>
		/// <returns>The number of points.</returns>
		private int ParsePointCount(int minimum, long fileLength)
		{
			int points = int.Parse(_fileMap["NPOINTS"]);
			// Every point takes at least one character of the data block, so a count larger than
			// the file length cannot be right. Rejecting it here keeps a bad header from
			// allocating huge arrays.
			if (points < minimum || points > fileLength) {
				throw new IOException("The file has an unexpected format.  Invalid number of points.");
			}
			return points;
		}

		/// <summary>
		/// Writes a mass spectrum to a file.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="spectrum">The spectrum.</param>
		private static void WriteMassSpectrumFile(string fileName, Spectrum spectrum)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
				using (StreamWriter w = new StreamWriter(stream, Encoding.ASCII)) {
					w.NewLine = "\n";

					// write the header
					w.WriteLine("##TITLE={0}", spectrum.Title.Replace("MASS SPECTRUM", ""));
					w.WriteLine("##JCAMP-DX=4.24");
					w.WriteLine("##DATA TYPE=MASS SPECTRUM");
					w.WriteLine("##XUNITS=M/Z");
					w.WriteLine("##YUNITS=RELATIVE INTENSITY");
					w.WriteLine("##XFACTOR=1");
					w.WriteLine("##YFACTOR=1");
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##FIRSTX={0:G5}", spectrum.X[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##LASTX={0:G5}", spectrum.X[spectrum.Points - 1]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##FIRSTY={0:G5}", spectrum.Y[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MAXX={0:G5}", spectrum.X[spectrum.Points - 1]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MINX={0:G5}", spectrum.X[0]));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MAXY={0:G5}", spectrum.MaxY));
					w.WriteLine(string.Format(CultureInfo.InvariantCulture, "##MINY={0:G5}", spectrum.MinY));
					w.WriteLine("##NPOINTS={0}", spectrum.Points);
					// Matches the PEAK TABLE branch of ReadFile, which splits entries on spaces
					// and each entry on its comma.
					w.WriteLine("##PEAK TABLE=(XY..XY)");

					int n = 0;
					while (n < spectrum.Points) {
						// Up to four "x,y" pairs per line, separated by single spaces. A line that
						// ends early through the break keeps a trailing space.
						for (int i = 0; i < 4; i++) {
							w.Write(string.Format(CultureInfo.InvariantCulture, "{0:G5},{1:G5}", spectrum.X[n], spectrum.Y[n++]));
							if (i < 3) {
								w.Write(" ");
							}
							if (n == spectrum.Points) {
								break;
							}
						}
						w.WriteLine();

					}
					w.WriteLine("##END=");
				}
			}
		}

	}
}
