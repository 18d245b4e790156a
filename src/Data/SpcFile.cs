using System;
using System.IO;
using System.Text;

namespace Zennofen.SpectrumViewer.Data
{
	/// <summary>
	/// Class that reads/writes the SPC spectrum file format (new format, least significant byte
	/// first). Of a file with several subfiles, the first is read.
	/// </summary>
	public class SpcFile
	{
		private const byte Version = 0x4B;
		private const byte FloatExponent = 0x80;
		private const byte ShortYFlag = 0x01;
		private const byte MultipleFlag = 0x04;
		private const byte XyxyFlag = 0x40;
		private const byte XArrayFlag = 0x80;

		private double[] _x;
		private double[] _y;
		private byte _xType;
		private byte _yType;
		private uint _date;
		private string _memo;

		/// <summary>
		/// Gets the x units; a Raman shift reads as wavenumbers.
		/// </summary>
		public XUnits XUnits
		{
			get
			{
				switch (_xType) {
					case 1:
					case 13:
						return XUnits.Wavenumbers;
					case 2:
						return XUnits.Microns;
					case 3:
						return XUnits.Nanometres;
					case 9:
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
				switch (_yType) {
					case 2:
						return YUnits.Absorbance;
					case 128:
						return YUnits.Transmission;
					default:
						return YUnits.Arbitrary;
				}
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
				return _memo;
			}
		}

		/// <summary>
		/// Gets the timestamp; a file without a valid date is stamped with the time it is read.
		/// </summary>
		public DateTime Time
		{
			get
			{
				try {
					return new DateTime((int)(_date >> 20), (int)(_date >> 16) & 0x0F, (int)(_date >> 11) & 0x1F,
						(int)(_date >> 6) & 0x1F, (int)_date & 0x3F, 0);
				} catch (ArgumentOutOfRangeException) {
					return DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Loads an SPC file from disk.
		/// </summary>
		/// <param name="fileName">Name of the file to load</param>
		public void ReadFile(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
				using (BinaryReader reader = new BinaryReader(stream)) {
					byte flags = reader.ReadByte();
					if (reader.ReadByte() != Version) {
						throw new IOException("unsupported SPC version");
					}
					if ((flags & XyxyFlag) != 0) {
						throw new IOException("unsupported SPC layout (X and Y per subfile)");
					}
					reader.ReadByte();
					byte exponent = reader.ReadByte();
					int points = reader.ReadInt32();
					double first = reader.ReadDouble();
					double last = reader.ReadDouble();
					reader.ReadInt32();
					_xType = reader.ReadByte();
					_yType = reader.ReadByte();
					reader.ReadBytes(2);
					_date = reader.ReadUInt32();
					if (points < 1 || points > stream.Length) {
						throw new IOException("The file has an unexpected format.  Invalid number of points.");
					}

					stream.Seek(88, SeekOrigin.Begin);
					_memo = Encoding.ASCII.GetString(reader.ReadBytes(130)).Split('\0')[0];

					stream.Seek(512, SeekOrigin.Begin);
					_x = new double[points];
					for (int i = 0; i < points; i++) {
						if ((flags & XArrayFlag) != 0) {
							_x[i] = reader.ReadSingle();
						} else {
							_x[i] = points == 1 ? first : first + i * (last - first) / (points - 1);
						}
					}

					// The subheader's own exponent counts where the file holds several subfiles.
					byte[] subheader = reader.ReadBytes(32);
					if ((flags & MultipleFlag) != 0) {
						exponent = subheader[1];
					}
					_y = new double[points];
					for (int i = 0; i < points; i++) {
						if (exponent == FloatExponent) {
							_y[i] = reader.ReadSingle();
						} else if ((flags & ShortYFlag) != 0) {
							_y[i] = reader.ReadInt16() * Math.Pow(2, (sbyte)exponent) / 65536.0;
						} else {
							_y[i] = reader.ReadInt32() * Math.Pow(2, (sbyte)exponent) / 4294967296.0;
						}
					}

					// As in JcampFile, data running from high x to low x is flipped to ascending x.
					if (_x[points - 1] < _x[0]) {
						Array.Reverse(_x);
						Array.Reverse(_y);
					}
				}
			}
		}

		/// <summary>
		/// Writes the spectrum to the file in SPC format, with float y values on evenly spaced x
		/// values from the first to the last, as JcampFile.WriteFile assumes too.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="spectrum">The spectrum.</param>
		public static void WriteFile(string fileName, Spectrum spectrum)
		{
			byte[] header = new byte[512];
			header[1] = Version;
			header[3] = FloatExponent;
			BitConverter.GetBytes(spectrum.Points).CopyTo(header, 4);
			BitConverter.GetBytes(spectrum.X[0]).CopyTo(header, 8);
			BitConverter.GetBytes(spectrum.X[spectrum.Points - 1]).CopyTo(header, 16);
			BitConverter.GetBytes(1).CopyTo(header, 24);
			header[28] = (byte)(spectrum.XUnits == XUnits.Wavenumbers ? 1 : spectrum.XUnits == XUnits.Microns ? 2
				: spectrum.XUnits == XUnits.Nanometres ? 3 : spectrum.XUnits == XUnits.Mass ? 9 : 0);
			header[29] = (byte)(spectrum.YUnits == YUnits.Absorbance ? 2 : spectrum.YUnits == YUnits.Transmission ? 128 : 0);
			DateTime time = spectrum.Time;
			uint date = (uint)(time.Year << 20 | time.Month << 16 | time.Day << 11 | time.Hour << 6 | time.Minute);
			BitConverter.GetBytes(date).CopyTo(header, 32);
			byte[] memo = Encoding.ASCII.GetBytes(spectrum.Title);
			Array.Copy(memo, 0, header, 88, Math.Min(memo.Length, 129));

			byte[] subheader = new byte[32];
			subheader[1] = FloatExponent;

			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
				using (BinaryWriter w = new BinaryWriter(stream)) {
					w.Write(header);
					w.Write(subheader);
					foreach (double y in spectrum.Y) {
						w.Write((float)y);
					}
				}
			}
		}
	}
}
