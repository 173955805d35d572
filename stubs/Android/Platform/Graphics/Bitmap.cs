// Stand-in for Android.Graphics.Bitmap of Mono.Android: an image in memory, held by a SkiaSharp
// SKBitmap; it scales, crops through a matrix, and compresses to PNG/JPEG/WebP.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
	public sealed class Bitmap : Java.Lang.Object
	{
		SKBitmap native;
		readonly Config config;

		internal Bitmap(SKBitmap native, Config config, bool mutable)
		{
			this.native = native;
			this.config = config;
			IsMutable = mutable;
		}

		/// <summary>The pixels; throws once the bitmap is recycled, as drawing a recycled bitmap does.</summary>
		internal SKBitmap Native => native ?? throw new Java.Lang.IllegalStateException("Can't use a recycled bitmap");

		/// <summary>
		/// Width and Height throw once the bitmap is recycled, because Native throws; Android still
		/// returns the sizes of a recycled bitmap and only logs a warning.
		/// </summary>
		public int Width => Native.Width;

		public int Height => Native.Height;

		public bool IsMutable { get; }

		public bool IsRecycled => native == null;

		/// <summary>
		/// The answer here comes from the config alone, so any config but Rgb565 reports alpha;
		/// Android's answer also depends on the pixels, so an opaque ARGB_8888 bitmap, such as one
		/// decoded from a JPEG, reports false.
		/// </summary>
		public bool HasAlpha => config != Config.Rgb565;

		public int RowBytes => Native.RowBytes;

		public int ByteCount => Native.ByteCount;

		public Config GetConfig() => config;

		public void Recycle()
		{
			native?.Dispose();
			native = null;
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (!IsMutable)
				throw new Java.Lang.IllegalStateException("Can't call setPixel() on an immutable bitmap");
			CheckXY(x, y);
			Native.SetPixel(x, y, (SKColor)(uint)color.ToArgb());
		}

		void CheckXY(int x, int y)
		{
			if (x < 0 || x >= Width)
				throw new Java.Lang.IllegalArgumentException("x must be < bitmap.width()");
			if (y < 0 || y >= Height)
				throw new Java.Lang.IllegalArgumentException("y must be < bitmap.height()");
		}

		/// <summary>Fills every pixel with the colour (ARGB).</summary>
		public void EraseColor(int c)
		{
			if (!IsMutable)
				throw new Java.Lang.IllegalStateException("cannot erase immutable bitmaps");
			Native.Erase((SKColor)(uint)c);
		}

		public Bitmap Copy(Config config, bool isMutable)
		{
			var copy = new SKBitmap(new SKImageInfo(Width, Height, config.ColorType, SKAlphaType.Premul));
			using (var canvas = new SKCanvas(copy))
				canvas.DrawBitmap(Native, 0, 0);
			return new Bitmap(copy, config, isMutable);
		}

		/// <summary>Writes the image in the format at the quality (0-100, ignored by PNG) to the stream.</summary>
		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			if (stream == null)
				throw new Java.Lang.NullPointerException("stream");
			if (quality < 0 || quality > 100)
				throw new Java.Lang.IllegalArgumentException("quality must be 0..100");
			using (var image = SKImage.FromBitmap(Native))
			using (var data = image.Encode(format.Format, quality))
			{
				if (data == null)
					return false;
				data.SaveTo(stream);
				return true;
			}
		}

		public static Bitmap CreateBitmap(int width, int height, Config config)
		{
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
			var bmp = new SKBitmap(new SKImageInfo(width, height, config.ColorType, SKAlphaType.Premul));
			bmp.Erase(SKColors.Transparent);
			return new Bitmap(bmp, config, true);
		}

		public static Bitmap CreateBitmap(Bitmap src) => CreateBitmap(src, 0, 0, src.Width, src.Height);

		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => CreateBitmap(source, x, y, width, height, null, false);

		/// <summary>The part [x, y, width, height] of the source, transformed by the matrix (the result
		/// is sized to the transformed part's bounds).</summary>
		public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			if (x < 0 || y < 0)
				throw new Java.Lang.IllegalArgumentException("x and y must be >= 0");
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
			if (x + width > source.Width)
				throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
			if (y + height > source.Height)
				throw new Java.Lang.IllegalArgumentException("y + height must be <= bitmap.height()");
			var matrix = m?.Native ?? SKMatrix.Identity;
			var bounds = matrix.MapRect(new SKRect(0, 0, width, height));
			int w = Math.Max(1, (int)Math.Round(bounds.Width)), h = Math.Max(1, (int)Math.Round(bounds.Height));
			var config = source.GetConfig() == Config.Alpha8 ? Config.Alpha8 : Config.Argb8888;
			var result = new SKBitmap(new SKImageInfo(w, h, config.ColorType, SKAlphaType.Premul));
			result.Erase(SKColors.Transparent);
			using (var canvas = new SKCanvas(result))
			using (var image = SKImage.FromBitmap(source.Native))
			{
				canvas.Translate(-bounds.Left, -bounds.Top);
				canvas.Concat(matrix);
				var sampling = filter ? new SKSamplingOptions(SKFilterMode.Linear) : new SKSamplingOptions(SKFilterMode.Nearest);
				canvas.DrawImage(image, new SKRect(x, y, x + width, y + height), new SKRect(0, 0, width, height), sampling);
			}
			// The result is always a new bitmap and is mutable whenever the source is; Android
			// returns an immutable bitmap and may return the immutable source itself when the
			// whole of it is asked for with no transform.
			return new Bitmap(result, config, source.IsMutable);
		}

		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			if (dstWidth <= 0 || dstHeight <= 0)
				throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
			var m = new Matrix();
			m.SetScale(dstWidth / (float)src.Width, dstHeight / (float)src.Height);
			return CreateBitmap(src, 0, 0, src.Width, src.Height, m, filter);
		}

		/// <summary>Pixel format (a Java enum).</summary>
		public sealed class Config : Java.Lang.Object
		{
			readonly string name;

			Config(string name, SKColorType colorType)
			{
				this.name = name;
				ColorType = colorType;
			}

			internal SKColorType ColorType { get; }

			public static Config Alpha8 { get; } = new Config("ALPHA_8", SKColorType.Alpha8);
			public static Config Rgb565 { get; } = new Config("RGB_565", SKColorType.Rgb565);
			public static Config Argb4444 { get; } = new Config("ARGB_4444", SKColorType.Argb4444);
			public static Config Argb8888 { get; } = new Config("ARGB_8888", SKColorType.Bgra8888);

			public override string ToString() => name;
		}

		/// <summary>Encoding of Compress (a Java enum).</summary>
		public sealed class CompressFormat : Java.Lang.Object
		{
			readonly string name;

			CompressFormat(string name, SKEncodedImageFormat format)
			{
				this.name = name;
				Format = format;
			}

			internal SKEncodedImageFormat Format { get; }

			public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG", SKEncodedImageFormat.Jpeg);
			public static CompressFormat Png { get; } = new CompressFormat("PNG", SKEncodedImageFormat.Png);
			public static CompressFormat Webp { get; } = new CompressFormat("WEBP", SKEncodedImageFormat.Webp);

			public override string ToString() => name;
		}
	}
}
