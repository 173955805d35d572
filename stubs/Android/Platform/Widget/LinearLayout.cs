// Stand-in for Android.Widget.LinearLayout of Mono.Android: children in a row or a column, with
// margins, gravity and weights shared out of the remaining space.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	/// <summary>
	/// Android's dividers and its measure-with-largest-child option have no counterpart in this
	/// stub.
	/// </summary>
	public class LinearLayout : ViewGroup
	{
		Orientation orientation = Orientation.Horizontal;
		GravityFlags gravity = GravityFlags.Top | GravityFlags.Left;
		int totalLength;

		public LinearLayout(Context context)
			: base(context)
		{
		}

		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Orientation Orientation
		{
			get => orientation;
			set
			{
				// Layout is requested even when the orientation is unchanged; Android requests it
				// only on a change.
				orientation = value;
				RequestLayout();
			}
		}

		public float WeightSum { get; set; } = -1f;

		public GravityFlags Gravity => gravity;

		public void SetGravity(GravityFlags gravity)
		{
			// Unlike Android, which requests layout only when the gravity changes, every call here
			// requests one.
			this.gravity = GravityPlacement.WithDefaults(gravity);
			RequestLayout();
		}

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public LayoutParams(int width, int height, float weight)
				: base(width, height)
			{
				Weight = weight;
			}

			public LayoutParams(ViewGroup.LayoutParams p)
				: base(p)
			{
			}

			public LayoutParams(MarginLayoutParams source)
				: base(source)
			{
			}

			public LayoutParams(LayoutParams source)
				: base(source)
			{
				Weight = source.Weight;
				Gravity = source.Gravity;
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			public float Weight { get; set; }

			public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
		}

		protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
			=> orientation == Orientation.Horizontal
				? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
				: new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

		protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
		{
			if (p is LayoutParams lp)
				return new LayoutParams(lp);
			if (p is MarginLayoutParams mp)
				return new LayoutParams(mp);
			return new LayoutParams(p);
		}

		// The measure and layout below are written once, along the main axis ("major") and across
		// it ("minor"), and work for both orientations.
		bool Vertical => orientation == Orientation.Vertical;

		int MajorSize(View v) => Vertical ? v.MeasuredHeight : v.MeasuredWidth;

		int MinorSize(View v) => Vertical ? v.MeasuredWidth : v.MeasuredHeight;

		int MajorMargins(LayoutParams lp) => Vertical ? lp.TopMargin + lp.BottomMargin : lp.LeftMargin + lp.RightMargin;

		int MinorMargins(LayoutParams lp) => Vertical ? lp.LeftMargin + lp.RightMargin : lp.TopMargin + lp.BottomMargin;

		int MajorDim(LayoutParams lp) => Vertical ? lp.Height : lp.Width;

		int MinorDim(LayoutParams lp) => Vertical ? lp.Width : lp.Height;

		int MajorPadding => Vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight;

		int MinorPadding => Vertical ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom;

		void MeasureChildAxes(View child, int majorSpec, int minorSpec)
		{
			if (Vertical)
				child.Measure(minorSpec, majorSpec);
			else
				child.Measure(majorSpec, minorSpec);
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int majorSpec = Vertical ? heightMeasureSpec : widthMeasureSpec;
			int minorSpec = Vertical ? widthMeasureSpec : heightMeasureSpec;
			var majorMode = MeasureSpec.GetMode(majorSpec);
			bool minorExact = MeasureSpec.GetMode(minorSpec) == MeasureSpecMode.Exactly;
			float totalWeight = 0;
			int maxMinor = 0;
			bool matchMinor = false;
			totalLength = 0;

			foreach (var child in Children)
			{
				if (child.Visibility == ViewStates.Gone)
					continue;
				var lp = (LayoutParams)child.LayoutParameters;
				totalWeight += lp.Weight;
				int childMinorSpec = GetChildMeasureSpec(minorSpec, MinorPadding + MinorMargins(lp), MinorDim(lp));
				if (majorMode == MeasureSpecMode.Exactly && MajorDim(lp) == 0 && lp.Weight > 0)
				{
					// Measured once the remaining space is known.
					totalLength += MajorMargins(lp);
				}
				else
				{
					int used = totalWeight == 0 ? totalLength : 0;
					int childMajorSpec = GetChildMeasureSpec(majorSpec, MajorPadding + MajorMargins(lp) + used, MajorDim(lp) == 0 && lp.Weight > 0 ? LayoutParams.WrapContent : MajorDim(lp));
					MeasureChildAxes(child, childMajorSpec, childMinorSpec);
					totalLength += MajorSize(child) + MajorMargins(lp);
				}
				if (!minorExact && MinorDim(lp) == LayoutParams.MatchParent)
					matchMinor = true;
				maxMinor = Math.Max(maxMinor, MinorSize(child) + MinorMargins(lp));
			}

			int majorSize = ResolveSize(Math.Max(totalLength + MajorPadding, Vertical ? SuggestedMinimumHeight : SuggestedMinimumWidth), majorSpec);
			int delta = majorSize - totalLength - MajorPadding;
			if (totalWeight > 0 && delta != 0)
			{
				float weightSum = WeightSum > 0 ? WeightSum : totalWeight;
				totalLength = 0;
				maxMinor = 0;
				foreach (var child in Children)
				{
					if (child.Visibility == ViewStates.Gone)
						continue;
					var lp = (LayoutParams)child.LayoutParameters;
					int childMinorSpec = GetChildMeasureSpec(minorSpec, MinorPadding + MinorMargins(lp), MinorDim(lp));
					if (lp.Weight > 0)
					{
						int share = (int)(lp.Weight * delta / weightSum);
						weightSum -= lp.Weight;
						delta -= share;
						bool measuredBefore = !(majorMode == MeasureSpecMode.Exactly && MajorDim(lp) == 0);
						int size = Math.Max(0, measuredBefore ? MajorSize(child) + share : share);
						MeasureChildAxes(child, MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly), childMinorSpec);
					}
					totalLength += MajorSize(child) + MajorMargins(lp);
					maxMinor = Math.Max(maxMinor, MinorSize(child) + MinorMargins(lp));
				}
			}

			int minorSize = ResolveSize(Math.Max(maxMinor + MinorPadding, Vertical ? SuggestedMinimumWidth : SuggestedMinimumHeight), minorSpec);
			if (Vertical)
				SetMeasuredDimension(minorSize, majorSize);
			else
				SetMeasuredDimension(majorSize, minorSize);

			// Children that match the parent across the axis take the size the layout ended up with.
			if (matchMinor)
			{
				int exactMinor = MeasureSpec.MakeMeasureSpec(minorSize, MeasureSpecMode.Exactly);
				foreach (var child in Children)
				{
					if (child.Visibility == ViewStates.Gone)
						continue;
					var lp = (LayoutParams)child.LayoutParameters;
					if (MinorDim(lp) != LayoutParams.MatchParent)
						continue;
					MeasureChildAxes(child, MeasureSpec.MakeMeasureSpec(MajorSize(child), MeasureSpecMode.Exactly),
						GetChildMeasureSpec(exactMinor, MinorPadding + MinorMargins(lp), LayoutParams.MatchParent));
				}
			}
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			int width = r - l, height = b - t;
			if (Vertical)
			{
				int childTop = GravityPlacement.VerticalOffset(gravity, PaddingTop, height - PaddingBottom, totalLength, 0, 0);
				foreach (var child in Children)
				{
					if (child.Visibility == ViewStates.Gone)
						continue;
					var lp = (LayoutParams)child.LayoutParameters;
					var g = (int)lp.Gravity == -1 ? gravity : lp.Gravity;
					int childLeft = GravityPlacement.HorizontalOffset(g, PaddingLeft, width - PaddingRight, child.MeasuredWidth, lp.LeftMargin, lp.RightMargin);
					childTop += lp.TopMargin;
					child.Layout(childLeft, childTop, childLeft + child.MeasuredWidth, childTop + child.MeasuredHeight);
					childTop += child.MeasuredHeight + lp.BottomMargin;
				}
			}
			else
			{
				// Children always run left to right and are not aligned on text baselines; Android
				// reverses a row in a right-to-left layout and, by default, aligns a row's
				// children on their baselines.
				int childLeft = GravityPlacement.HorizontalOffset(gravity, PaddingLeft, width - PaddingRight, totalLength, 0, 0);
				foreach (var child in Children)
				{
					if (child.Visibility == ViewStates.Gone)
						continue;
					var lp = (LayoutParams)child.LayoutParameters;
					var g = (int)lp.Gravity == -1 ? gravity : lp.Gravity;
					int childTop = GravityPlacement.VerticalOffset(g, PaddingTop, height - PaddingBottom, child.MeasuredHeight, lp.TopMargin, lp.BottomMargin);
					childLeft += lp.LeftMargin;
					child.Layout(childLeft, childTop, childLeft + child.MeasuredWidth, childTop + child.MeasuredHeight);
					childLeft += child.MeasuredWidth + lp.RightMargin;
				}
			}
		}
	}

	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}
}
