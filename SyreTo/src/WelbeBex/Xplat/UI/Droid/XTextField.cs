/*
 * An EditText whose placeholder is the native hint and whose background the kit draws itself.
 * BackgroundColour, BorderColour, BorderWidth and CornerRadius are stored in fields, and a change
 * to any of them builds a new GradientDrawable from all four. Until one of those setters runs, the
 * field keeps the EditText's own background. The constructor makes the field single-line before
 * ConfigureDefaults, so subclasses start from that state.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A text field (an EditText) of the kit, with a background of BackgroundColour, CornerRadius
	/// and a BorderWidth line in BorderColour.
	/// </summary>
	public class XTextField : EditText, IView
	{
		Font font;
		Colour textColour;
		Colour placeholderTextColour;
		Colour backgroundColour;
		Colour borderColour;
		float borderWidth;
		float cornerRadius;
		bool isMultiLine;

		public XTextField(Context context) : base(context)
		{
			IsMultiLine = false;
			ConfigureDefaults();
		}

		public virtual void ConfigureDefaults()
		{
		}

		public string PlaceholderText
		{
			get => Hint;
			set => Hint = value;
		}

		public Colour PlaceholderTextColour
		{
			get => placeholderTextColour;
			set
			{
				placeholderTextColour = value;
				if (value != null)
				{
					// A null colour is stored but leaves the native hint colour unchanged.
					SetHintTextColor(value);
				}
			}
		}

		/// <summary>
		/// Multi-line input wraps and takes new lines; single-line input keeps to one line.
		/// </summary>
		public bool IsMultiLine
		{
			get => isMultiLine;
			set
			{
				isMultiLine = value;
				// The native call takes the opposite flag, so true here means not single-line.
				SetSingleLine(!value);
			}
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
				UpdateBackground();
			}
		}

		public Colour BorderColour
		{
			get => borderColour;
			set
			{
				borderColour = value;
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

		public bool IsHidden
		{
			get => Visibility != ViewStates.Visible;
			set => Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
		}

		void UpdateBackground()
		{
			var shape = new GradientDrawable();
			// A null BackgroundColour gives a transparent fill.
			shape.SetColor((backgroundColour ?? Colour.Transparent).ToArgb());
			shape.SetCornerRadius(cornerRadius);
			// A border needs both a positive width and a colour. The width is used as pixels with
			// no dp conversion and is rounded, so 0.4 draws no line and 1.6 draws 2 pixels.
			if (borderWidth > 0 && borderColour != null)
			{
				shape.SetStroke((int)Math.Round(borderWidth), borderColour);
			}
			// A new drawable replaces the old one each time, so every setter brings in all four
			// current values.
			Background = shape;
		}
	}
}
