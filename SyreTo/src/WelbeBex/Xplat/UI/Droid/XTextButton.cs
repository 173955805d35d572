using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A text button of the kit. Its background is built from BackgroundColour (and
	/// HighlightedBackgroundColour while pressed), CornerRadius and a border of BorderWidth in the
	/// text colour. Actioned is raised on a tap while the button is clickable and enabled.
	/// </summary>
	public class XTextButton : Button, IView
	{
		/// <summary>
		/// android.R.attr.state_pressed
		/// </summary>
		const int StatePressed = 16842919;

		Font font;
		Colour textColour;
		Colour backgroundColour;
		Colour highlightedBackgroundColour;
		float borderWidth;
		float cornerRadius;
		int maximumLines;

		public XTextButton(Context context) : base(context)
		{
			Clickable = true;
			Click += (sender, e) =>
			{
				if (Clickable && Enabled)
				{
					Actioned?.Invoke(this, EventArgs.Empty);
				}
			};
			ConfigureDefaults();
		}

		public event EventHandler Actioned;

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
				UpdateBackground();
			}
		}

		public Colour BackgroundColour
		{
			get => backgroundColour;
			set
			{
				backgroundColour = value;
				UpdateBackground();
			}
		}

		public Colour HighlightedBackgroundColour
		{
			get => highlightedBackgroundColour;
			set
			{
				highlightedBackgroundColour = value;
				UpdateBackground();
			}
		}

		public float BorderWidth
		{
			get => borderWidth;
			set
			{
				borderWidth = value;
				UpdateBackground();
			}
		}

		public float CornerRadius
		{
			get => cornerRadius;
			set
			{
				cornerRadius = value;
				UpdateBackground();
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
				SetMaxLines(value <= 0 ? int.MaxValue : value);
			}
		}

		public bool IsHidden
		{
			get => Visibility != ViewStates.Visible;
			set => Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
		}

		void UpdateBackground()
		{
			var normal = Shape(backgroundColour);
			if (highlightedBackgroundColour == null)
			{
				Background = normal;
				return;
			}
			var states = new StateListDrawable();
			states.AddState(new[] { StatePressed }, Shape(highlightedBackgroundColour));
			states.AddState(new int[0], normal);
			Background = states;
		}

		GradientDrawable Shape(Colour fill)
		{
			var shape = new GradientDrawable();
			shape.SetColor((fill ?? Colour.Transparent).ToArgb());
			shape.SetCornerRadius(cornerRadius);
			if (borderWidth > 0)
			{
				shape.SetStroke((int)Math.Round(borderWidth), textColour ?? Colour.Transparent);
			}
			return shape;
		}
	}
}
