// Stand-in for Android.Widget.TextView, EditText and Button of Mono.Android: keeps its text, hint,
// colour, font and line settings, and measures its text with the
// font's metrics (SkiaSharp); nothing is drawn.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Java.Lang;
using SkiaSharp;

namespace Android.Widget
{
	public class TextView : View
	{
		ICharSequence text = new Java.Lang.String("");
		ICharSequence hint;
		float textSizePx = 14 * StandIn.Device.Density;
		Typeface typeface = Typeface.Default;
		GravityFlags gravity = GravityFlags.Top | GravityFlags.Left;
		int maxLines = int.MaxValue;
		int minLines;
		bool singleLine;
		bool horizontallyScrolling;
		float lineSpacingExtra;
		float lineSpacingMultiplier = 1f;

		public TextView(Context context)
			: base(context)
		{
		}

		protected TextView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		// ---- text ----

		public string Text
		{
			get => text.ToString();
			set => SetText(new Java.Lang.String(value ?? ""));
		}

		public ICharSequence TextFormatted
		{
			get => text;
			set => SetText(value ?? new Java.Lang.String(""));
		}

		public void SetText(string text) => Text = text;

		public void Append(string text) => Text = Text + text;

		public int Length() => Text.Length;

		/// <summary>Replaces the text and calls OnTextChanged, as Android's setText does.</summary>
		void SetText(ICharSequence value)
		{
			int oldLength = text.ToString().Length, newLength = value.ToString().Length;
			text = value;
			OnTextChanged(value, 0, oldLength, newLength);
			RequestLayout();
		}

		protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
		}

		public string Hint
		{
			get => hint?.ToString();
			set => HintFormatted = value == null ? null : new Java.Lang.String(value);
		}

		public ICharSequence HintFormatted
		{
			get => hint;
			set
			{
				hint = value;
				RequestLayout();
			}
		}

		// ---- appearance ----

		public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

		public int CurrentHintTextColor { get; private set; } = Color.Gray.ToArgb();

		public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

		public void SetHintTextColor(Color color) => CurrentHintTextColor = color.ToArgb();

		/// <summary>Gets the size in px; sets it in sp (scaled by the device's density), as Xamarin's property does.</summary>
		public float TextSize
		{
			get => textSizePx;
			set
			{
				textSizePx = value * StandIn.Device.Density;
				RequestLayout();
			}
		}

		public Typeface Typeface
		{
			get => typeface;
			set
			{
				typeface = value ?? Typeface.Default;
				RequestLayout();
			}
		}

		public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

		public GravityFlags Gravity
		{
			get => gravity;
			set => gravity = GravityPlacement.WithDefaults(value);
		}

		public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;

		public bool AllCaps { get; private set; }

		public void SetAllCaps(bool allCaps)
		{
			AllCaps = allCaps;
			RequestLayout();
		}

		public TextUtils.TruncateAt Ellipsize { get; set; }

		public virtual InputTypes InputType { get; set; }

		public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }

		// ---- lines ----

		public int MaxLines
		{
			get => maxLines;
			set => SetMaxLines(value);
		}

		public void SetMaxLines(int maxLines)
		{
			this.maxLines = maxLines;
			RequestLayout();
		}

		public void SetMinLines(int minLines)
		{
			this.minLines = minLines;
			RequestLayout();
		}

		public void SetLines(int lines)
		{
			maxLines = lines;
			minLines = lines;
			RequestLayout();
		}

		public void SetSingleLine() => SetSingleLine(true);

		public void SetSingleLine(bool singleLine)
		{
			this.singleLine = singleLine;
			horizontallyScrolling = singleLine;
			// Turning single line off leaves maxLines at 1 here, while Android's
			// setSingleLine(false) lifts the line limit.
			if (singleLine)
				maxLines = 1;
			RequestLayout();
		}

		public void SetHorizontallyScrolling(bool whether)
		{
			horizontallyScrolling = whether;
			RequestLayout();
		}

		public void SetLineSpacing(float add, float mult)
		{
			lineSpacingExtra = add;
			lineSpacingMultiplier = mult;
			RequestLayout();
		}

		// ---- measuring ----

		SKFont Font() => new SKFont(typeface.Native, textSizePx);

		int LineHeightOf(SKFont font) => (int)System.Math.Round(font.Spacing * lineSpacingMultiplier + lineSpacingExtra);

		/// <summary>The width of each paragraph of what is shown (the text, or the hint when empty).</summary>
		float[] ParagraphWidths(SKFont font)
		{
			var shown = text.ToString();
			if (shown.Length == 0 && hint != null)
				shown = hint.ToString();
			if (AllCaps)
				shown = shown.ToUpperInvariant();
			var paragraphs = shown.Split('\n');
			var widths = new float[paragraphs.Length];
			for (int i = 0; i < paragraphs.Length; i++)
				widths[i] = font.MeasureText(paragraphs[i]);
			return widths;
		}

		/// <summary>Wide enough for the longest paragraph (within the spec); as many lines as the
		/// paragraphs need at that width, within the min and max lines.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			using var font = Font();
			var widths = ParagraphWidths(font);
			float widest = 0;
			foreach (var w in widths)
				widest = System.Math.Max(widest, w);
			int padH = PaddingLeft + PaddingRight, padV = PaddingTop + PaddingBottom;
			int width = System.Math.Max((int)System.Math.Ceiling(widest) + padH, SuggestedMinimumWidth);
			width = ResolveSize(width, widthMeasureSpec);

			int available = width - padH;
			int lines = 0;
			if (singleLine || horizontallyScrolling || available <= 0)
				lines = singleLine ? 1 : widths.Length;
			else
				foreach (var w in widths)
					lines += System.Math.Max(1, (int)System.Math.Ceiling(w / available));
			lines = System.Math.Min(System.Math.Max(lines, minLines), maxLines);
			int height = System.Math.Max(lines * LineHeightOf(font) + padV, SuggestedMinimumHeight);
			SetMeasuredDimension(width, ResolveSize(height, heightMeasureSpec));
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context)
			: base(context)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
			InputType = InputTypes.ClassText;
		}

		protected EditText(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public int SelectionStart { get; private set; }

		public int SelectionEnd { get; private set; }

		public void SetSelection(int index) => SetSelection(index, index);

		public void SetSelection(int start, int stop)
		{
			int length = Text.Length;
			if (start < 0 || start > length || stop < 0 || stop > length)
				throw new IndexOutOfRangeException("setSpan (" + start + " ... " + stop + ") ends beyond length " + length);
			SelectionStart = start;
			SelectionEnd = stop;
		}

		/// <summary>A copy of the text as an editable.</summary>
		public IEditable EditableText => new SpannableStringBuilder(TextFormatted);

		/// <summary>The cursor goes to the end of new text, where typing leaves it.</summary>
		protected override void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
			base.OnTextChanged(text, start, lengthBefore, lengthAfter);
			SelectionStart = SelectionEnd = text.ToString().Length;
		}
	}

	public class Button : TextView
	{
		public Button(Context context)
			: base(context)
		{
			Clickable = true;
			Focusable = true;
			Gravity = GravityFlags.Center;
		}

		protected Button(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}
}
