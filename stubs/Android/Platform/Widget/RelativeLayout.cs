// Stand-in for Android.Widget.RelativeLayout of Mono.Android: children placed by rules relative to
// the parent and to siblings (by id), measured and positioned as Android does for these rules.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public class RelativeLayout : ViewGroup
	{
		const int NotSet = int.MinValue;
		public const int True = -1;

		public RelativeLayout(Context context)
			: base(context)
		{
		}

		protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new class LayoutParams : MarginLayoutParams
		{
			readonly int[] rules = new int[22];
			internal int L, T, R, B;

			public LayoutParams(int w, int h)
				: base(w, h)
			{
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
				Array.Copy(source.rules, rules, rules.Length);
				AlignWithParent = source.AlignWithParent;
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			/// <summary>When an anchor is missing, align with the parent instead.</summary>
			public bool AlignWithParent { get; set; }

			public void AddRule(LayoutRules verb) => rules[(int)verb] = True;

			public void AddRule(LayoutRules verb, int subject) => rules[(int)verb] = subject;

			public void RemoveRule(LayoutRules verb) => rules[(int)verb] = 0;

			public int[] GetRules() => (int[])rules.Clone();

			internal int Rule(LayoutRules verb) => rules[(int)verb];
		}

		protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p)
		{
			if (p is LayoutParams lp)
				return new LayoutParams(lp);
			if (p is MarginLayoutParams mp)
				return new LayoutParams(mp);
			return new LayoutParams(p);
		}

		/// <summary>
		/// StartOf, EndOf and the other start and end rules are kept in the rules array, but none
		/// of this stub's measuring reads them; Android turns them into left and right rules by the
		/// layout direction.
		/// </summary>
		static readonly LayoutRules[] AnchorRules =
		{
			LayoutRules.LeftOf, LayoutRules.RightOf, LayoutRules.AlignLeft, LayoutRules.AlignRight,
			LayoutRules.Above, LayoutRules.Below, LayoutRules.AlignTop, LayoutRules.AlignBottom, LayoutRules.AlignBaseline,
		};

		/// <summary>Children ordered so that each comes after the siblings its rules name.</summary>
		List<View> SortedChildren()
		{
			var all = Children.ToList();
			var result = new List<View>();
			var visited = new HashSet<View>();
			void Visit(View v)
			{
				// Android throws an IllegalStateException for a circular dependency between
				// siblings. This stub instead stops at a view it has already visited, so the views
				// in a cycle come out in whatever order the walk reached them.
				if (!visited.Add(v))
					return;
				var lp = (LayoutParams)v.LayoutParameters;
				foreach (var rule in AnchorRules)
				{
					int id = lp.Rule(rule);
					if (id == 0 || id == True)
						continue;
					var anchor = all.FirstOrDefault(c => c.Id == id && c != v);
					if (anchor != null)
						Visit(anchor);
				}
				result.Add(v);
			}
			foreach (var v in all)
				Visit(v);
			return result;
		}

		/// <summary>The sibling a rule names; a gone sibling passes on its own anchor for that rule.</summary>
		View RelatedView(LayoutParams lp, LayoutRules rule)
		{
			int id = lp.Rule(rule);
			var seen = new HashSet<int>();
			while (id != 0 && id != True && seen.Add(id))
			{
				var v = Children.FirstOrDefault(c => c.Id == id);
				if (v == null)
					return null;
				if (v.Visibility != ViewStates.Gone)
					return v;
				id = ((LayoutParams)v.LayoutParameters).Rule(rule);
			}
			return null;
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int myWidth = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? -1 : MeasureSpec.GetSize(widthMeasureSpec);
			int myHeight = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? -1 : MeasureSpec.GetSize(heightMeasureSpec);
			var sorted = SortedChildren().Where(c => c.Visibility != ViewStates.Gone).ToList();

			foreach (var child in sorted)
			{
				var lp = (LayoutParams)child.LayoutParameters;
				ApplyHorizontalRules(lp, myWidth);
				int ws = ChildSpec(lp.L, lp.R, lp.Width, lp.LeftMargin, lp.RightMargin, PaddingLeft, PaddingRight, myWidth);
				int hs;
				if (lp.Height >= 0)
					hs = MeasureSpec.MakeMeasureSpec(lp.Height, MeasureSpecMode.Exactly);
				else if (myHeight < 0)
					hs = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
				else
					hs = MeasureSpec.MakeMeasureSpec(Math.Max(0, myHeight - PaddingTop - PaddingBottom - lp.TopMargin - lp.BottomMargin),
						lp.Height == LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);
				child.Measure(ws, hs);
				Position(ref lp.L, ref lp.R, child.MeasuredWidth, lp.LeftMargin, PaddingLeft, myWidth,
					lp.Rule(LayoutRules.CenterHorizontal) != 0 || lp.Rule(LayoutRules.CenterInParent) != 0);
			}

			foreach (var child in sorted)
			{
				var lp = (LayoutParams)child.LayoutParameters;
				ApplyVerticalRules(lp, myHeight);
				int ws = ChildSpec(lp.L, lp.R, lp.Width, lp.LeftMargin, lp.RightMargin, PaddingLeft, PaddingRight, myWidth);
				int hs = ChildSpec(lp.T, lp.B, lp.Height, lp.TopMargin, lp.BottomMargin, PaddingTop, PaddingBottom, myHeight);
				child.Measure(ws, hs);
				Position(ref lp.T, ref lp.B, child.MeasuredHeight, lp.TopMargin, PaddingTop, myHeight,
					lp.Rule(LayoutRules.CenterVertical) != 0 || lp.Rule(LayoutRules.CenterInParent) != 0);
			}

			// Once Android knows a wrap-content size, it places again the children that center in
			// the parent or align to its right or bottom edge, this time against that size. This
			// stub skips that step, so with no known size such children stay at the start padding.
			int width = myWidth, height = myHeight;
			if (MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Exactly)
			{
				int right = 0;
				foreach (var child in sorted)
					right = Math.Max(right, ((LayoutParams)child.LayoutParameters).R + ((LayoutParams)child.LayoutParameters).RightMargin);
				width = ResolveSize(Math.Max(right + PaddingRight, SuggestedMinimumWidth), widthMeasureSpec);
			}
			if (MeasureSpec.GetMode(heightMeasureSpec) != MeasureSpecMode.Exactly)
			{
				int bottom = 0;
				foreach (var child in sorted)
					bottom = Math.Max(bottom, ((LayoutParams)child.LayoutParameters).B + ((LayoutParams)child.LayoutParameters).BottomMargin);
				height = ResolveSize(Math.Max(bottom + PaddingBottom, SuggestedMinimumHeight), heightMeasureSpec);
			}
			SetMeasuredDimension(width, height);
		}

		void ApplyHorizontalRules(LayoutParams lp, int myWidth)
		{
			lp.L = NotSet;
			lp.R = NotSet;
			var anchor = RelatedView(lp, LayoutRules.LeftOf);
			if (anchor != null)
				lp.R = ((LayoutParams)anchor.LayoutParameters).L - (((LayoutParams)anchor.LayoutParameters).LeftMargin + lp.RightMargin);
			else if (lp.AlignWithParent && lp.Rule(LayoutRules.LeftOf) != 0 && myWidth >= 0)
				lp.R = myWidth - PaddingRight - lp.RightMargin;

			anchor = RelatedView(lp, LayoutRules.RightOf);
			if (anchor != null)
				lp.L = ((LayoutParams)anchor.LayoutParameters).R + ((LayoutParams)anchor.LayoutParameters).RightMargin + lp.LeftMargin;
			else if (lp.AlignWithParent && lp.Rule(LayoutRules.RightOf) != 0)
				lp.L = PaddingLeft + lp.LeftMargin;

			anchor = RelatedView(lp, LayoutRules.AlignLeft);
			if (anchor != null)
				lp.L = ((LayoutParams)anchor.LayoutParameters).L + lp.LeftMargin;
			anchor = RelatedView(lp, LayoutRules.AlignRight);
			if (anchor != null)
				lp.R = ((LayoutParams)anchor.LayoutParameters).R - lp.RightMargin;

			if (lp.Rule(LayoutRules.AlignParentLeft) != 0)
				lp.L = PaddingLeft + lp.LeftMargin;
			if (lp.Rule(LayoutRules.AlignParentRight) != 0 && myWidth >= 0)
				lp.R = myWidth - PaddingRight - lp.RightMargin;
		}

		void ApplyVerticalRules(LayoutParams lp, int myHeight)
		{
			lp.T = NotSet;
			lp.B = NotSet;
			var anchor = RelatedView(lp, LayoutRules.Above);
			if (anchor != null)
				lp.B = ((LayoutParams)anchor.LayoutParameters).T - (((LayoutParams)anchor.LayoutParameters).TopMargin + lp.BottomMargin);
			else if (lp.AlignWithParent && lp.Rule(LayoutRules.Above) != 0 && myHeight >= 0)
				lp.B = myHeight - PaddingBottom - lp.BottomMargin;

			anchor = RelatedView(lp, LayoutRules.Below);
			if (anchor != null)
				lp.T = ((LayoutParams)anchor.LayoutParameters).B + ((LayoutParams)anchor.LayoutParameters).BottomMargin + lp.TopMargin;
			else if (lp.AlignWithParent && lp.Rule(LayoutRules.Below) != 0)
				lp.T = PaddingTop + lp.TopMargin;

			// AlignBaseline is taken as AlignTop here and matches the tops, while Android lines up
			// the text baselines of the two views.
			anchor = RelatedView(lp, LayoutRules.AlignTop) ?? RelatedView(lp, LayoutRules.AlignBaseline);
			if (anchor != null)
				lp.T = ((LayoutParams)anchor.LayoutParameters).T + lp.TopMargin;
			anchor = RelatedView(lp, LayoutRules.AlignBottom);
			if (anchor != null)
				lp.B = ((LayoutParams)anchor.LayoutParameters).B - lp.BottomMargin;

			if (lp.Rule(LayoutRules.AlignParentTop) != 0)
				lp.T = PaddingTop + lp.TopMargin;
			if (lp.Rule(LayoutRules.AlignParentBottom) != 0 && myHeight >= 0)
				lp.B = myHeight - PaddingBottom - lp.BottomMargin;
		}

		/// <summary>Android's spec for a child whose edges the rules may have fixed: both edges fixed
		/// give an exact size, else the child's own size within the space left.</summary>
		static int ChildSpec(int start, int end, int childSize, int startMargin, int endMargin, int startPadding, int endPadding, int mySize)
		{
			if (mySize < 0)
			{
				if (start != NotSet && end != NotSet)
					return MeasureSpec.MakeMeasureSpec(Math.Max(0, end - start), MeasureSpecMode.Exactly);
				if (childSize >= 0)
					return MeasureSpec.MakeMeasureSpec(childSize, MeasureSpecMode.Exactly);
				return MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			}
			int tempStart = start == NotSet ? startPadding + startMargin : start;
			int tempEnd = end == NotSet ? mySize - endPadding - endMargin : end;
			int maxAvailable = tempEnd - tempStart;
			if (start != NotSet && end != NotSet)
				return MeasureSpec.MakeMeasureSpec(Math.Max(0, maxAvailable), MeasureSpecMode.Exactly);
			if (childSize >= 0)
				return MeasureSpec.MakeMeasureSpec(maxAvailable >= 0 ? Math.Min(maxAvailable, childSize) : childSize, MeasureSpecMode.Exactly);
			if (childSize == LayoutParams.MatchParent)
				return MeasureSpec.MakeMeasureSpec(Math.Max(0, maxAvailable), MeasureSpecMode.Exactly);
			return maxAvailable >= 0
				? MeasureSpec.MakeMeasureSpec(maxAvailable, MeasureSpecMode.AtMost)
				: MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
		}

		static void Position(ref int start, ref int end, int size, int startMargin, int startPadding, int mySize, bool center)
		{
			if (start == NotSet && end != NotSet)
			{
				start = end - size;
			}
			else if (start != NotSet && end == NotSet)
			{
				end = start + size;
			}
			else if (start == NotSet && end == NotSet)
			{
				start = center && mySize >= 0 ? (mySize - size) / 2 : startPadding + startMargin;
				end = start + size;
			}
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			foreach (var child in Children)
			{
				if (child.Visibility == ViewStates.Gone)
					continue;
				var lp = (LayoutParams)child.LayoutParameters;
				child.Layout(lp.L, lp.T, lp.R, lp.B);
			}
		}
	}

	public enum LayoutRules
	{
		LeftOf = 0,
		RightOf = 1,
		Above = 2,
		Below = 3,
		AlignBaseline = 4,
		AlignLeft = 5,
		AlignTop = 6,
		AlignRight = 7,
		AlignBottom = 8,
		AlignParentLeft = 9,
		AlignParentTop = 10,
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
		CenterVertical = 15,
		StartOf = 16,
		EndOf = 17,
		AlignStart = 18,
		AlignEnd = 19,
		AlignParentStart = 20,
		AlignParentEnd = 21,
	}
}
