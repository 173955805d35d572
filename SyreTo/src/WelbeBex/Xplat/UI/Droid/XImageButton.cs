/*
 * An ImageView that works as a button. A touch down shows HighlightedImage, if one is set, and a
 * lift or cancel shows Image again, while the base click handling raises Actioned. Image,
 * HighlightedImage and the pressed flag are kept in fields so that ShowImage can choose the bitmap
 * again after any of them changes.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// An image button of the kit: shows HighlightedImage while pressed and raises Actioned when
	/// tapped.
	/// </summary>
	public class XImageButton : ImageView, IImageButton
	{
		Image image;
		Image highlightedImage;
		ImageScaleMode scaleMode;
		Colour backgroundColour;
		bool pressed;

		public XImageButton(Context context) : base(context)
		{
			// With the view clickable, the base touch handling turns a tap into Click, which the
			// next line passes on as Actioned.
			Clickable = true;
			Click += (sender, e) => Actioned?.Invoke(this, EventArgs.Empty);
			// This is set before ConfigureDefaults, so a subclass override can replace the
			// AspectFit default.
			ScaleMode = ImageScaleMode.AspectFit;
			ConfigureDefaults();
		}

		public event EventHandler Actioned;

		public virtual void ConfigureDefaults()
		{
		}

		public Image Image
		{
			get => image;
			set
			{
				image = value;
				ImageViews.Describe(this, value);
				ShowImage();
			}
		}

		public Image HighlightedImage
		{
			get => highlightedImage;
			set
			{
				highlightedImage = value;
				ShowImage();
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

		public override bool OnTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Down:
					pressed = true;
					ShowImage();
					break;
				case MotionEventActions.Up:
				case MotionEventActions.Cancel:
					pressed = false;
					ShowImage();
					break;
			}
			// The base still gets every event, so click detection keeps working. A move off the
			// button leaves the highlight on until Up or Cancel.
			return base.OnTouchEvent(e);
		}

		void ShowImage()
		{
			// If no HighlightedImage is set, a press keeps the normal image.
			SetImageBitmap(pressed && highlightedImage != null ? highlightedImage : image);
		}
	}
}
