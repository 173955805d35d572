// Stand-in for Android.Graphics.PorterDuff, ColorFilter and PorterDuffColorFilter of Mono.Android:
// blend modes and colour filters (SkiaSharp's blend modes and colour filters).
using SkiaSharp;

namespace Android.Graphics
{
	public class PorterDuff : Java.Lang.Object
	{
		/// <summary>A blend mode (a Java enum).</summary>
		public sealed class Mode : Java.Lang.Object
		{
			readonly string name;

			Mode(string name, SKBlendMode blendMode)
			{
				this.name = name;
				BlendMode = blendMode;
			}

			internal SKBlendMode BlendMode { get; }

			/// <summary>
			/// There are only these fourteen modes; Android also has Darken, Lighten, Add and
			/// Overlay.
			/// </summary>
			public static Mode Clear { get; } = new Mode("CLEAR", SKBlendMode.Clear);
			public static Mode Src { get; } = new Mode("SRC", SKBlendMode.Src);
			public static Mode Dst { get; } = new Mode("DST", SKBlendMode.Dst);
			public static Mode SrcOver { get; } = new Mode("SRC_OVER", SKBlendMode.SrcOver);
			public static Mode DstOver { get; } = new Mode("DST_OVER", SKBlendMode.DstOver);
			public static Mode SrcIn { get; } = new Mode("SRC_IN", SKBlendMode.SrcIn);
			public static Mode DstIn { get; } = new Mode("DST_IN", SKBlendMode.DstIn);
			public static Mode SrcOut { get; } = new Mode("SRC_OUT", SKBlendMode.SrcOut);
			public static Mode DstOut { get; } = new Mode("DST_OUT", SKBlendMode.DstOut);
			public static Mode SrcAtop { get; } = new Mode("SRC_ATOP", SKBlendMode.SrcATop);
			public static Mode DstAtop { get; } = new Mode("DST_ATOP", SKBlendMode.DstATop);
			public static Mode Xor { get; } = new Mode("XOR", SKBlendMode.Xor);
			public static Mode Multiply { get; } = new Mode("MULTIPLY", SKBlendMode.Multiply);
			public static Mode Screen { get; } = new Mode("SCREEN", SKBlendMode.Screen);

			public override string ToString() => name;
		}
	}

	public class ColorFilter : Java.Lang.Object
	{
		internal ColorFilter(SKColorFilter native)
		{
			Native = native;
		}

		internal SKColorFilter Native { get; }
	}

	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
			: base(SKColorFilter.CreateBlendMode((SKColor)(uint)color.ToArgb(), mode.BlendMode))
		{
			Color = color;
			Mode = mode;
		}

		internal Color Color { get; }

		internal PorterDuff.Mode Mode { get; }
	}
}
