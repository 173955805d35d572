// Stand-in for Android.Graphics.BitmapFactory of Mono.Android: decodes PNG/JPEG/WebP bytes, files,
// streams and the app's drawables (Resources/<type>/<name>.png beside the app) with SkiaSharp.
using System;
using System.IO;
using Android.Content.Res;
using SkiaSharp;

namespace Android.Graphics
{
	public class BitmapFactory : Java.Lang.Object
	{
		public class Options : Java.Lang.Object
		{
			/// <summary>Decode only the size into OutWidth/OutHeight; no bitmap is returned.</summary>
			public bool InJustDecodeBounds { get; set; }

			/// <summary>Each side is divided by this (values below 1 count as 1).</summary>
			public int InSampleSize { get; set; }

			public Bitmap.Config InPreferredConfig { get; set; } = Bitmap.Config.Argb8888;

			public bool InMutable { get; set; }

			public int OutWidth { get; set; }

			public int OutHeight { get; set; }

			public string OutMimeType { get; set; }
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
		{
			if ((offset | length) < 0 || data.Length < offset + length)
				throw new IndexOutOfRangeException();
			using (var stream = new MemoryStream(data, offset, length, false))
				return Decode(stream, opts);
		}

		public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

		/// <summary>Null when the file is missing or not an image, as on Android.</summary>
		public static Bitmap DecodeFile(string pathName, Options opts)
		{
			if (pathName == null || !System.IO.File.Exists(pathName))
				return null;
			using (var stream = System.IO.File.OpenRead(pathName))
				return Decode(stream, opts);
		}

		public static Bitmap DecodeStream(Stream @is) => DecodeStream(@is, null, null);

		public static Bitmap DecodeStream(Stream @is, Rect outPadding, Options opts) => @is == null ? null : Decode(@is, opts);

		public static Bitmap DecodeResource(Resources res, int id) => DecodeResource(res, id, null);

		/// <summary>The app's drawable (or mipmap) of that id, from its file beside the app.</summary>
		public static Bitmap DecodeResource(Resources res, int id, Options opts)
		{
			var path = Resources.FilePath(id);
			using (var stream = System.IO.File.OpenRead(path))
				return Decode(stream, opts);
		}

		static Bitmap Decode(Stream stream, Options opts)
		{
			var data = SKData.Create(stream);
			if (data == null)
				return null;
			using (data)
			using (var codec = SKCodec.Create(data))
			{
				if (codec == null)
				{
					if (opts != null)
					{
						opts.OutWidth = -1;
						opts.OutHeight = -1;
						opts.OutMimeType = null;
					}
					return null;
				}
				int sample = Math.Max(1, opts?.InSampleSize ?? 1);
				int w = Math.Max(1, codec.Info.Width / sample), h = Math.Max(1, codec.Info.Height / sample);
				if (opts != null)
				{
					opts.OutWidth = w;
					opts.OutHeight = h;
					opts.OutMimeType = MimeType(codec.EncodedFormat);
					if (opts.InJustDecodeBounds)
						return null;
				}
				var config = opts?.InPreferredConfig ?? Bitmap.Config.Argb8888;
				var full = SKBitmap.Decode(codec, new SKImageInfo(codec.Info.Width, codec.Info.Height, config.ColorType, SKAlphaType.Premul));
				if (full == null)
					return null;
				if (sample > 1)
				{
					var scaled = full.Resize(new SKImageInfo(w, h, config.ColorType, SKAlphaType.Premul), new SKSamplingOptions(SKFilterMode.Linear));
					full.Dispose();
					full = scaled;
				}
				return new Bitmap(full, config, opts?.InMutable ?? false);
			}
		}

		static string MimeType(SKEncodedImageFormat format)
		{
			switch (format)
			{
				case SKEncodedImageFormat.Png: return "image/png";
				case SKEncodedImageFormat.Jpeg: return "image/jpeg";
				case SKEncodedImageFormat.Webp: return "image/webp";
				case SKEncodedImageFormat.Gif: return "image/gif";
				case SKEncodedImageFormat.Bmp: return "image/bmp";
				default: return null;
			}
		}
	}
}
