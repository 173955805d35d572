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
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			if ((offset | length) < 0 || data.Length < offset + length)
				throw new IndexOutOfRangeException();
			using (var stream = new MemoryStream(data, offset, length, false))
				return Decode(stream);
		}

		/// <summary>Null when the file is missing or not an image, as on Android.</summary>
		public static Bitmap DecodeFile(string pathName)
		{
			if (pathName == null || !System.IO.File.Exists(pathName))
				return null;
			using (var stream = System.IO.File.OpenRead(pathName))
				return Decode(stream);
		}

		public static Bitmap DecodeStream(Stream @is) => @is == null ? null : Decode(@is);

		/// <summary>The app's drawable (or mipmap) of that id, from its file beside the app.</summary>
		public static Bitmap DecodeResource(Resources res, int id)
		{
			var path = Resources.FilePath(id);
			using (var stream = System.IO.File.OpenRead(path))
				return Decode(stream);
		}

		static Bitmap Decode(Stream stream)
		{
			var data = SKData.Create(stream);
			if (data == null)
				return null;
			using (data)
			using (var codec = SKCodec.Create(data))
			{
				if (codec == null)
					return null;
				var config = Bitmap.Config.Argb8888;
				var full = SKBitmap.Decode(codec, new SKImageInfo(codec.Info.Width, codec.Info.Height, config.ColorType, SKAlphaType.Premul));
				if (full == null)
					return null;
				return new Bitmap(full, config, false);
			}
		}
	}
}
