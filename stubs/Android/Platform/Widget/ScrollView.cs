// Stand-in for Android.Widget.ScrollView and HorizontalScrollView of Mono.Android: a frame whose
// one child may be longer than the frame along the scroll axis; the scroll position is kept within
// the child's extent, a drag moves the content with the finger, and smooth scrolls move over 250 ms
// on the main thread.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public class ScrollView : FrameLayout
	{
		readonly ScrollAxis axis;

		public ScrollView(Context context)
			: base(context)
		{
			axis = new ScrollAxis(this, true, base.ScrollTo);
		}

		protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			axis = new ScrollAxis(this, true, base.ScrollTo);
		}

		public bool FillViewport { get; set; }

		public bool SmoothScrollingEnabled { get; set; } = true;

		internal override void MeasureChildForFrame(View child, int widthMeasureSpec, int heightMeasureSpec) => axis.MeasureChild(child, widthMeasureSpec, heightMeasureSpec, FillViewport);

		public override void ScrollTo(int x, int y) => axis.ScrollTo(x, y);

		public void SmoothScrollTo(int x, int y) => axis.SmoothScrollTo(x, y, SmoothScrollingEnabled);

		public void SmoothScrollBy(int dx, int dy) => SmoothScrollTo(ScrollX + dx, ScrollY + dy);

		public override bool OnTouchEvent(MotionEvent e) => axis.OnTouchEvent(e);

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
			axis.Reclamp();
		}
	}

	public class HorizontalScrollView : FrameLayout
	{
		readonly ScrollAxis axis;

		public HorizontalScrollView(Context context)
			: base(context)
		{
			axis = new ScrollAxis(this, false, base.ScrollTo);
		}

		protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			axis = new ScrollAxis(this, false, base.ScrollTo);
		}

		public bool FillViewport { get; set; }

		public bool SmoothScrollingEnabled { get; set; } = true;

		internal override void MeasureChildForFrame(View child, int widthMeasureSpec, int heightMeasureSpec) => axis.MeasureChild(child, widthMeasureSpec, heightMeasureSpec, FillViewport);

		public override void ScrollTo(int x, int y) => axis.ScrollTo(x, y);

		public void SmoothScrollTo(int x, int y) => axis.SmoothScrollTo(x, y, SmoothScrollingEnabled);

		public void SmoothScrollBy(int dx, int dy) => SmoothScrollTo(ScrollX + dx, ScrollY + dy);

		public override bool OnTouchEvent(MotionEvent e) => axis.OnTouchEvent(e);

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
			axis.Reclamp();
		}
	}

	/// <summary>What the two scroll views share, along their axis.</summary>
	internal sealed class ScrollAxis
	{
		const long SmoothScrollMillis = 250;
		readonly FrameLayout view;
		readonly bool vertical;
		readonly Action<int, int> baseScrollTo;
		FrameClock smooth;
		float touchStart;
		int scrollStart;

		/// <summary>baseScrollTo is the view's base.ScrollTo, which moves it without clamping.</summary>
		public ScrollAxis(FrameLayout view, bool vertical, Action<int, int> baseScrollTo)
		{
			this.view = view;
			this.vertical = vertical;
			this.baseScrollTo = baseScrollTo;
		}

		/// <summary>The child gets an unbounded size along the axis (or at least the frame's, to fill the viewport).</summary>
		public void MeasureChild(View child, int widthMeasureSpec, int heightMeasureSpec, bool fillViewport)
		{
			var lp = (ViewGroup.MarginLayoutParams)child.LayoutParameters;
			int unbounded = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			if (vertical)
			{
				int ws = ViewGroup.GetChildMeasureSpec(widthMeasureSpec, view.PaddingLeft + view.PaddingRight + lp.LeftMargin + lp.RightMargin, lp.Width);
				child.Measure(ws, lp.Height >= 0 ? View.MeasureSpec.MakeMeasureSpec(lp.Height, MeasureSpecMode.Exactly) : unbounded);
				int viewport = View.MeasureSpec.GetSize(heightMeasureSpec) - view.PaddingTop - view.PaddingBottom;
				if (fillViewport && View.MeasureSpec.GetMode(heightMeasureSpec) != MeasureSpecMode.Unspecified && child.MeasuredHeight < viewport)
					child.Measure(ws, View.MeasureSpec.MakeMeasureSpec(viewport, MeasureSpecMode.Exactly));
			}
			else
			{
				int hs = ViewGroup.GetChildMeasureSpec(heightMeasureSpec, view.PaddingTop + view.PaddingBottom + lp.TopMargin + lp.BottomMargin, lp.Height);
				child.Measure(lp.Width >= 0 ? View.MeasureSpec.MakeMeasureSpec(lp.Width, MeasureSpecMode.Exactly) : unbounded, hs);
				int viewport = View.MeasureSpec.GetSize(widthMeasureSpec) - view.PaddingLeft - view.PaddingRight;
				if (fillViewport && View.MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Unspecified && child.MeasuredWidth < viewport)
					child.Measure(View.MeasureSpec.MakeMeasureSpec(viewport, MeasureSpecMode.Exactly), hs);
			}
		}

		int MaxScroll
		{
			get
			{
				if (view.ChildCount == 0)
					return 0;
				var child = view.GetChildAt(0);
				return vertical
					? Math.Max(0, child.Height - (view.Height - view.PaddingTop - view.PaddingBottom))
					: Math.Max(0, child.Width - (view.Width - view.PaddingLeft - view.PaddingRight));
			}
		}

		/// <summary>Scrolls along the axis only, clamped to the child's extent (the tree is laid out first if due).</summary>
		public void ScrollTo(int x, int y)
		{
			(view.RootView as DecorView)?.EnsureLayout();
			if (view.ChildCount == 0)
				return;
			// Only the axis coordinate is clamped and set; the other argument is dropped and the
			// current scroll kept, whereas Android's ScrollView clamps both x and y to the child's
			// size and applies both.
			if (vertical)
				baseScrollTo(view.ScrollX, Math.Clamp(y, 0, MaxScroll));
			else
				baseScrollTo(Math.Clamp(x, 0, MaxScroll), view.ScrollY);
		}

		public void SmoothScrollTo(int x, int y, bool enabled)
		{
			(view.RootView as DecorView)?.EnsureLayout();
			smooth?.Cancel();
			smooth = null;
			if (!enabled)
			{
				ScrollTo(x, y);
				return;
			}
			int fromX = view.ScrollX, fromY = view.ScrollY;
			int toX = vertical ? fromX : Math.Clamp(x, 0, MaxScroll);
			int toY = vertical ? Math.Clamp(y, 0, MaxScroll) : fromY;
			if (toX == fromX && toY == fromY)
				return;
			// Every call animates over 250 ms with a quadratic ease-out. Android's scroller uses
			// its own easing, and when called within 250 ms of the previous smooth scroll it jumps
			// there at once instead.
			smooth = new FrameClock(0, SmoothScrollMillis, null,
				t =>
				{
					float f = 1 - (1 - t) * (1 - t);
					ScrollTo(fromX + (int)Math.Round((toX - fromX) * f), fromY + (int)Math.Round((toY - fromY) * f));
				},
				() => smooth = null);
			smooth.Start();
		}

		/// <summary>A finger on the view: the content follows its moves along the axis, within the
		/// child's extent; a finger put down stops a smooth scroll.</summary>
		public bool OnTouchEvent(MotionEvent e)
		{
			float at = vertical ? e.GetY() : e.GetX();
			if (e.Action == MotionEventActions.Down)
			{
				smooth?.Cancel();
				smooth = null;
				touchStart = at;
				scrollStart = vertical ? view.ScrollY : view.ScrollX;
			}
			else if (e.Action == MotionEventActions.Move || e.Action == MotionEventActions.Up)
			{
				// Moves apply at once with no touch slop, and Up only applies the last position.
				// Android starts a drag only past the touch slop and flings on a fast lift, which
				// this stub never does.
				int to = scrollStart + (int)Math.Round(touchStart - at);
				ScrollTo(vertical ? view.ScrollX : to, vertical ? to : view.ScrollY);
			}
			return true;
		}

		public void Reclamp()
		{
			if (vertical)
				baseScrollTo(view.ScrollX, Math.Clamp(view.ScrollY, 0, MaxScroll));
			else
				baseScrollTo(Math.Clamp(view.ScrollX, 0, MaxScroll), view.ScrollY);
		}
	}
}
