/*
 * Holds a colour as four bytes and converts it among hex text, Android colour ints,
 * Android.Graphics.Color and ColorDrawable. An instance never changes; WithAlpha returns a new
 * one.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;

namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// An immutable ARGB colour.
	/// </summary>
	public sealed class Colour
	{
		public Colour(byte red, byte green, byte blue, byte alpha = 255)
		{
			R = red;
			G = green;
			B = blue;
			A = alpha;
		}

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		public static Colour White { get; } = new Colour(255, 255, 255);
		public static Colour Black { get; } = new Colour(0, 0, 0);
		public static Colour Red { get; } = new Colour(255, 0, 0);
		public static Colour Transparent { get; } = new Colour(0, 0, 0, 0);

		/// <summary>
		/// Parses "#rrggbb" or "#aarrggbb" (the '#' is optional).
		/// </summary>
		public static Colour FromString(string hex)
		{
			if (hex == null)
			{
				throw new ArgumentNullException(nameof(hex));
			}
			var digits = hex.StartsWith("#", StringComparison.Ordinal) ? hex.Substring(1) : hex;
			// For "#80FF0000" the digits parse to 0x80FF0000, which gives alpha 128, red 255,
			// green 0 and blue 0; six digits leave the top byte 0, so alpha is set to 255.
			if ((digits.Length != 6 && digits.Length != 8) || !uint.TryParse(digits, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var value))
			{
				throw new FormatException($"'{hex}' is not a colour of the form #rrggbb.");
			}
			var alpha = digits.Length == 8 ? (byte)(value >> 24) : (byte)255;
			return new Colour((byte)(value >> 16), (byte)(value >> 8), (byte)value, alpha);
		}

		/// <summary>
		/// A copy with the alpha set from 0 (transparent) to 1 (opaque).
		/// </summary>
		public Colour WithAlpha(double alpha)
		{
			// Out-of-range input is clamped first; 0.5 gives 127.5, which Math.Round takes to the
			// even 128.
			var a = (byte)Math.Round(Math.Clamp(alpha, 0, 1) * 255);
			return new Colour(R, G, B, a);
		}

		/// <summary>
		/// The colour as an Android colour int (ARGB).
		/// </summary>
		public int ToArgb()
		{
			// An alpha of 128 or more sets the sign bit, so opaque colours give negative ints,
			// e.g. opaque white is -1.
			return (A << 24) | (R << 16) | (G << 8) | B;
		}

		public static implicit operator Android.Graphics.Color(Colour colour)
		{
			// A null colour converts to transparent instead of throwing.
			return colour == null ? Android.Graphics.Color.Transparent : new Android.Graphics.Color(colour.R, colour.G, colour.B, colour.A);
		}

		public static explicit operator ColorDrawable(Colour colour)
		{
			return colour == null ? null : new ColorDrawable(colour);
		}

		public static explicit operator Colour(ColorDrawable drawable)
		{
			if (drawable == null)
			{
				return null;
			}
			var color = drawable.Color;
			return new Colour(color.R, color.G, color.B, color.A);
		}
	}
}
