using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// An image: wraps an Android Bitmap. Converting a Bitmap that came from an Image back gives
	/// that same Image.
	/// </summary>
	public sealed class Image : IDisposable
	{
		static readonly ConditionalWeakTable<Bitmap, Image> wrappers = new ConditionalWeakTable<Bitmap, Image>();

		readonly Bitmap bitmap;

		Image(Bitmap bitmap, string name)
		{
			this.bitmap = bitmap;
			Name = name;
		}

		/// <summary>
		/// The drawable's name for an image from the bundle, else null.
		/// </summary>
		internal string Name { get; }

		static Image Wrap(Bitmap bitmap, string name = null)
		{
			if (bitmap == null)
			{
				return null;
			}
			lock (wrappers)
			{
				if (wrappers.TryGetValue(bitmap, out var existing))
				{
					return existing;
				}
				var image = new Image(bitmap, name);
				wrappers.Add(bitmap, image);
				return image;
			}
		}

		/// <summary>
		/// The app's drawable of that name, or null when the app has none.
		/// </summary>
		public static Image FromBundle(string name)
		{
			var context = Application.Context;
			if (string.IsNullOrEmpty(name) || context == null)
			{
				return null;
			}
			var resources = context.Resources;
			var id = resources.GetIdentifier(name, "drawable", context.PackageName);
			if (id == 0)
			{
				return null;
			}
			return Wrap(BitmapFactory.DecodeResource(resources, id), name);
		}

		/// <summary>
		/// Decodes encoded image data (JPEG, PNG...); null when it can't be decoded.
		/// </summary>
		public static Image FromData(byte[] data)
		{
			return FromData(data, 1f);
		}

		/// <summary>
		/// Decodes encoded image data and scales its pixel size by the factor (0.6 gives 60% of the
		/// width and height); null when it can't be decoded.
		/// </summary>
		public static Image FromData(byte[] data, float scale)
		{
			if (data == null || data.Length == 0)
			{
				return null;
			}
			var decoded = BitmapFactory.DecodeByteArray(data, 0, data.Length);
			if (decoded == null)
			{
				return null;
			}
			if (scale <= 0 || scale == 1f)
			{
				return Wrap(decoded);
			}
			var width = Math.Max(1, (int)Math.Round(decoded.Width * scale));
			var height = Math.Max(1, (int)Math.Round(decoded.Height * scale));
			var scaled = Bitmap.CreateScaledBitmap(decoded, width, height, true);
			if (!ReferenceEquals(scaled, decoded))
			{
				decoded.Recycle();
			}
			return Wrap(scaled);
		}

		/// <summary>
		/// An image of the given pixel size filled with the colour.
		/// </summary>
		public static Image FromColour(Colour colour, int width, int height)
		{
			var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
			bitmap.EraseColor(colour?.ToArgb() ?? 0);
			return Wrap(bitmap);
		}

		public int Width => bitmap.Width;

		public int Height => bitmap.Height;

		public float WidthFloat => bitmap.Width;

		public float HeightFloat => bitmap.Height;

		public int PixelWidth => bitmap.Width;

		public int PixelHeight => bitmap.Height;

		/// <summary>
		/// A copy scaled to exactly the given pixel size.
		/// </summary>
		public Image ResizedImage(int width, int height)
		{
			return Wrap(Bitmap.CreateScaledBitmap(bitmap, width, height, true));
		}

		/// <summary>
		/// Recycles the bitmap.
		/// </summary>
		public void Dispose()
		{
			lock (wrappers)
			{
				wrappers.Remove(bitmap);
			}
			if (!bitmap.IsRecycled)
			{
				bitmap.Recycle();
			}
		}

		public static implicit operator Bitmap(Image image)
		{
			return image?.bitmap;
		}

		public static explicit operator Image(Bitmap bitmap)
		{
			return Wrap(bitmap);
		}

		public static explicit operator BitmapDrawable(Image image)
		{
			if (image == null)
			{
				return null;
			}
			var resources = Application.Context?.Resources;
			return new BitmapDrawable(resources, image.bitmap);
		}
	}
}
