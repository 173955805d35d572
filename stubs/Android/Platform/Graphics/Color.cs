// Stand-in for Android.Graphics.Color of Mono.Android: an ARGB colour value.
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
	public struct Color : IEquatable<Color>
	{
		readonly int argb;

		public Color(int argb)
		{
			this.argb = argb;
		}

		public Color(byte r, byte g, byte b)
			: this(255 << 24 | r << 16 | g << 8 | b)
		{
		}

		public Color(byte r, byte g, byte b, byte a)
			: this(a << 24 | r << 16 | g << 8 | b)
		{
		}

		public Color(int r, int g, int b)
			: this((byte)r, (byte)g, (byte)b)
		{
		}

		public Color(int r, int g, int b, int a)
			: this((byte)r, (byte)g, (byte)b, (byte)a)
		{
		}

		public byte A => (byte)(argb >> 24);

		public byte R => (byte)(argb >> 16);

		public byte G => (byte)(argb >> 8);

		public byte B => (byte)argb;

		public int ToArgb() => argb;

		public static implicit operator int(Color c) => c.argb;

		public static bool operator ==(Color a, Color b) => a.argb == b.argb;

		public static bool operator !=(Color a, Color b) => a.argb != b.argb;

		public bool Equals(Color other) => argb == other.argb;

		public override bool Equals(object obj) => obj is Color c && c.argb == argb;

		public override int GetHashCode() => argb;

		public override string ToString() => $"Color [A={A}, R={R}, G={G}, B={B}]";

		public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

		public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

		static readonly Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
		{
			["black"] = unchecked((int)0xFF000000),
			["darkgray"] = unchecked((int)0xFF444444),
			["gray"] = unchecked((int)0xFF888888),
			["lightgray"] = unchecked((int)0xFFCCCCCC),
			["white"] = unchecked((int)0xFFFFFFFF),
			["red"] = unchecked((int)0xFFFF0000),
			["green"] = unchecked((int)0xFF00FF00),
			["blue"] = unchecked((int)0xFF0000FF),
			["yellow"] = unchecked((int)0xFFFFFF00),
			["cyan"] = unchecked((int)0xFF00FFFF),
			["magenta"] = unchecked((int)0xFFFF00FF),
		};

		public static Color Transparent => new Color(0);
		public static Color Black => new Color(names["black"]);
		public static Color DarkGray => new Color(names["darkgray"]);
		public static Color Gray => new Color(names["gray"]);
		public static Color LightGray => new Color(names["lightgray"]);
		public static Color White => new Color(names["white"]);
		public static Color Red => new Color(names["red"]);
		public static Color Green => new Color(names["green"]);
		public static Color Blue => new Color(names["blue"]);
		public static Color Yellow => new Color(names["yellow"]);
		public static Color Cyan => new Color(names["cyan"]);
		public static Color Magenta => new Color(names["magenta"]);
	}
}
