// Stand-in for Android.Graphics.Canvas and Paint of Mono.Android: drawing into a Bitmap with
// SkiaSharp.
using System;
using SkiaSharp;

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		readonly SKCanvas native;
		readonly Bitmap bitmap;

		public Canvas(Bitmap bitmap)
		{
			if (!bitmap.IsMutable)
				throw new Java.Lang.IllegalStateException("Immutable bitmap passed to Canvas constructor");
			this.bitmap = bitmap;
			native = new SKCanvas(bitmap.Native);
		}

		internal SKCanvas Native => native;

		public int Width => bitmap.Width;

		public int Height => bitmap.Height;

		public void DrawColor(Color color, PorterDuff.Mode mode) => native.DrawColor((SKColor)(uint)color.ToArgb(), mode.BlendMode);

		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
		{
			using (var image = SKImage.FromBitmap(bitmap.Native))
				native.DrawImage(image, left, top, Sampling(paint), paint?.Native);
			native.Flush();
		}

		public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
		{
			native.Save();
			native.Concat(matrix?.Native ?? SKMatrix.Identity);
			using (var image = SKImage.FromBitmap(bitmap.Native))
				native.DrawImage(image, 0, 0, Sampling(paint), paint?.Native);
			native.Restore();
			native.Flush();
		}

		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
			=> DrawBitmap(bitmap, src, new RectF(dst), paint);

		public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
		{
			var s = src == null ? new SKRect(0, 0, bitmap.Width, bitmap.Height) : new SKRect(src.Left, src.Top, src.Right, src.Bottom);
			using (var image = SKImage.FromBitmap(bitmap.Native))
				native.DrawImage(image, s, new SKRect(dst.Left, dst.Top, dst.Right, dst.Bottom), Sampling(paint), paint?.Native);
			native.Flush();
		}

		public int Save() => native.Save();

		public void Restore() => native.Restore();

		public void RestoreToCount(int saveCount) => native.RestoreToCount(saveCount);

		public void Translate(float dx, float dy) => native.Translate(dx, dy);

		public void Scale(float sx, float sy) => native.Scale(sx, sy);

		public void Rotate(float degrees) => native.RotateDegrees(degrees);

		static SKSamplingOptions Sampling(Paint paint)
			=> paint != null && paint.FilterBitmap ? new SKSamplingOptions(SKFilterMode.Linear) : new SKSamplingOptions(SKFilterMode.Nearest);
	}

	/// <summary>How a bitmap is drawn: filtering, alpha and colour filter.</summary>
	public class Paint : Java.Lang.Object
	{
		internal readonly SKPaint Native = new SKPaint { Color = SKColors.Black };
		ColorFilter colorFilter;

		public Paint()
		{
		}

		public Paint(PaintFlags flags)
		{
			Flags = flags;
		}

		/// <summary>
		/// Only AntiAlias and FilterBitmap are kept; Dither and the text flags are dropped, unlike
		/// Android's Paint, whose getFlags returns every flag that was set.
		/// </summary>
		public PaintFlags Flags
		{
			get => (Native.IsAntialias ? PaintFlags.AntiAlias : 0) | (FilterBitmap ? PaintFlags.FilterBitmap : 0);
			set
			{
				Native.IsAntialias = (value & PaintFlags.AntiAlias) != 0;
				FilterBitmap = (value & PaintFlags.FilterBitmap) != 0;
			}
		}

		public bool FilterBitmap { get; set; }

		public Color Color
		{
			get => new Color((int)(uint)Native.Color);
			set => Native.Color = (SKColor)(uint)value.ToArgb();
		}

		public int Alpha
		{
			get => Native.Color.Alpha;
			set => Native.Color = Native.Color.WithAlpha((byte)value);
		}

		public ColorFilter SetColorFilter(ColorFilter filter)
		{
			colorFilter = filter;
			Native.ColorFilter = filter?.Native;
			return filter;
		}

		public ColorFilter ColorFilter => colorFilter;
	}

	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1,
		FilterBitmap = 2,
		Dither = 4,
		UnderlineText = 8,
		StrikeThruText = 16,
		FakeBoldText = 32,
	}
}
