/*
 * A TextView whose font, colours, alignment and line limit are set through kit properties, each
 * applied to the native view as soon as it is set. Horizontal and vertical alignment are kept in
 * two fields and merged into one GravityFlags value whenever either changes, so setting one never
 * loses the other. A null Font or TextColour leaves the native setting as it was, but a null
 * BackgroundColour paints the label transparent.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A text label (a TextView) of the kit.
	/// </summary>
	public class XLabel : TextView, IView
	{
		Font font;
		Colour textColour;
		Colour backgroundColour;
		HorizontalGravity horizontalGravity = HorizontalGravity.Left;
		VerticalGravity verticalGravity = VerticalGravity.Center;
		int maximumLines;

		public XLabel(Context context) : base(context)
		{
			// This applies the Left/Center defaults to the native view before ConfigureDefaults,
			// so fields and view agree from the start.
			ApplyGravity();
			ConfigureDefaults();
		}

		public virtual void ConfigureDefaults()
		{
		}

		public Font Font
		{
			get => font;
			set
			{
				font = value;
				value?.ApplyTo(this);
			}
		}

		public Colour TextColour
		{
			get => textColour;
			set
			{
				textColour = value;
				if (value != null)
				{
					SetTextColor(value);
				}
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

		public HorizontalGravity HorizontalGravity
		{
			get => horizontalGravity;
			set
			{
				horizontalGravity = value;
				ApplyGravity();
			}
		}

		public VerticalGravity VerticalGravity
		{
			get => verticalGravity;
			set
			{
				verticalGravity = value;
				ApplyGravity();
			}
		}

		/// <summary>
		/// The most lines the text wraps to; 0 means no limit.
		/// </summary>
		public int MaximumLines
		{
			get => maximumLines;
			set
			{
				maximumLines = value;
				// Zero or less lifts the limit: 0 or -1 passes int.MaxValue, while 3 passes 3. The
				// getter still returns the stored value, such as -1.
				SetMaxLines(value <= 0 ? int.MaxValue : value);
			}
		}

		public bool IsHidden
		{
			get => Visibility != ViewStates.Visible;
			set => Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
		}

		void ApplyGravity()
		{
			Gravity = Gravities.Of(horizontalGravity, verticalGravity);
		}
	}

	static class Gravities
	{
		/// <summary>
		/// Example: Center with Bottom gives CenterHorizontal | Bottom. A horizontal value that is
		/// neither Center nor Right falls back to Left.
		/// </summary>
		internal static GravityFlags Of(HorizontalGravity horizontal, VerticalGravity vertical)
		{
			GravityFlags flags;
			switch (horizontal)
			{
				case HorizontalGravity.Center:
					flags = GravityFlags.CenterHorizontal;
					break;
				case HorizontalGravity.Right:
					flags = GravityFlags.Right;
					break;
				default:
					flags = GravityFlags.Left;
					break;
			}
			switch (vertical)
			{
				case VerticalGravity.Center:
					return flags | GravityFlags.CenterVertical;
				case VerticalGravity.Bottom:
					return flags | GravityFlags.Bottom;
				// This covers Top and any value other than Center or Bottom.
				default:
					return flags | GravityFlags.Top;
			}
		}
	}
}
