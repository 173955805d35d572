// Stand-in for Android.Graphics.Drawables (Drawable, ColorDrawable, BitmapDrawable,
// GradientDrawable, LayerDrawable, RippleDrawable, StateListDrawable) of Mono.Android: what a view's
// background or image is made of; each draws itself into a Canvas with SkiaSharp.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Runtime;
using SkiaSharp;

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		Rect bounds = new Rect();
		int[] state = new int[0];

		protected Drawable()
		{
		}

		protected Drawable(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Rect Bounds
		{
			get => bounds;
			set => SetBounds(value.Left, value.Top, value.Right, value.Bottom);
		}

		public void SetBounds(int left, int top, int right, int bottom)
		{
			// This always makes a new Rect and always calls OnBoundsChange; Android updates its
			// one Rect in place and calls onBoundsChange only when a side changes.
			bounds = new Rect(left, top, right, bottom);
			OnBoundsChange(bounds);
		}

		protected virtual void OnBoundsChange(Rect bounds)
		{
		}

		/// <summary>The natural size; -1 when it has none (colours, shapes).</summary>
		public virtual int IntrinsicWidth => -1;

		public virtual int IntrinsicHeight => -1;

		public virtual int MinimumWidth => Math.Max(0, IntrinsicWidth);

		public virtual int MinimumHeight => Math.Max(0, IntrinsicHeight);

		public virtual int Alpha { get; set; } = 255;

		public ColorFilter ColorFilter { get; private set; }

		public abstract void Draw(Canvas canvas);

		public abstract int Opacity { get; }

		public abstract void SetAlpha(int alpha);

		public abstract void SetColorFilter(ColorFilter colorFilter);

		public void SetColorFilter(Color color, PorterDuff.Mode mode) => SetColorFilter(new PorterDuffColorFilter(color, mode));

		public void ClearColorFilter() => SetColorFilter(null);

		internal void KeepColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

		public virtual Drawable Mutate() => this;

		public virtual Drawable Current => this;

		public virtual bool IsStateful => false;

		/// <summary>The view's state (Android.Resource.Attribute.State* values); true when the look changed.</summary>
		public bool SetState(int[] stateSet)
		{
			// OnStateChange runs even when the state is unchanged; Android's setState returns
			// false without calling it when the new set equals the old one.
			state = stateSet ?? new int[0];
			return OnStateChange(state);
		}

		public int[] GetState() => state;

		protected virtual bool OnStateChange(int[] state) => false;

		internal static SKRect ToSk(Rect r) => new SKRect(r.Left, r.Top, r.Right, r.Bottom);

		internal SKPaint MakePaint(Color color)
		{
			var paint = new SKPaint { Color = (SKColor)(uint)color.ToArgb(), IsAntialias = true };
			if (Alpha < 255)
				paint.Color = paint.Color.WithAlpha((byte)(paint.Color.Alpha * Alpha / 255));
			if (ColorFilter != null)
				paint.ColorFilter = ColorFilter.Native;
			return paint;
		}
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable()
		{
		}

		public ColorDrawable(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		/// <summary>
		/// Only the colour's own alpha counts; Android's ColorDrawable also applies the SetAlpha
		/// value and returns TRANSLUCENT (-3) while a colour filter is set.
		/// </summary>
		public override int Opacity => Color.A == 255 ? -1 : Color.A == 0 ? -2 : -3;

		public override void SetAlpha(int alpha) => Alpha = alpha;

		public override void SetColorFilter(ColorFilter colorFilter) => KeepColorFilter(colorFilter);

		public override void Draw(Canvas canvas)
		{
			using (var paint = MakePaint(Color))
				canvas.Native.DrawRect(ToSk(Bounds), paint);
		}
	}

	public class BitmapDrawable : Drawable
	{
		/// <summary>
		/// res is ignored, so the intrinsic size is the bitmap's pixel size; Android scales it from
		/// the bitmap's density to that of res.
		/// </summary>
		public BitmapDrawable(Resources res, Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		[Obsolete("deprecated")]
		public BitmapDrawable(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; }

		public override int IntrinsicWidth => Bitmap?.Width ?? -1;

		public override int IntrinsicHeight => Bitmap?.Height ?? -1;

		/// <summary>
		/// Fixed at TRANSLUCENT; Android returns OPAQUE (-1) for a bitmap without alpha drawn at
		/// full alpha with FILL gravity.
		/// </summary>
		public override int Opacity => -3;

		public override void SetAlpha(int alpha) => Alpha = alpha;

		public override void SetColorFilter(ColorFilter colorFilter) => KeepColorFilter(colorFilter);

		public override void Draw(Canvas canvas)
		{
			if (Bitmap == null)
				return;
			using (var paint = MakePaint(Color.White))
			using (var image = SKImage.FromBitmap(Bitmap.Native))
				canvas.Native.DrawImage(image, ToSk(Bounds), new SKSamplingOptions(SKFilterMode.Linear), paint);
		}
	}

	public class GradientDrawable : Drawable
	{
		int[] colors;
		float cornerRadius;
		int strokeWidth;
		Color strokeColor;

		public GradientDrawable()
		{
		}

		public GradientDrawable(Orientation orientation, int[] colors)
		{
			GradientOrientation = orientation;
			this.colors = colors;
		}

		public Orientation GradientOrientation { get; set; } = Orientation.TopBottom;

		/// <summary>One solid colour (ARGB).</summary>
		public void SetColor(int argb) => colors = new[] { argb };

		public void SetColors(int[] colors) => this.colors = colors;

		public void SetCornerRadius(float radius) => cornerRadius = radius;

		public float CornerRadius => cornerRadius;

		public void SetStroke(int width, Color color)
		{
			strokeWidth = width;
			strokeColor = color;
		}

		public override int Opacity => -3;

		public override void SetAlpha(int alpha) => Alpha = alpha;

		public override void SetColorFilter(ColorFilter colorFilter) => KeepColorFilter(colorFilter);

		public override void Draw(Canvas canvas)
		{
			var rect = ToSk(Bounds);
			if (colors != null && colors.Length > 0)
			{
				using (var paint = MakePaint(new Color(colors[0])))
				{
					if (colors.Length > 1)
					{
						var (from, to) = GradientOrientation.Points(rect);
						var sk = Array.ConvertAll(colors, c => (SKColor)(uint)c);
						paint.Shader = SKShader.CreateLinearGradient(from, to, sk, SKShaderTileMode.Clamp);
					}
					canvas.Native.DrawRoundRect(rect, cornerRadius, cornerRadius, paint);
				}
			}
			if (strokeWidth > 0)
			{
				using (var paint = MakePaint(strokeColor))
				{
					paint.Style = SKPaintStyle.Stroke;
					paint.StrokeWidth = strokeWidth;
					canvas.Native.DrawRoundRect(rect, cornerRadius, cornerRadius, paint);
				}
			}
		}

		/// <summary>Direction of the gradient (a Java enum).</summary>
		public sealed class Orientation : Java.Lang.Object
		{
			readonly string name;
			readonly float x0, y0, x1, y1;

			Orientation(string name, float x0, float y0, float x1, float y1)
			{
				this.name = name;
				this.x0 = x0;
				this.y0 = y0;
				this.x1 = x1;
				this.y1 = y1;
			}

			public static Orientation TopBottom { get; } = new Orientation("TOP_BOTTOM", 0, 0, 0, 1);
			public static Orientation BottomTop { get; } = new Orientation("BOTTOM_TOP", 0, 1, 0, 0);
			public static Orientation LeftRight { get; } = new Orientation("LEFT_RIGHT", 0, 0, 1, 0);
			public static Orientation RightLeft { get; } = new Orientation("RIGHT_LEFT", 1, 0, 0, 0);

			internal (SKPoint, SKPoint) Points(SKRect r)
				=> (new SKPoint(r.Left + x0 * r.Width, r.Top + y0 * r.Height), new SKPoint(r.Left + x1 * r.Width, r.Top + y1 * r.Height));

			public override string ToString() => name;
		}
	}

	/// <summary>
	/// IsStateful stays false here; Android's LayerDrawable reports true when any layer is
	/// stateful.
	/// </summary>
	public class LayerDrawable : Drawable
	{
		readonly Drawable[] layers;

		public LayerDrawable(Drawable[] layers)
		{
			this.layers = layers ?? throw new ArgumentNullException(nameof(layers));
		}

		public int NumberOfLayers => layers.Length;

		public Drawable GetDrawable(int index) => layers[index];

		public override int IntrinsicWidth
		{
			get
			{
				int w = -1;
				foreach (var l in layers)
					w = Math.Max(w, l?.IntrinsicWidth ?? -1);
				return w;
			}
		}

		public override int IntrinsicHeight
		{
			get
			{
				int h = -1;
				foreach (var l in layers)
					h = Math.Max(h, l?.IntrinsicHeight ?? -1);
				return h;
			}
		}

		public override int Opacity => -3;

		public override void SetAlpha(int alpha)
		{
			Alpha = alpha;
			foreach (var l in layers)
				l?.SetAlpha(alpha);
		}

		public override void SetColorFilter(ColorFilter colorFilter)
		{
			KeepColorFilter(colorFilter);
			foreach (var l in layers)
				l?.SetColorFilter(colorFilter);
		}

		protected override void OnBoundsChange(Rect bounds)
		{
			foreach (var l in layers)
				l?.SetBounds(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
		}

		protected override bool OnStateChange(int[] state)
		{
			bool changed = false;
			foreach (var l in layers)
				if (l != null && l.SetState(state))
					changed = true;
			return changed;
		}

		public override void Draw(Canvas canvas)
		{
			foreach (var l in layers)
				l?.Draw(canvas);
		}
	}

	/// <summary>A touch ripple over its content, clipped by the mask; nothing animates here, so it
	/// draws its content.</summary>
	public class RippleDrawable : LayerDrawable
	{
		/// <summary>
		/// The mask is dropped; a null colour throws ArgumentNullException, where Android throws
		/// IllegalArgumentException.
		/// </summary>
		public RippleDrawable(ColorStateList color, Drawable content, Drawable mask)
			: base(content == null ? new Drawable[0] : new[] { content })
		{
			Color = color ?? throw new ArgumentNullException(nameof(color));
		}

		internal ColorStateList Color { get; private set; }

		public void SetColor(ColorStateList color) => Color = color;

		public override bool IsStateful => true;
	}

	/// <summary>Shows the first drawable whose state set the view's state matches.</summary>
	public class StateListDrawable : Drawable
	{
		readonly List<(int[] States, Drawable Drawable)> items = new List<(int[], Drawable)>();
		Drawable current;

		public StateListDrawable()
		{
		}

		public void AddState(int[] stateSet, Drawable drawable)
		{
			// A null drawable is stored, and the state is rechecked only while nothing matches;
			// Android skips a null drawable and rechecks on every add.
			items.Add((stateSet ?? new int[0], drawable));
			if (current == null)
				OnStateChange(GetState());
		}

		public override Drawable Current => current ?? this;

		public override bool IsStateful => true;

		public override int IntrinsicWidth => current?.IntrinsicWidth ?? -1;

		public override int IntrinsicHeight => current?.IntrinsicHeight ?? -1;

		public override int Opacity => current?.Opacity ?? -2;

		public override void SetAlpha(int alpha)
		{
			Alpha = alpha;
			foreach (var item in items)
				item.Drawable?.SetAlpha(alpha);
		}

		public override void SetColorFilter(ColorFilter colorFilter)
		{
			KeepColorFilter(colorFilter);
			foreach (var item in items)
				item.Drawable?.SetColorFilter(colorFilter);
		}

		/// <summary>A state set matches when each positive entry is in the state and no negated (-id) entry is.</summary>
		protected override bool OnStateChange(int[] state)
		{
			var old = current;
			current = null;
			foreach (var item in items)
			{
				bool match = true;
				foreach (int s in item.States)
				{
					bool has = Array.IndexOf(state, Math.Abs(s)) >= 0;
					if (s > 0 ? !has : has)
					{
						match = false;
						break;
					}
				}
				if (match)
				{
					current = item.Drawable;
					break;
				}
			}
			return !ReferenceEquals(old, current);
		}

		public override void Draw(Canvas canvas)
		{
			if (current == null)
				return;
			current.SetBounds(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom);
			current.Draw(canvas);
		}
	}
}
