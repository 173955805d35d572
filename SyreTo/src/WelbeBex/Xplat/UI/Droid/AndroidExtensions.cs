using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Views;
using Android.Views.InputMethods;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// Helpers on Android types: screen size, the keyboard, and photos from the camera.
	/// </summary>
	public static class AndroidExtensions
	{
		/// <summary>
		/// The longest side, in pixels, that GetScaledImage leaves a photo.
		/// </summary>
		const int MaximumImageSide = 1600;

		/// <summary>
		/// True on a small screen: under 360 dp wide or under 600 dp high.
		/// </summary>
		public static bool IsDeviceSmall(this Context context)
		{
			var metrics = context.Resources.DisplayMetrics;
			return metrics.WidthPixels / metrics.Density < 360 || metrics.HeightPixels / metrics.Density < 600;
		}

		/// <summary>
		/// The screen's height in dp.
		/// </summary>
		public static int DeviceHeight(this Context context)
		{
			var metrics = context.Resources.DisplayMetrics;
			return (int)(metrics.HeightPixels / metrics.Density);
		}

		public static float Clamp(this float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		/// <summary>
		/// Hides the soft keyboard if it shows.
		/// </summary>
		public static void DismissKeyboard(this Activity activity)
		{
			var manager = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
			var view = activity.CurrentFocus ?? activity.Window?.DecorView;
			if (manager != null && view != null)
			{
				manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
			}
		}

		/// <summary>
		/// Writes the JPEG to a new file in the app's cache folder and returns the file.
		/// </summary>
		public static Java.IO.File TempStoreOnDisk(this byte[] jpeg)
		{
			var folder = Application.Context.CacheDir;
			var file = new Java.IO.File(folder, $"photo-{Guid.NewGuid():N}.jpg");
			System.IO.File.WriteAllBytes(file.AbsolutePath, jpeg);
			return file;
		}

		/// <summary>
		/// The bitmap turned upright, as the EXIF orientation of the file says; the bitmap itself
		/// when it is upright already.
		/// </summary>
		public static Bitmap Normalized(this Bitmap bitmap, Java.IO.File file)
		{
			if (bitmap == null || file == null)
			{
				return bitmap;
			}
			// EXIF orientation: 1 upright, 2 mirrored, 3 upside down, 4 flipped, 5 mirrored and
			// turned left, 6 turned right, 7 mirrored and turned right, 8 turned left.
			var orientation = new ExifInterface(file.AbsolutePath).GetAttributeInt(ExifInterface.TagOrientation, 1);
			var matrix = new Matrix();
			switch (orientation)
			{
				case 2:
					matrix.SetScale(-1, 1);
					break;
				case 3:
					matrix.SetRotate(180);
					break;
				case 4:
					matrix.SetRotate(180);
					matrix.PostScale(-1, 1);
					break;
				case 5:
					matrix.SetRotate(90);
					matrix.PostScale(-1, 1);
					break;
				case 6:
					matrix.SetRotate(90);
					break;
				case 7:
					matrix.SetRotate(-90);
					matrix.PostScale(-1, 1);
					break;
				case 8:
					matrix.SetRotate(-90);
					break;
				default:
					return bitmap;
			}
			return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
		}

		/// <summary>
		/// The bitmap as an image no larger than 1600 pixels on its longest side (the same bitmap
		/// when it fits).
		/// </summary>
		public static Image GetScaledImage(this Bitmap bitmap)
		{
			if (bitmap == null)
			{
				return null;
			}
			return WelbeBex.Uploader.Extensions.Downscaled((Image)bitmap, new Size(MaximumImageSide, MaximumImageSide));
		}

		static readonly string[] metadataTags =
		{
			ExifInterface.TagDatetime,
			ExifInterface.TagMake,
			ExifInterface.TagModel,
			ExifInterface.TagOrientation,
			ExifInterface.TagImageWidth,
			ExifInterface.TagImageLength,
			ExifInterface.TagFlash,
			ExifInterface.TagFocalLength,
			ExifInterface.TagExposureTime,
			ExifInterface.TagFNumber,
			ExifInterface.TagIsoSpeedRatings,
			ExifInterface.TagWhiteBalance,
			ExifInterface.TagGpsLatitude,
			ExifInterface.TagGpsLatitudeRef,
			ExifInterface.TagGpsLongitude,
			ExifInterface.TagGpsLongitudeRef,
			ExifInterface.TagGpsAltitude,
			ExifInterface.TagGpsTimestamp,
			ExifInterface.TagGpsDatestamp,
		};

		/// <summary>
		/// The EXIF tags the photo's file has, by tag name.
		/// </summary>
		public static Dictionary<string, object> GetImageMetadata(this byte[] jpeg, Java.IO.File file)
		{
			var metadata = new Dictionary<string, object>();
			if (file == null)
			{
				return metadata;
			}
			var exif = new ExifInterface(file.AbsolutePath);
			foreach (var tag in metadataTags)
			{
				var value = exif.GetAttribute(tag);
				if (value != null)
				{
					metadata[tag] = value;
				}
			}
			return metadata;
		}
	}
}
