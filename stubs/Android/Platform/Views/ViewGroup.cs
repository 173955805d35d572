// Stand-in for Android.Views.ViewGroup of Mono.Android: keeps its children and their layout params,
// and measures them with Android's child measure specs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public abstract partial class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View>();
		bool clipChildren = true;
		bool clipToPadding = true;

		public ViewGroup(Context context)
			: base(context)
		{
		}

		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public int ChildCount => children.Count;

		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

		public int IndexOfChild(View child) => children.IndexOf(child);

		public Android.Animation.LayoutTransition LayoutTransition { get; set; }

		public bool ClipChildren => clipChildren;

		public bool ClipToPadding => clipToPadding;

		public void SetClipChildren(bool clipChildren) => this.clipChildren = clipChildren;

		public void SetClipToPadding(bool clipToPadding) => this.clipToPadding = clipToPadding;

		public virtual void AddView(View child) => AddView(child, -1);

		public virtual void AddView(View child, int index)
		{
			var p = child.LayoutParameters ?? GenerateDefaultLayoutParams();
			AddView(child, index, p);
		}

		public virtual void AddView(View child, int width, int height)
		{
			var p = GenerateDefaultLayoutParams();
			p.Width = width;
			p.Height = height;
			AddView(child, -1, p);
		}

		public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

		/// <summary>Params of another layout are converted to this one's kind (margins kept); a child
		/// that already has a parent is refused, as on Android.</summary>
		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			// Android throws IllegalArgumentException for a null child; this stub throws
			// ArgumentNullException.
			if (child == null)
				throw new ArgumentNullException(nameof(child));
			if (child.parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			if (!CheckLayoutParams(@params))
				@params = GenerateLayoutParams(@params);
			child.SetLayoutParamsInternal(@params);
			// An index beyond the count is taken as an append in this stub; Android throws
			// IndexOutOfBoundsException for it.
			if (index < 0 || index > children.Count)
				index = children.Count;
			children.Insert(index, child);
			child.parent = this;
			if (attachInfo != null)
				child.DispatchAttachedToWindow(attachInfo);
			RequestLayout();
			OnViewAdded(child);
		}

		public virtual void RemoveView(View view)
		{
			int index = children.IndexOf(view);
			if (index >= 0)
				RemoveViewAt(index);
		}

		public virtual void RemoveViewAt(int index)
		{
			var child = children[index];
			children.RemoveAt(index);
			if (child.attachInfo != null)
				child.DispatchDetachedFromWindow();
			child.parent = null;
			RequestLayout();
			OnViewRemoved(child);
		}

		public virtual void RemoveAllViews()
		{
			while (children.Count > 0)
				RemoveViewAt(children.Count - 1);
		}

		public virtual void BringChildToFront(View child)
		{
			if (children.Remove(child))
			{
				children.Add(child);
				RequestLayout();
			}
		}

		public virtual void OnViewAdded(View child)
		{
		}

		public virtual void OnViewRemoved(View child)
		{
		}

		protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

		protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;

		internal override View FindViewTraversal(int id)
		{
			if (Id == id)
				return this;
			foreach (var child in children)
			{
				var v = child.FindViewTraversal(id);
				if (v != null)
					return v;
			}
			return null;
		}

		internal override void DispatchAttachedToWindow(AttachInfo info)
		{
			base.DispatchAttachedToWindow(info);
			foreach (var child in children.ToArray())
				child.DispatchAttachedToWindow(info);
		}

		internal override void DispatchDetachedFromWindow()
		{
			foreach (var child in children.ToArray())
				child.DispatchDetachedFromWindow();
			base.DispatchDetachedFromWindow();
		}

		/// <summary>Draws the background, then the visible children at their frames.</summary>
		public override void Draw(Android.Graphics.Canvas canvas)
		{
			base.Draw(canvas);
			foreach (var child in children)
			{
				if (child.Visibility != ViewStates.Visible)
					continue;
				int save = canvas.Save();
				// Only the child's position and translation are applied; its scale, rotation,
				// alpha and any clipping are ignored in this stub, unlike Android.
				canvas.Translate(child.Left + child.TranslationX - ScrollX, child.Top + child.TranslationY - ScrollY);
				child.Draw(canvas);
				canvas.RestoreToCount(save);
			}
		}

		protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);

		/// <summary>Android's rule for a child's spec from the parent's spec, the space used and the
		/// child's layout size.</summary>
		public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
		{
			var specMode = MeasureSpec.GetMode(spec);
			int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
			int resultSize = 0;
			var resultMode = MeasureSpecMode.Unspecified;
			switch (specMode)
			{
				case MeasureSpecMode.Exactly:
					if (childDimension >= 0)
					{
						resultSize = childDimension;
						resultMode = MeasureSpecMode.Exactly;
					}
					else if (childDimension == LayoutParams.MatchParent)
					{
						resultSize = size;
						resultMode = MeasureSpecMode.Exactly;
					}
					else if (childDimension == LayoutParams.WrapContent)
					{
						resultSize = size;
						resultMode = MeasureSpecMode.AtMost;
					}
					break;
				case MeasureSpecMode.AtMost:
					if (childDimension >= 0)
					{
						resultSize = childDimension;
						resultMode = MeasureSpecMode.Exactly;
					}
					else
					{
						resultSize = size;
						resultMode = MeasureSpecMode.AtMost;
					}
					break;
				default:
					if (childDimension >= 0)
					{
						resultSize = childDimension;
						resultMode = MeasureSpecMode.Exactly;
					}
					break;
			}
			return MeasureSpec.MakeMeasureSpec(resultSize, resultMode);
		}

		protected virtual void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
		{
			var lp = child.LayoutParameters;
			var mp = lp as MarginLayoutParams;
			int mh = mp == null ? 0 : mp.LeftMargin + mp.RightMargin;
			int mv = mp == null ? 0 : mp.TopMargin + mp.BottomMargin;
			child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + mh + widthUsed, lp.Width),
				GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + mv + heightUsed, lp.Height));
		}

		internal IEnumerable<View> Children => children;

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public LayoutParams(LayoutParams source)
			{
				Width = source.Width;
				Height = source.Height;
			}

			protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public MarginLayoutParams(LayoutParams source)
				: base(source)
			{
			}

			public MarginLayoutParams(MarginLayoutParams source)
				: base(source)
			{
				LeftMargin = source.LeftMargin;
				TopMargin = source.TopMargin;
				RightMargin = source.RightMargin;
				BottomMargin = source.BottomMargin;
			}

			protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}
}
