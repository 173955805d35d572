// Stand-in for Android.Widget.FrameLayout of Mono.Android: children stacked in its frame, placed
// by their gravity and margins.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public partial class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context)
			: base(context)
		{
		}

		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new class LayoutParams : MarginLayoutParams
		{
			public const int UnspecifiedGravity = -1;

			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public LayoutParams(int width, int height, GravityFlags gravity)
				: base(width, height)
			{
				Gravity = gravity;
			}

			public LayoutParams(ViewGroup.LayoutParams source)
				: base(source)
			{
			}

			public LayoutParams(MarginLayoutParams source)
				: base(source)
			{
			}

			public LayoutParams(LayoutParams source)
				: base(source)
			{
				Gravity = source.Gravity;
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			public GravityFlags Gravity { get; set; } = (GravityFlags)UnspecifiedGravity;
		}

		protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

		protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
		{
			if (p is LayoutParams fp)
				return new LayoutParams(fp);
			if (p is MarginLayoutParams mp)
				return new LayoutParams(mp);
			return new LayoutParams(p);
		}

		/// <summary>Measures children with their margins; the frame takes the largest child (or the
		/// exact size asked), and match-parent children are then stretched to the frame.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// Android's FrameLayout also counts its foreground drawable's minimum size and
			// padding, and can be set to measure Gone children too; this stub has neither.
			bool measureMatchParent = MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Exactly
				|| MeasureSpec.GetMode(heightMeasureSpec) != MeasureSpecMode.Exactly;
			var matchParentChildren = new List<View>();
			int maxWidth = 0, maxHeight = 0;
			foreach (var child in Children)
			{
				if (child.Visibility == ViewStates.Gone)
					continue;
				MeasureChildForFrame(child, widthMeasureSpec, heightMeasureSpec);
				var lp = (MarginLayoutParams)child.LayoutParameters;
				maxWidth = Math.Max(maxWidth, child.MeasuredWidth + lp.LeftMargin + lp.RightMargin);
				maxHeight = Math.Max(maxHeight, child.MeasuredHeight + lp.TopMargin + lp.BottomMargin);
				if (measureMatchParent && (lp.Width == LayoutParams.MatchParent || lp.Height == LayoutParams.MatchParent))
					matchParentChildren.Add(child);
			}
			maxWidth = Math.Max(maxWidth + PaddingLeft + PaddingRight, SuggestedMinimumWidth);
			maxHeight = Math.Max(maxHeight + PaddingTop + PaddingBottom, SuggestedMinimumHeight);
			SetMeasuredDimension(ResolveSize(maxWidth, widthMeasureSpec), ResolveSize(maxHeight, heightMeasureSpec));

			if (matchParentChildren.Count > 1)
			{
				foreach (var child in matchParentChildren)
				{
					var lp = (MarginLayoutParams)child.LayoutParameters;
					int ws = lp.Width == LayoutParams.MatchParent
						? MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasuredWidth - PaddingLeft - PaddingRight - lp.LeftMargin - lp.RightMargin), MeasureSpecMode.Exactly)
						: GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + lp.LeftMargin + lp.RightMargin, lp.Width);
					int hs = lp.Height == LayoutParams.MatchParent
						? MeasureSpec.MakeMeasureSpec(Math.Max(0, MeasuredHeight - PaddingTop - PaddingBottom - lp.TopMargin - lp.BottomMargin), MeasureSpecMode.Exactly)
						: GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + lp.TopMargin + lp.BottomMargin, lp.Height);
					child.Measure(ws, hs);
				}
			}
		}

		/// <summary>How a child is measured inside the frame (scroll views leave one axis unbounded).</summary>
		internal virtual void MeasureChildForFrame(View child, int widthMeasureSpec, int heightMeasureSpec)
			=> MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			int parentLeft = PaddingLeft, parentRight = right - left - PaddingRight;
			int parentTop = PaddingTop, parentBottom = bottom - top - PaddingBottom;
			foreach (var child in Children)
			{
				if (child.Visibility == ViewStates.Gone)
					continue;
				var lp = (LayoutParams)child.LayoutParameters;
				int w = child.MeasuredWidth, h = child.MeasuredHeight;
				var gravity = (int)lp.Gravity == LayoutParams.UnspecifiedGravity ? GravityFlags.Top | GravityFlags.Left : lp.Gravity;
				int childLeft = GravityPlacement.HorizontalOffset(gravity, parentLeft, parentRight, w, lp.LeftMargin, lp.RightMargin);
				int childTop = GravityPlacement.VerticalOffset(gravity, parentTop, parentBottom, h, lp.TopMargin, lp.BottomMargin);
				child.Layout(childLeft, childTop, childLeft + w, childTop + h);
			}
		}
	}

	/// <summary>Android's placement of a box of a given size in a span by gravity and margins.</summary>
	internal static class GravityPlacement
	{
		/// <summary>Left and Top where the gravity gives no horizontal or vertical part, as Android's setGravity does.</summary>
		public static GravityFlags WithDefaults(GravityFlags gravity)
		{
			// Android adds Start here rather than Left; the two place alike, since Start masked by
			// HorizontalGravityMask reads as Left in the offsets below.
			if (((int)gravity & (int)GravityFlags.HorizontalGravityMask) == 0)
				gravity |= GravityFlags.Left;
			if (((int)gravity & (int)GravityFlags.VerticalGravityMask) == 0)
				gravity |= GravityFlags.Top;
			return gravity;
		}

		/// <summary>
		/// Layout direction is never consulted: Start and End place as Left and Right, where
		/// Android mirrors them in a right-to-left layout.
		/// </summary>
		public static int HorizontalOffset(GravityFlags gravity, int start, int end, int size, int startMargin, int endMargin)
		{
			switch ((int)gravity & (int)GravityFlags.HorizontalGravityMask)
			{
				case (int)GravityFlags.CenterHorizontal:
					return start + (end - start - size) / 2 + startMargin - endMargin;
				case (int)GravityFlags.Right:
					return end - size - endMargin;
				default:
					return start + startMargin;
			}
		}

		public static int VerticalOffset(GravityFlags gravity, int start, int end, int size, int startMargin, int endMargin)
		{
			switch ((int)gravity & (int)GravityFlags.VerticalGravityMask)
			{
				case (int)GravityFlags.CenterVertical:
					return start + (end - start - size) / 2 + startMargin - endMargin;
				case (int)GravityFlags.Bottom:
					return end - size - endMargin;
				default:
					return start + startMargin;
			}
		}
	}
}
