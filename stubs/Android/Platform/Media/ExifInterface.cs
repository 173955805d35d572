// Stand-in for Android.Media.ExifInterface of Mono.Android: reads the EXIF tags the app asks for
// (image, camera and GPS tags) from a JPEG file, and its pixel size from the JPEG frame header.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Android.Media
{
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagDatetime = "DateTime";
		public const string TagMake = "Make";
		public const string TagModel = "Model";
		public const string TagOrientation = "Orientation";
		public const string TagImageWidth = "ImageWidth";
		public const string TagImageLength = "ImageLength";
		public const string TagFlash = "Flash";
		public const string TagFocalLength = "FocalLength";
		public const string TagExposureTime = "ExposureTime";
		public const string TagFNumber = "FNumber";
		public const string TagIsoSpeedRatings = "ISOSpeedRatings";
		public const string TagWhiteBalance = "WhiteBalance";
		public const string TagGpsLatitude = "GPSLatitude";
		public const string TagGpsLatitudeRef = "GPSLatitudeRef";
		public const string TagGpsLongitude = "GPSLongitude";
		public const string TagGpsLongitudeRef = "GPSLongitudeRef";
		public const string TagGpsAltitude = "GPSAltitude";
		public const string TagGpsTimestamp = "GPSTimeStamp";
		public const string TagGpsDatestamp = "GPSDateStamp";

		// Tag numbers by IFD: 0 = image (IFD0), 1 = Exif sub-IFD, 2 = GPS sub-IFD.
		static readonly Dictionary<(int Ifd, int Tag), string> names = new Dictionary<(int, int), string>
		{
			// Only the tags listed here are kept, so asking for any other standard tag name gives
			// null or the default here, whereas Android reads all standard tags.
			[(0, 0x0100)] = TagImageWidth,
			[(0, 0x0101)] = TagImageLength,
			[(0, 0x010F)] = TagMake,
			[(0, 0x0110)] = TagModel,
			[(0, 0x0112)] = TagOrientation,
			[(0, 0x0132)] = TagDatetime,
			[(1, 0x829A)] = TagExposureTime,
			[(1, 0x829D)] = TagFNumber,
			[(1, 0x8827)] = TagIsoSpeedRatings,
			[(1, 0x9209)] = TagFlash,
			[(1, 0x920A)] = TagFocalLength,
			[(1, 0xA403)] = TagWhiteBalance,
			[(2, 0x0001)] = TagGpsLatitudeRef,
			[(2, 0x0002)] = TagGpsLatitude,
			[(2, 0x0003)] = TagGpsLongitudeRef,
			[(2, 0x0004)] = TagGpsLongitude,
			[(2, 0x0006)] = TagGpsAltitude,
			[(2, 0x0007)] = TagGpsTimestamp,
			[(2, 0x001D)] = TagGpsDatestamp,
		};

		// Tags Android gives as a decimal number rather than as "numerator/denominator".
		static readonly HashSet<string> asDouble = new HashSet<string> { TagExposureTime, TagFNumber };

		readonly Dictionary<string, object[]> values = new Dictionary<string, object[]>();

		/// <summary>Reads the file; a file that is not a JPEG or has no EXIF simply has no tags.</summary>
		public ExifInterface(string filename)
		{
			if (filename == null)
				throw new ArgumentNullException(nameof(filename));
			byte[] data;
			try
			{
				// A missing or unreadable file raises Java.IO.IOException, but only JPEG data is
				// parsed, so any other file yields no tags; Android's ExifInterface also reads
				// other formats, such as raw camera files (DNG).
				data = File.ReadAllBytes(filename);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				throw new Java.IO.IOException(e.Message);
			}
			ReadJpeg(data);
		}

		public string GetAttribute(string tag)
		{
			if (!values.TryGetValue(tag, out var v) || v.Length == 0)
				return null;
			if (v[0] is string s)
				return s;
			if (tag == TagGpsTimestamp && v.Length == 3)
				return string.Join(":", v.Select(x => ((int)ToDouble(x)).ToString("00", CultureInfo.InvariantCulture)));
			if (asDouble.Contains(tag))
				return JavaDouble(ToDouble(v[0]));
			return string.Join(",", v.Select(x => x is (long n, long d) ? n + "/" + d : Convert.ToString(x, CultureInfo.InvariantCulture)));
		}

		public int GetAttributeInt(string tag, int defaultValue)
		{
			if (!values.TryGetValue(tag, out var v) || v.Length == 0)
				return defaultValue;
			if (v[0] is long l)
				return (int)l;
			return v[0] is string s && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}

		static double ToDouble(object x) => x is (long n, long d) ? (d == 0 ? 0 : (double)n / d) : Convert.ToDouble(x, CultureInfo.InvariantCulture);

		static string JavaDouble(double d)
		{
			var s = d.ToString("R", CultureInfo.InvariantCulture);
			// Whole numbers get ".0", as Java's Double.toString gives them, but unlike Java, which
			// writes values below 0.001 as 1.25E-4, such values stay plain here (0.000125), and
			// any exponent takes .NET's form (1E-05, not 1.0E-5).
			return s.Contains('.') || s.Contains('E') ? s : s + ".0";
		}

		void ReadJpeg(byte[] b)
		{
			if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8)
				return;
			int p = 2;
			while (p + 4 <= b.Length && b[p] == 0xFF)
			{
				int marker = b[p + 1];
				if (marker == 0xD9 || marker == 0xDA)
					break;
				int length = (b[p + 2] << 8) | b[p + 3];
				int body = p + 4;
				if (length < 2 || body + length - 2 > b.Length)
					break;
				if (marker == 0xE1 && length >= 8 && b[body] == 'E' && b[body + 1] == 'x' && b[body + 2] == 'i' && b[body + 3] == 'f')
					ReadTiff(new ArraySegment<byte>(b, body + 6, length - 8));
				// Start of frame (not DHT 0xC4, JPG 0xC8, DAC 0xCC): the image's height and width.
				else if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC && length >= 7)
				{
					values[TagImageLength] = new object[] { (long)((b[body + 1] << 8) | b[body + 2]) };
					values[TagImageWidth] = new object[] { (long)((b[body + 3] << 8) | b[body + 4]) };
				}
				p = body + length - 2;
			}
		}

		void ReadTiff(ArraySegment<byte> t)
		{
			if (t.Count < 8)
				return;
			bool little = t[0] == 'I';
			long U(int at, int size)
			{
				long v = 0;
				for (int i = 0; i < size; i++)
					v |= (long)t[at + i] << (8 * (little ? i : size - 1 - i));
				return v;
			}
			var ifds = new Queue<(int Ifd, long Offset)>();
			ifds.Enqueue((0, U(4, 4)));
			var seen = new HashSet<long>();
			while (ifds.Count > 0)
			{
				var (ifd, offset) = ifds.Dequeue();
				if (offset <= 0 || offset + 2 > t.Count || !seen.Add(offset))
					continue;
				int count = (int)U((int)offset, 2);
				for (int e = 0; e < count; e++)
				{
					int at = (int)offset + 2 + e * 12;
					if (at + 12 > t.Count)
						return;
					int tag = (int)U(at, 2), type = (int)U(at + 2, 2);
					long n = U(at + 4, 4);
					if (ifd == 0 && (tag == 0x8769 || tag == 0x8825))
					{
						ifds.Enqueue((tag == 0x8769 ? 1 : 2, U(at + 8, 4)));
						continue;
					}
					if (!names.TryGetValue((ifd, tag), out var name))
						continue;
					int size = type switch { 3 => 2, 4 => 4, 9 => 4, 5 => 8, 10 => 8, _ => 1 };
					long start = size * n <= 4 ? at + 8 : U(at + 8, 4);
					if (n > 1024 || start + size * n > t.Count)
						continue;
					int s = (int)start;
					object[] v;
					if (type == 2)
						v = new object[] { System.Text.Encoding.ASCII.GetString(t.Array, t.Offset + s, (int)n).TrimEnd('\0') };
					else
					{
						v = new object[n];
						for (int i = 0; i < n; i++)
						{
							int a = s + i * size;
							v[i] = type switch
							{
								5 => (U(a, 4), U(a + 4, 4)),
								10 => ((long)(int)U(a, 4), (long)(int)U(a + 4, 4)),
								9 => (long)(int)U(a, 4),
								_ => U(a, size),
							};
						}
					}
					values[name] = v;
				}
			}
		}
	}
}
