using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A plain container (a FrameLayout) of the kit.
	/// </summary>
	public class XContainerView : FrameLayout, IView
	{
		Colour backgroundColour;

		/// <summary>
		/// ConfigureDefaults runs here, before the subclass's constructor body.
		/// </summary>
		public XContainerView(Context context) : base(context)
		{
			ConfigureDefaults();
		}

		/// <summary>
		/// Sets the view's default look; subclasses override it and call the base first.
		/// </summary>
		public virtual void ConfigureDefaults()
		{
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

		/// <summary>
		/// True when the view is not visible (invisible or gone); setting true makes it invisible.
		/// </summary>
		public bool IsHidden
		{
			get => Visibility != ViewStates.Visible;
			set => Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
		}

		/// <summary>
		/// Adds the child with new LayoutParams(width, height), after configure has set them up.
		/// </summary>
		public void AddView(View child, int width, int height, Action<FrameLayout.LayoutParams> configure)
		{
			WelbeBex.Xplat.UI.DroidExtensions.AddView(this, child, width, height, configure);
		}

		/// <summary>
		/// A new view id (View.GenerateViewId), reachable through an instance.
		/// </summary>
		public new int GenerateViewId()
		{
			return Android.Views.View.GenerateViewId();
		}
	}
}
