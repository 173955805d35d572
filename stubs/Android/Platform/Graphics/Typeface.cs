// Stand-in for Android.Graphics.Typeface of Mono.Android: a font (SkiaSharp's SKTypeface), from
// the system or from a font file in the app's Assets folder beside the app.
using System;
using System.IO;
using Android.Content.Res;
using SkiaSharp;

namespace Android.Graphics
{
	public class Typeface : Java.Lang.Object
	{
		Typeface(SKTypeface native, TypefaceStyle style, string asset)
		{
			Native = native ?? SKTypeface.Default;
			Style = style;
			AssetPath = asset;
		}

		internal SKTypeface Native { get; }

		/// <summary>The asset file it was made from; null for system fonts.</summary>
		internal string AssetPath { get; }

		public TypefaceStyle Style { get; }

		public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

		public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

		public static Typeface Default { get; } = new Typeface(SKTypeface.Default, TypefaceStyle.Normal, null);

		public static Typeface DefaultBold { get; } = FromFamily(null, TypefaceStyle.Bold);

		public static Typeface SansSerif { get; } = FromFamily("sans-serif", TypefaceStyle.Normal);

		public static Typeface Serif { get; } = FromFamily("serif", TypefaceStyle.Normal);

		public static Typeface Monospace { get; } = FromFamily("monospace", TypefaceStyle.Normal);

		public static Typeface Create(string familyName, TypefaceStyle style) => FromFamily(familyName, style);

		/// <summary>The same font in another style (an asset font keeps its file; only the style flag changes).</summary>
		public static Typeface Create(Typeface family, TypefaceStyle style)
		{
			family = family ?? Default;
			if (family.Style == style)
				return family;
			if (family.AssetPath != null)
				return new Typeface(family.Native, style, family.AssetPath);
			return FromFamily(family.Native.FamilyName, style);
		}

		/// <summary>The font file at that path in the app's Assets folder. As on Android, a missing
		/// file, or one that is not a font, throws a RuntimeException.</summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			var file = AssetManager.FullPath(path);
			if (!System.IO.File.Exists(file))
				throw new Java.Lang.RuntimeException("Font asset not found " + path);
			var native = SKTypeface.FromFile(file);
			if (native == null)
				throw new Java.Lang.RuntimeException("native typeface cannot be made");
			return new Typeface(native, TypefaceStyle.Normal, path);
		}

		static Typeface FromFamily(string family, TypefaceStyle style)
		{
			var weight = (style & TypefaceStyle.Bold) != 0 ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal;
			var slant = (style & TypefaceStyle.Italic) != 0 ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright;
			return new Typeface(SKTypeface.FromFamilyName(family, weight, SKFontStyleWidth.Normal, slant), style, null);
		}
	}

	[Flags]
	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}
}
