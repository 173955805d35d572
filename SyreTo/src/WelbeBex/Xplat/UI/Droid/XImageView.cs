using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// An image view of the kit.
	/// </summary>
	public class XImageView : ImageView, IImageView
	{
		Image image;
		ImageScaleMode scaleMode;
		Colour backgroundColour;

		public XImageView(Context context) : base(context)
		{
			ScaleMode = ImageScaleMode.AspectFit;
			ConfigureDefaults();
		}

		public virtual void ConfigureDefaults()
		{
		}

		/// <summary>
		/// The image shown; null clears it. An image from the bundle also names the view (its
		/// content description) unless it has a name already.
		/// </summary>
		public Image Image
		{
			get => image;
			set
			{
				image = value;
				SetImageBitmap(value);
				ImageViews.Describe(this, value);
			}
		}

		public ImageScaleMode ScaleMode
		{
			get => scaleMode;
			set
			{
				scaleMode = value;
				SetScaleType(ImageViews.ScaleTypeOf(value));
			}
		}

		public Colour BackgroundColour
		{
			get => backgroundColour;
			set
			{
				backgroundColour = value;
				SetBackgroundColor(value ?? Colour.Transparent);
			}
		}

		public bool IsHidden
		{
			get => Visibility != ViewStates.Visible;
			set => Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
		}
	}

	static class ImageViews
	{
		internal static ImageView.ScaleType ScaleTypeOf(ImageScaleMode mode)
		{
			switch (mode)
			{
				case ImageScaleMode.AspectFilled:
					return ImageView.ScaleType.CenterCrop;
				case ImageScaleMode.FillBounds:
					return ImageView.ScaleType.FitXy;
				default:
					return ImageView.ScaleType.FitCenter;
			}
		}

		internal static void Describe(View view, Image image)
		{
			if (image?.Name != null && string.IsNullOrEmpty(view.ContentDescription))
			{
				view.ContentDescription = image.Name;
			}
		}
	}
}
