/*
 * Opens a delimited text file of numbers and either reads it into per-trace x/y arrays or writes
 * x/y columns into it. Reading takes two passes over one stream: ScanData counts rows, checks that
 * the fields parse as numbers and works out the column layout, then ReadData rewinds and parses
 * the values into arrays sized from those counts. Fields may be split on commas, semicolons or
 * tabs, and writing uses tabs and invariant-culture numbers, so written files can be read back.
 * Reading needs a constructor that created a reader.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Zennofen.SpectrumViewer.Data
{
	/// <summary>
	/// Owns both the file stream and the reader over it, and Dispose releases them in that order.
	/// </summary>
	public sealed class TextFile : IDisposable
	{
		private FileStream fileStream;
        private StreamReader reader;
		
		public TextFile(string fileName)
		{
			// Opens an existing file only, so a missing file throws from FileStream. ReadWrite
			// access is requested even though this constructor only sets up reading.
			this.fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite);
            this.reader = new StreamReader(this.fileStream);
		}

		public TextFile(string fileName, FileAccess requiredAccess)
		{
			this.fileStream = new FileStream(fileName, FileMode.Open, requiredAccess);
            // A write-only file gets no reader, as a reader needs a readable stream.
            if (this.fileStream.CanRead)
            {
                this.reader = new StreamReader(this.fileStream);
            }
		}

        /// <summary>
        /// With writable true the file is created or truncated and no reader is made, so only
        /// WriteData can be used. With false, an existing file is opened for reading, as in the
        /// first constructor.
        /// </summary>
        public TextFile(string fileName, bool writable)
        {
            if (!writable)
            {
                this.fileStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite);
                this.reader = new StreamReader(this.fileStream);
            }
            else
            {
                this.fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
            }
        }

        /// <summary>
        /// Returns false on a layout it cannot interpret, with pointCount holding one entry per
        /// field of the first line. Each count starts at 1 for that first line, which is never
        /// parsed here. A non-numeric header row therefore passes, and ReadData subtracts it again
        /// when told there is a header.
        /// </summary>
        private bool ScanData(out bool sameXAxis, out int traceCount, out int[] pointCount)
        {
            sameXAxis = true;
            traceCount = 0;
            pointCount = null;
            // Moving the stream position alone does not reset the reader, so its buffer is
            // discarded too, for a second read on the same instance.
            fileStream.Position = 0;
            reader.DiscardBufferedData();

            // Determine the number of rows.
            int rowCount = 0;
            // The first pass only counts lines. A file with fewer than two lines has no row after
            // the first and is rejected.
            while (reader.ReadLine() != null)
            {
                rowCount++;
            }
            if (rowCount < 2)
            {
                return false;
            }

            fileStream.Position = 0;
            reader.DiscardBufferedData();
            char[] separator = ",;\t".ToCharArray();
            string line = reader.ReadLine();
            string[] lineFields = line.Split(separator);
            int fieldCount = lineFields.Length;
            if (fieldCount < 2)
            {
                return false;
            }
            pointCount = new int[fieldCount];
            for (int i = 0; i < fieldCount; i++)
            {
                pointCount[i] = 1;
            }
            double number;

            for (int rowIndex = 1; rowIndex < rowCount; rowIndex++)
            {
                // Empty fields may lead to differing point counts per column.
                line = reader.ReadLine();
                lineFields = line.Split(separator);
                // A row with the full field count may leave fields empty, and these are skipped,
                // so shorter columns get lower counts. A row with a different field count is
                // parsed field by field from the left, and each of its fields must parse as a
                // number.
                if (lineFields.Length == fieldCount)
                {
                    for (int j = 0; j < lineFields.Length; j++)

                    {
                        if (!string.IsNullOrEmpty(lineFields[j]))
                        {
                            if (!double.TryParse(lineFields[j], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
                            {
                                return false;
                            }
                            pointCount[j]++;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < lineFields.Length; i++)
                    {
                        if (!double.TryParse(lineFields[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
                        {
                            return false;
                        }
                        pointCount[i]++;
                    }
                }
            }

            // Column pair heuristic:  paired data if there are an
            // even number of columns and odd-indexed and even-indexed
            // columns have different lengths.

            // Only two columns.  Then we know we have a common x axis for all y data sets.
            if (fieldCount == 2)
            {
                // With two columns, both must have the same count. The first column is x and the
                // second is the single trace.
                if (pointCount[0] != pointCount[1])
                {
                    return false;
                }
                sameXAxis = true;
                traceCount = 1;
            }
            // More than two columns but an odd number.  Then we know we have a common x axis for all
            // y data sets.
            else if (fieldCount % 2 != 0)
            {
                // With an odd column count above two, the first column is the shared x axis, so
                // every column must match its length. For example, five columns of 100 values give
                // four traces.
                for (int i = 1; i < fieldCount; i++)
                {
                    if (pointCount[i] != pointCount[0])
                    {
                        return false;
                    }
                }
                sameXAxis = true;
                traceCount = fieldCount - 1;
            }
            // More than two columns and an even number.  Now there can be either one x axis or
            // several.
            else
            {
                // An even column count is read as one shared x axis only when every column length
                // matches. Otherwise the columns are read as x/y pairs.
                bool isCommonXAxis = true;
                for (int i = 1; i < fieldCount; i++)
                {
                    if (pointCount[i] != pointCount[0])
                    {
                        isCommonXAxis = false;
                        break;
                    }
                }

                // All columns have the same length.  Then the first column is the x axis for all
                // other columns.
                if (isCommonXAxis)
                {
                    sameXAxis = true;
                    traceCount = fieldCount - 1;
                }
                else
                {
                    // For each pair of columns the lengths must be the same.
                    for (int i = 0; i < fieldCount; i += 2)
                    {
                        // Each pair's x and y lengths must match, but pairs may differ from each
                        // other. For example, counts 50,50,30,30 give two traces, each with its
                        // own x axis.
                        if (pointCount[i] != pointCount[i + 1])
                        {
                            return false;
                        }
                    }
                    sameXAxis = false;
                    traceCount = fieldCount / 2;
                }
            }

            return true;
        }

		/// <summary>
		/// Fills data[trace, 0] with x values and data[trace, 1] with y values for each trace. When
		/// hasHeaderRow is true, headings receives the split first line. Throws if the scan rejects
		/// the layout, and parses with double.Parse using the layout ScanData found.
		/// </summary>
		public void ReadData(out double[,][] data, bool hasHeaderRow, out string[] headings)
        {
            data = null;
            headings = null;

            bool sameXAxis;
            int n;
            int[] np;
            bool isValid = ScanData(out sameXAxis, out n, out np);
            if (!isValid)
            {
                throw new ApplicationException("The file has an unexpected format.  It should be multi-column ASCII.");
            }
            int i, j;
            if (hasHeaderRow)
            {
                // ScanData counted the header line as a point in every column, so one is removed
                // from each count.
                for (i = 0; i < np.Length; i++)
                {
                    np[i]--;
                }
            }
            int offset = hasHeaderRow ? 1 : 0;

            fileStream.Position = 0;
            reader.DiscardBufferedData();
			string line;
			char[] separator = ",;\t".ToCharArray();
            string[] fields;
            if (sameXAxis)
            {
                // With a shared x axis, every trace gets arrays sized by the first column's count.
                // The x values are copied into each trace's x array, so the result has the same
                // shape as paired data.
                data = new double[n, 2][];
                for (i = 0; i < n; i++)
                {
                    for (j = 0; j < 2; j++)
                    {
                        data[i, j] = new double[np[0]];
                    }
                }
                int npMin = np[0];
                for (int row = 0; row < npMin + offset; row++)
                {
                    line = reader.ReadLine();
                    if (row == 0 && hasHeaderRow == true)
                    {
                        headings = line.Split(separator);
                    }
                    else
                    {
                        int point = row - offset;
                        fields = line.Split(separator);
                        data[0, 0][point] = double.Parse(fields[0], CultureInfo.InvariantCulture);
                        for (i = 1; i < n; i++)
                        {
                            data[i, 0][point] = data[0, 0][point];
                        }
                        for (i = 0; i < n; i++)
                        {
                            data[i, 1][point] = double.Parse(fields[i + 1], CultureInfo.InvariantCulture);
                        }
                    }
                }
				return;
            }

            // For paired data, trace i reads columns 2i and 2i+1, and its arrays are sized by the
            // count of column 2i.
            data = new double[n, 2][];
            for (i = 0; i < n; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    data[i, j] = new double[np[2 * i]];
                }
            }
            // Rows are read up to the longest column so that every pair gets filled.
            int npMax = np[0];
            foreach(int len in np){
                npMax = Math.Max(npMax, len);
            }

            for (int row = 0; row < npMax + offset; row++)
            {
                line = reader.ReadLine();
                if (row == 0 && hasHeaderRow == true)
                {
                    headings = line.Split(separator);
                }
                else
                {
                    int point = row - offset;
                    fields = line.Split(separator);
                    for (i = 0; i < n; i++)
                    {
                        // Once a pair has all its points, its fields are no longer read. This
                        // skips the empty trailing fields of shorter columns.
                        if (point < np[2 * i])
                        {
                            data[i, 0][point] = double.Parse(fields[2 * i], CultureInfo.InvariantCulture);
                            data[i, 1][point] = double.Parse(fields[2 * i + 1], CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
		}

    
        /// <summary>
        /// Writes one tab-separated x/y line per point, with eight significant digits in invariant
        /// culture. Both arrays are first checked to be non-null, non-empty and of equal length.
        /// </summary>
        public void WriteData(double[] x, double[] y)
        {
            if (x == null)
            {
                throw new System.ArgumentNullException("The x array cannot be null.");
            }
            if (y == null)
            {
                throw new System.ArgumentNullException("The y array cannot be null.");
            }
            if (x.Length == 0)
            {
                throw new System.ArgumentException("The x array cannot be empty.");
            }
            if (y.Length == 0)
            {
                throw new System.ArgumentException("The y array cannot be empty.");
            }
            if (x.Length != y.Length)
            {
                throw new System.ArgumentException("The x and y arrays must have the same length.");
            }
            // Disposing the writer at the end of this block also closes the underlying file
            // stream.
            using (StreamWriter writer = new StreamWriter(this.fileStream, Encoding.ASCII))
            {
                for (int i = 0; i < x.Length; i++)
                {
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:G8}\t{1:G8}", x[i], y[i]));
                }
            }
        }

        /// <summary>
        /// Writes an optional tab-joined heading line, then one line per x value: that x followed
        /// by the value at the same index from each y array. Each y array must hold at least
        /// x.Length values, and an empty y gives an x-only column.
        /// </summary>
        public void WriteData(double[] x, double[][] y, string[] headings)
        {
            if (x == null)
            {
                throw new System.ArgumentNullException("The x array cannot be null.");
            }
            if (y == null)
            {
                throw new System.ArgumentNullException("The y array cannot be null.");
            }
            int n = y.Length;
            int count = x.Length;
            
            using (StreamWriter writer = new StreamWriter(this.fileStream, Encoding.ASCII))
            {
                if (headings != null)
                {
                    writer.WriteLine(string.Join("\t", headings));
                }

                for (int i = 0; i < count; i++)
                {
                    writer.Write(string.Format(CultureInfo.InvariantCulture, "{0:G8}", x[i]));
                    for (int j = 0; j < n; j++)
                    {
                        writer.Write(string.Format(CultureInfo.InvariantCulture, "\t{0:G8}", y[j][i]));
                    }
                    writer.WriteLine();
                }
            }
        }


        #region IDisposable Members

        /// <summary>
        /// The reader is null for streams opened without one, hence its check. Disposing the stream
        /// after the reader is allowed even when the reader has already closed it.
        /// </summary>
        public void Dispose()
        {
            if (this.reader != null)
            {
                this.reader.Dispose();
            }
            if (this.fileStream != null)
            {
                this.fileStream.Dispose();
            }
        }

        #endregion
    }

}
