/*
 * Parses a tab-separated text export into a list of Spectrum objects. The constructor reads every
 * line into memory, and ReadData walks them once. A "start time" header begins a new spectrum,
 * each numeric line adds a mass/current pair, and a line with fewer than two tab fields closes the
 * current spectrum. Header keys are matched case-insensitively, and any other non-numeric key
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Zennofen.SpectrumViewer.Data
{
    public sealed class AscFile
    {
        readonly string[] lines;
        string error;

        public AscFile(string fileName)
        {
            // The whole file is read here, so file-system exceptions surface from the constructor,
            // not from ReadData.
            lines = System.IO.File.ReadAllLines(fileName);
        }

        public string Error { get { return error; } }

        public List<Spectrum> ReadData()
        {
            var task = string.Empty;
            var time = string.Empty;
            var dt = DateTime.Now;
            List<Spectrum> spectra = new List<Spectrum>();
            List<double> masses = null, currents = null;

            error = null;

            for(int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                string[] fields = line.Split('\t');

                // A blank line splits into a single field, so it ends the current spectrum.
                // Spectra are flushed only at such lines or at the end of the file.
                if(fields.Length < 2)
                {
                    if(masses != null)
                    {
                        Spectrum spectrum = new Spectrum(masses.ToArray(), currents.ToArray());
                        spectrum.Title = time;
                        spectrum.Time = dt;
                        spectra.Add(spectrum);
                        masses = null;
                        currents = null;
                    }
                    continue;
                }

                // A line such as "\tx" has an empty key and is skipped without throwing.
                if(string.IsNullOrEmpty(fields[0])) continue;

                switch(fields[0].ToLower())
                {
                    case "sourcefile":
                        break;
                    case "exporttime":
                        break;
                    case "first mass":
                        break;
                    case "scan width":
                        break;
                    case "task name":
                        // The task name becomes the title prefix only if it comes before its
                        // "start time" line; otherwise the prefix is empty or left over from an
                        // earlier task.
                        task = fields[1];
                        break;
                    case "start time":
                        var tval = fields[1];
                        // On a failed parse, TryParse sets dt to DateTime.MinValue, and the raw
                        // text stays in the title.
                        if(DateTime.TryParse(tval, out dt))
                        {
                            tval = dt.ToString("yyyyMMdd-HHmmss");
                        }
                        time = string.Format("{0}_{1}", task, tval);
                        // Replacing the lists here drops any unflushed pairs from a previous block
                        // that had no blank line before this header.
                        masses = new List<double>();
                        currents = new List<double>();
                        // Together with the loop increment, this skips the two lines after the
                        // header, so parsing resumes at i + 3.
                        i += 2;
                        break;
                    default:
                        double value;
                        // With invariant culture and AllowThousands, a value such as "1,234.5"
                        // reads as 1234.5 regardless of the user's locale.
                        if (double.TryParse(fields[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
                        {
                            double current;
                            if (!double.TryParse(fields[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out current))
                                throw new Exception(string.Format("Could not read current at line {0}", i + 1));
                            // Line numbers in these messages are one-based. Because this check
                            // follows the current parse, a bad current is reported before a
                            // missing header.
                            if (masses == null) throw new Exception(string.Format("Start time not established before data at line {0}", i + 1));
                            masses.Add(value);
                            currents.Add(current);
                        }
                        else
                            throw new Exception(string.Format("Could not read mass at line {0}", i+1));
                        break;
                }
            }

            // Flushes the last spectrum when the file does not end with a blank line.
            if(masses != null)
            {
                Spectrum spectrum = new Spectrum(masses.ToArray(), currents.ToArray());
                spectrum.Title = time;
                spectrum.Time = dt;
                spectra.Add(spectrum);
            }

            return spectra;
        }
    }
}
