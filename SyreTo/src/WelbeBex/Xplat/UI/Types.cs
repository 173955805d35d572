using System;

namespace WelbeBex.Xplat.UI
{
	public enum AlertMode
	{
		Error,
		Info,
		Confirmation,
		ActionSheet,
		/// <summary>A message while something happens; no buttons.</summary>
		Loading,
		/// <summary>A message with a spinner while something happens; no buttons.</summary>
		LoadingSpinner,
	}

	public enum ImageScaleMode
	{
		/// <summary>Scales to fit inside, keeping the aspect ratio (FitCenter).</summary>
		AspectFit,
		/// <summary>The same as AspectFit.</summary>
		ScaleAspectFit,
		/// <summary>Scales to fill, keeping the aspect ratio and cropping (CenterCrop).</summary>
		AspectFilled,
		/// <summary>Stretches to fill (FitXY).</summary>
		FillBounds,
	}

	public enum HorizontalGravity
	{
		Left,
		Center,
		Centre = Center,
		Right,
	}

	public enum VerticalGravity
	{
		Top,
		Center,
		Bottom,
	}

	/// <summary>
	/// A view of the kit: a native view that can be hidden and has a size.
	/// </summary>
	public interface IView
	{
		int Width { get; }

		int Height { get; }

		/// <summary>
		/// True when the view is not visible (invisible or gone); setting true makes it invisible.
		/// </summary>
		bool IsHidden { get; set; }
	}

	public interface IImageView : IView
	{
		Image Image { get; set; }

		ImageScaleMode ScaleMode { get; set; }
	}

	public interface IImageButton : IView
	{
		Image Image { get; set; }

		/// <summary>
		/// Shown while the button is pressed.
		/// </summary>
		Image HighlightedImage { get; set; }

		ImageScaleMode ScaleMode { get; set; }

		event EventHandler Actioned;
	}

	/// <summary>
	/// A layout description (no members).
	/// </summary>
	public interface ILayout
	{
	}

	/// <summary>
	/// How a navigation bar looks. Read it from the navigation controller, change it and pass it
	/// back to ConfigureNavigationBar.
	/// </summary>
	public class NavigationBarConfiguration
	{
		public Colour BackgroundColour { get; set; }

		public Image BackButtonImage { get; set; }

		/// <summary>
		/// Tints the bar's button images.
		/// </summary>
		public Colour ButtonTintColour { get; set; }

		public Font TitleFont { get; set; }

		public Colour TitleColour { get; set; }

		/// <summary>
		/// Draws a line under the bar.
		/// </summary>
		public bool ShowsSeparator { get; set; }
	}

	public class ToggleSwitchValueChangedEventArgs : EventArgs
	{
		public ToggleSwitchValueChangedEventArgs(bool on)
		{
			On = on;
		}

		public bool On { get; }
	}
}
