// Part of the Java side of com.telvavo.cameraview (stand-in for the device camera): the EXIF
// block a camera writes into its JPEGs - when and with what it was taken (flash, white balance,
// exposure) and, when the camera view has a location, where.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace JavaSide.Cameraview
{
	internal static class Exif
	{
		internal sealed class Shot
		{
			public int Width, Height;
			public DateTime Time;
			public Flash Flash;
			public WhiteBalance WhiteBalance;
			public Android.Locations.Location Location;
		}

		const short Byte = 1, Ascii = 2, Short = 3, Long = 4, Rational = 5;

		sealed class Entry
		{
			public ushort Tag;
			public short Type;
			public int Count;
			public byte[] Value;
		}

		sealed class Ifd
		{
			public readonly List<Entry> Entries = new List<Entry>();

			public void Add(ushort tag, short type, int count, byte[] value) => Entries.Add(new Entry { Tag = tag, Type = type, Count = count, Value = value });
			public void Text(ushort tag, string s) { var b = Encoding.ASCII.GetBytes(s + "\0"); Add(tag, Ascii, b.Length, b); }
			public void Short16(ushort tag, int v) => Add(tag, Short, 1, BitConverter.GetBytes((ushort)v));
			public void Long32(ushort tag, int v) => Add(tag, Long, 1, BitConverter.GetBytes(v));

			public void Rationals(ushort tag, params (uint num, uint den)[] values)
			{
				var b = values.SelectMany(r => BitConverter.GetBytes(r.num).Concat(BitConverter.GetBytes(r.den))).ToArray();
				Add(tag, Rational, values.Length, b);
			}

			public int Size => 2 + Entries.Count * 12 + 4 + Entries.Sum(e => e.Value.Length > 4 ? e.Value.Length + (e.Value.Length & 1) : 0);

			/// <summary>Writes the IFD at the writer's position (offsets count from the TIFF header at 0).</summary>
			public void Write(BinaryWriter w)
			{
				var sorted = Entries.OrderBy(e => e.Tag).ToList();
				long start = w.BaseStream.Position;
				long data = start + 2 + sorted.Count * 12 + 4;
				w.Write((ushort)sorted.Count);
				foreach (var e in sorted)
				{
					w.Write(e.Tag);
					w.Write(e.Type);
					w.Write(e.Count);
					if (e.Value.Length <= 4)
					{
						w.Write(e.Value);
						w.Write(new byte[4 - e.Value.Length]);
					}
					else
					{
						w.Write((int)data);
						data += e.Value.Length + (e.Value.Length & 1);
					}
				}
				w.Write(0);
				foreach (var e in sorted.Where(e => e.Value.Length > 4))
				{
					w.Write(e.Value);
					if ((e.Value.Length & 1) != 0)
						w.Write((byte)0);
				}
			}
		}

		static (uint, uint)[] Degrees(double value)
		{
			value = Math.Abs(value);
			int d = (int)value;
			double m = (value - d) * 60;
			int mi = (int)m;
			double s = (m - mi) * 60;
			return new[] { ((uint)d, 1u), ((uint)mi, 1u), ((uint)Math.Round(s * 1000), 1000u) };
		}

		/// <summary>The JPEG with an APP1 EXIF segment right after its start-of-image marker.</summary>
		internal static byte[] Insert(byte[] jpeg, Shot shot)
		{
			var ifd0 = new Ifd();
			var exif = new Ifd();
			Ifd gps = null;
			ifd0.Long32(0x0100, shot.Width);
			ifd0.Long32(0x0101, shot.Height);
			// Make and model are fixed texts, the same for every picture in this stub, where a
			// real device writes its own maker and model.
			ifd0.Text(0x010F, "Stand-in");
			ifd0.Text(0x0110, "Stand-in camera");
			ifd0.Short16(0x0112, 1);
			ifd0.Text(0x0132, shot.Time.ToString("yyyy:MM:dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
			ifd0.Long32(0x8769, 0);
			// These three entries, and the one right after the flash entry, take fixed numbers,
			// the same for every shot in this stub, where a real camera records the settings that
			// each shot used.
			exif.Rationals(0x829A, (1, 120));
			exif.Rationals(0x829D, (18, 10));
			exif.Short16(0x8827, 100);
			exif.Short16(0x9209, shot.Flash == Flash.ON || shot.Flash == Flash.TORCH ? 0x09 : shot.Flash == Flash.AUTO ? 0x18 : 0x10);
			exif.Rationals(0x920A, (425, 100));
			exif.Short16(0xA403, shot.WhiteBalance == WhiteBalance.AUTO || shot.WhiteBalance == null ? 0 : 1);
			var loc = shot.Location;
			if (loc != null)
			{
				ifd0.Long32(0x8825, 0);
				gps = new Ifd();
				gps.Add(0x0000, Byte, 4, new byte[] { 2, 2, 0, 0 });
				gps.Text(0x0001, loc.Latitude >= 0 ? "N" : "S");
				gps.Rationals(0x0002, Degrees(loc.Latitude));
				gps.Text(0x0003, loc.Longitude >= 0 ? "E" : "W");
				gps.Rationals(0x0004, Degrees(loc.Longitude));
				var t = loc.Time > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(loc.Time).UtcDateTime : shot.Time.ToUniversalTime();
				gps.Rationals(0x0007, ((uint)t.Hour, 1u), ((uint)t.Minute, 1u), ((uint)t.Second, 1u));
				gps.Text(0x001D, t.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture));
			}
			// Layout: TIFF header (8), IFD0, Exif IFD, GPS IFD.
			int exifOffset = 8 + ifd0.Size;
			int gpsOffset = exifOffset + exif.Size;
			ifd0.Entries.First(e => e.Tag == 0x8769).Value = BitConverter.GetBytes(exifOffset);
			if (gps != null)
				ifd0.Entries.First(e => e.Tag == 0x8825).Value = BitConverter.GetBytes(gpsOffset);
			var tiff = new MemoryStream();
			using (var w = new BinaryWriter(tiff, Encoding.ASCII, true))
			{
				w.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 });
				w.Write(8);
				ifd0.Write(w);
				exif.Write(w);
				gps?.Write(w);
			}
			var body = tiff.ToArray();
			int length = 2 + 6 + body.Length;
			var result = new MemoryStream(jpeg.Length + length + 2);
			result.Write(jpeg, 0, 2);
			result.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length });
			result.Write(Encoding.ASCII.GetBytes("Exif\0\0"));
			result.Write(body);
			result.Write(jpeg, 2, jpeg.Length - 2);
			return result.ToArray();
		}
	}
}
