// Stand-in for Android.Widget.ImageView and ImageButton of Mono.Android: keeps its drawable,
// scale type and colour filter, and measures to the drawable's size; nothing is drawn.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public class ImageView : View
	{
		Drawable drawable;
		ScaleType scaleType = ScaleType.FitCenter;

		public ImageView(Context context)
			: base(context)
		{
		}

		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Drawable Drawable => drawable;

		public virtual void SetImageDrawable(Drawable drawable)
		{
			this.drawable = drawable;
			RequestLayout();
		}

		public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));

		public void SetScaleType(ScaleType scaleType)
		{
			this.scaleType = scaleType ?? throw new ArgumentNullException(nameof(scaleType));
		}

		public ScaleType GetScaleType() => scaleType;

		public bool AdjustViewBounds { get; set; }

		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter(Color color) => SetColorFilter(color, PorterDuff.Mode.SrcAtop);

		public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

		public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;

		public void ClearColorFilter() => ColorFilter = null;

		/// <summary>
		/// AdjustViewBounds is stored but never read here; Android's ImageView, with it set,
		/// resizes one side to keep the drawable's aspect ratio.
		/// </summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = 0, h = 0;
			if (drawable != null)
			{
				w = Math.Max(1, drawable.IntrinsicWidth);
				h = Math.Max(1, drawable.IntrinsicHeight);
			}
			w = Math.Max(w + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
			h = Math.Max(h + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
			SetMeasuredDimension(ResolveSize(w, widthMeasureSpec), ResolveSize(h, heightMeasureSpec));
		}

		/// <summary>How the image fits the view (a Java enum).</summary>
		public sealed class ScaleType : Java.Lang.Object
		{
			readonly string name;

			ScaleType(string name)
			{
				this.name = name;
			}

			public static ScaleType Center { get; } = new ScaleType("CENTER");
			public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
			public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
			public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
			public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
			public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");
			public static ScaleType Matrix { get; } = new ScaleType("MATRIX");

			public string Name() => name;

			public override string ToString() => name;
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context)
			: base(context)
		{
			Clickable = true;
			Focusable = true;
		}

		protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}
}
