// Stand-in for Android.Views.View of Mono.Android: keeps its state (id, visibility, alpha, padding,
// layout params, listeners, frame from a simple layout pass); nothing is drawn.
using System;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views.Animations;

namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
		public const int NoId = -1;

		static int nextGeneratedId = 1;

		readonly Context context;
		int id = NoId;
		ViewStates visibility = ViewStates.Visible;
		bool enabled = true;
		bool clickable;
		bool longClickable;
		bool focusable;
		bool pressed;
		bool selected;
		float alpha = 1f;
		Drawable background;
		ViewGroup.LayoutParams layoutParams;
		ViewTreeObserver floatingObserver;
		ViewPropertyAnimator animator;
		IOnClickListener onClickListener;
		IOnLongClickListener onLongClickListener;
		IOnTouchListener onTouchListener;
		int left, top, right, bottom;
		int measuredWidth, measuredHeight;
		int minimumWidth, minimumHeight;
		int scrollX, scrollY;
		internal bool layoutRequested = true;
		internal IViewParent parent;
		internal View.AttachInfo attachInfo;

		public View(Context context)
		{
			this.context = context;
		}

		protected View(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>A new id that the app's resource ids do not use (Android counts up from 1).</summary>
		public static int GenerateViewId() => Interlocked.Increment(ref nextGeneratedId) - 1;

		public Context Context => context;

		public Resources Resources => context?.Resources;

		public virtual int Id
		{
			get => id;
			set => id = value;
		}

		public Java.Lang.Object Tag { get; set; }

		public string ContentDescription { get; set; }

		public virtual ViewStates Visibility
		{
			get => visibility;
			set
			{
				if (visibility == value)
					return;
				bool layoutChange = visibility == ViewStates.Gone || value == ViewStates.Gone;
				visibility = value;
				if (layoutChange)
					RequestLayout();
			}
		}

		/// <summary>True when this view and all its ancestors are visible and it is attached to a window.</summary>
		public bool IsShown
		{
			get
			{
				View v = this;
				while (v != null)
				{
					if (v.visibility != ViewStates.Visible)
						return false;
					if (v.parent == null)
						return v.attachInfo != null;
					// A parent that is not a View ends this walk and gives false in this stub;
					// Android returns true as soon as it reaches such a parent.
					v = v.parent as View;
				}
				return false;
			}
		}

		public virtual bool Enabled
		{
			get => enabled;
			set
			{
				enabled = value;
				RefreshDrawableState();
			}
		}

		public bool Clickable
		{
			get => clickable;
			set => clickable = value;
		}

		public bool LongClickable
		{
			get => longClickable;
			set => longClickable = value;
		}

		public bool Focusable
		{
			get => focusable;
			set => focusable = value;
		}

		public bool FocusableInTouchMode { get; set; }

		public virtual bool Pressed
		{
			get => pressed;
			set
			{
				pressed = value;
				RefreshDrawableState();
			}
		}

		public virtual bool Selected
		{
			get => selected;
			set
			{
				selected = value;
				RefreshDrawableState();
			}
		}

		// Android's ids of the view states (android.R.attr.state_*), as state-list drawables match them.
		internal const int StateFocused = 16842908;
		internal const int StateEnabled = 16842910;
		internal const int StateChecked = 16842912;
		internal const int StateSelected = 16842913;
		internal const int StatePressed = 16842919;

		/// <summary>The states of the view, for drawables that change with them.</summary>
		public int[] GetDrawableState()
		{
			// Only these four states and those a subclass adds are reported in this stub;
			// Android's list also carries others, such as window focus, activated and hovered.
			var states = new System.Collections.Generic.List<int>();
			if (enabled)
				states.Add(StateEnabled);
			if (pressed)
				states.Add(StatePressed);
			if (selected)
				states.Add(StateSelected);
			if (IsFocused)
				states.Add(StateFocused);
			AddDrawableStates(states);
			return states.ToArray();
		}

		/// <summary>Adds the states of a subclass (checked...) after the view's own.</summary>
		internal virtual void AddDrawableStates(System.Collections.Generic.List<int> states)
		{
		}

		public void RefreshDrawableState() => background?.SetState(GetDrawableState());

		public float Alpha
		{
			get => alpha;
			set => alpha = value;
		}

		public float TranslationX { get; set; }

		public float TranslationY { get; set; }

		public float ScaleX { get; set; } = 1f;

		public float ScaleY { get; set; } = 1f;

		public float Rotation { get; set; }

		public float Elevation { get; set; }

		public bool HorizontalScrollBarEnabled { get; set; } = true;

		public bool VerticalScrollBarEnabled { get; set; } = true;

		/// <summary>Left edge plus the translation, as Android's getX().</summary>
		public float GetX() => left + TranslationX;

		public void SetX(float x) => TranslationX = x - left;

		public float GetY() => top + TranslationY;

		public void SetY(float y) => TranslationY = y - top;

		// ---- background and padding ----

		public Drawable Background
		{
			get => background;
			set
			{
				// The drawable's own padding is not copied onto the view in this stub, unlike
				// Android, which applies it.
				background = value;
				RefreshDrawableState();
				RequestLayout();
			}
		}

		[Obsolete("deprecated")]
		public void SetBackgroundDrawable(Drawable d) => Background = d;

		public virtual void SetBackgroundColor(Color color)
		{
			if (background is ColorDrawable cd)
				cd.Color = color;
			else
				Background = new ColorDrawable(color);
		}

		public int PaddingLeft { get; private set; }

		public int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		public int PaddingBottom { get; private set; }

		public virtual void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
			RequestLayout();
		}

		public int MinimumWidth => minimumWidth;

		public int MinimumHeight => minimumHeight;

		public void SetMinimumWidth(int minWidth)
		{
			minimumWidth = minWidth;
			RequestLayout();
		}

		public void SetMinimumHeight(int minHeight)
		{
			minimumHeight = minHeight;
			RequestLayout();
		}

		// ---- tree ----

		public IViewParent Parent => parent;

		public View RootView
		{
			get
			{
				View v = this;
				while (v.parent is View p)
					v = p;
				return v;
			}
		}

		public bool IsAttachedToWindow => attachInfo != null;

		/// <summary>The token of the window the view is attached to; null when detached.</summary>
		public Android.OS.IBinder WindowToken => attachInfo?.WindowToken;

		public ViewGroup.LayoutParams LayoutParameters
		{
			get => layoutParams;
			set
			{
				// On Android a null here surfaces as Java.Lang.NullPointerException; this stub
				// throws ArgumentNullException.
				layoutParams = value ?? throw new ArgumentNullException(nameof(value), "Layout parameters cannot be null");
				RequestLayout();
			}
		}

		internal void SetLayoutParamsInternal(ViewGroup.LayoutParams p) => layoutParams = p;

		public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);

		public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

		internal virtual View FindViewTraversal(int id) => this.id == id ? this : null;

		public ViewTreeObserver ViewTreeObserver
		{
			get
			{
				if (attachInfo != null)
					return attachInfo.TreeObserver;
				return floatingObserver ?? (floatingObserver = new ViewTreeObserver());
			}
		}

		internal virtual void DispatchAttachedToWindow(AttachInfo info)
		{
			attachInfo = info;
			if (floatingObserver != null)
			{
				info.TreeObserver.Merge(floatingObserver);
				floatingObserver = null;
			}
			OnAttachedToWindow();
		}

		internal virtual void DispatchDetachedFromWindow()
		{
			OnDetachedFromWindow();
			if (attachInfo != null && attachInfo.Focused == this)
				attachInfo.Focused = null;
			attachInfo = null;
		}

		protected virtual void OnAttachedToWindow()
		{
		}

		protected virtual void OnDetachedFromWindow()
		{
		}

		/// <summary>The part of the window not covered by system decorations or the keyboard: the whole screen here.</summary>
		public void GetWindowVisibleDisplayFrame(Rect outRect)
		{
			outRect.Set(0, 0, StandIn.Device.ScreenWidth, StandIn.Device.ScreenHeight);
		}

		// ---- click, long click, touch ----

		public interface IOnClickListener : IJavaObject
		{
			void OnClick(View v);
		}

		public interface IOnLongClickListener : IJavaObject
		{
			bool OnLongClick(View v);
		}

		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch(View v, MotionEvent e);
		}

		public interface IOnFocusChangeListener : IJavaObject
		{
			void OnFocusChange(View v, bool hasFocus);
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }

			public MotionEvent Event { get; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}

		public class ScrollChangeEventArgs : EventArgs
		{
			public ScrollChangeEventArgs(int scrollX, int scrollY, int oldScrollX, int oldScrollY)
			{
				ScrollX = scrollX;
				ScrollY = scrollY;
				OldScrollX = oldScrollX;
				OldScrollY = oldScrollY;
			}

			public int ScrollX { get; }
			public int ScrollY { get; }
			public int OldScrollX { get; }
			public int OldScrollY { get; }
		}

		// The events share the listener slot with Set*Listener, as the Java side has one slot each.
		sealed class ClickImplementor : Java.Lang.Object, IOnClickListener
		{
			public EventHandler Handler;

			public void OnClick(View v) => Handler?.Invoke(v, EventArgs.Empty);
		}

		sealed class LongClickImplementor : Java.Lang.Object, IOnLongClickListener
		{
			public EventHandler<LongClickEventArgs> Handler;

			public bool OnLongClick(View v)
			{
				var args = new LongClickEventArgs(true);
				Handler?.Invoke(v, args);
				return args.Handled;
			}
		}

		sealed class TouchImplementor : Java.Lang.Object, IOnTouchListener
		{
			public EventHandler<TouchEventArgs> Handler;

			public bool OnTouch(View v, MotionEvent e)
			{
				var args = new TouchEventArgs(true, e);
				Handler?.Invoke(v, args);
				return args.Handled;
			}
		}

		sealed class FocusChangeImplementor : Java.Lang.Object, IOnFocusChangeListener
		{
			public EventHandler<FocusChangeEventArgs> Handler;

			public void OnFocusChange(View v, bool hasFocus) => Handler?.Invoke(v, new FocusChangeEventArgs(hasFocus));
		}

		public event EventHandler Click
		{
			add
			{
				if (!(onClickListener is ClickImplementor impl))
					SetOnClickListener(impl = new ClickImplementor());
				impl.Handler += value;
			}
			remove
			{
				if (onClickListener is ClickImplementor impl)
				{
					impl.Handler -= value;
					if (impl.Handler == null)
						onClickListener = null;
				}
			}
		}

		public event EventHandler<LongClickEventArgs> LongClick
		{
			add
			{
				if (!(onLongClickListener is LongClickImplementor impl))
					SetOnLongClickListener(impl = new LongClickImplementor());
				impl.Handler += value;
			}
			remove
			{
				if (onLongClickListener is LongClickImplementor impl)
				{
					impl.Handler -= value;
					if (impl.Handler == null)
						onLongClickListener = null;
				}
			}
		}

		public event EventHandler<TouchEventArgs> Touch
		{
			add
			{
				if (!(onTouchListener is TouchImplementor impl))
					SetOnTouchListener(impl = new TouchImplementor());
				impl.Handler += value;
			}
			remove
			{
				if (onTouchListener is TouchImplementor impl)
				{
					impl.Handler -= value;
					if (impl.Handler == null)
						onTouchListener = null;
				}
			}
		}

		IOnFocusChangeListener onFocusChangeListener;

		public event EventHandler<FocusChangeEventArgs> FocusChange
		{
			add
			{
				if (!(onFocusChangeListener is FocusChangeImplementor impl))
					onFocusChangeListener = impl = new FocusChangeImplementor();
				impl.Handler += value;
			}
			remove
			{
				if (onFocusChangeListener is FocusChangeImplementor impl)
				{
					impl.Handler -= value;
					if (impl.Handler == null)
						onFocusChangeListener = null;
				}
			}
		}

		public void SetOnFocusChangeListener(IOnFocusChangeListener l) => onFocusChangeListener = l;

		public event EventHandler<ScrollChangeEventArgs> ScrollChange;

		/// <summary>Setting a listener makes the view clickable, as on Android.</summary>
		public virtual void SetOnClickListener(IOnClickListener l)
		{
			if (l != null)
				clickable = true;
			onClickListener = l;
		}

		public virtual void SetOnLongClickListener(IOnLongClickListener l)
		{
			if (l != null)
				longClickable = true;
			onLongClickListener = l;
		}

		public void SetOnTouchListener(IOnTouchListener l) => onTouchListener = l;

		public bool HasOnClickListeners => onClickListener != null;

		/// <summary>Calls the click listener (or Click handlers); true when there was one.</summary>
		public virtual bool PerformClick()
		{
			var l = onClickListener;
			if (l == null)
				return false;
			l.OnClick(this);
			return true;
		}

		/// <summary>Calls the long-click listener (or LongClick handlers); true when it consumed the press.</summary>
		public virtual bool PerformLongClick()
		{
			var l = onLongClickListener;
			// Without a consuming listener nothing more happens in this stub; Android then tries
			// to show a context menu.
			return l != null && l.OnLongClick(this);
		}

		/// <summary>The touch listener first, then OnTouchEvent, as Android dispatches to one view.</summary>
		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (onTouchListener != null && enabled && onTouchListener.OnTouch(this, e))
				return true;
			return OnTouchEvent(e);
		}

		/// <summary>Android's default handling: pressed on down; on up a click if enabled and
		/// clickable. A disabled clickable view consumes the event and does nothing.</summary>
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			bool isClickable = clickable || longClickable;
			if (!enabled)
			{
				if (e.Action == MotionEventActions.Up && pressed)
					Pressed = false;
				return isClickable;
			}
			if (!isClickable)
				return false;
			switch (e.Action)
			{
				case MotionEventActions.Down:
					// In this stub, focus is taken on Down and the tap still clicks on Up; Android
					// takes focus on Up and skips that tap's click when it did. No long-press
					// timer is started, so holding a finger down never calls PerformLongClick, and
					// Move is not checked against the view's bounds.
					Pressed = true;
					if (focusable && FocusableInTouchMode)
						RequestFocus();
					break;
				case MotionEventActions.Up:
					if (pressed)
					{
						Pressed = false;
						// The click runs at once in this stub; Android posts it to run after the
						// Up has been handled.
						if (clickable)
							PerformClick();
					}
					break;
				case MotionEventActions.Cancel:
					Pressed = false;
					break;
			}
			return true;
		}

		// ---- focus ----

		public bool IsFocused => attachInfo != null && attachInfo.Focused == this;

		public virtual bool HasFocus => IsFocused;

		public bool RequestFocus()
		{
			if (!focusable || visibility != ViewStates.Visible || attachInfo == null)
				return false;
			var old = attachInfo.Focused;
			if (old == this)
				return true;
			attachInfo.Focused = this;
			old?.onFocusChangeListener?.OnFocusChange(old, false);
			onFocusChangeListener?.OnFocusChange(this, true);
			return true;
		}

		public void ClearFocus()
		{
			if (!IsFocused)
				return;
			attachInfo.Focused = null;
			onFocusChangeListener?.OnFocusChange(this, false);
		}

		// ---- scrolling ----

		public int ScrollX
		{
			get => scrollX;
			set => ScrollTo(value, scrollY);
		}

		public int ScrollY
		{
			get => scrollY;
			set => ScrollTo(scrollX, value);
		}

		public virtual void ScrollTo(int x, int y)
		{
			if (x == scrollX && y == scrollY)
				return;
			int oldX = scrollX, oldY = scrollY;
			scrollX = x;
			scrollY = y;
			OnScrollChanged(scrollX, scrollY, oldX, oldY);
		}

		public void ScrollBy(int x, int y) => ScrollTo(scrollX + x, scrollY + y);

		/// <summary>Raises ScrollChange; the tree's scroll-changed listeners hear of it at the next
		/// layout traversal, as on Android.</summary>
		protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt)
		{
			ScrollChange?.Invoke(this, new ScrollChangeEventArgs(l, t, oldl, oldt));
			if (attachInfo != null)
			{
				attachInfo.ScrollChanged = true;
				attachInfo.Root.ScheduleTraversal();
			}
		}

		// ---- measure and layout ----

		public int Left => left;

		public int Top => top;

		public int Right => right;

		public int Bottom => bottom;

		public int Width => right - left;

		public int Height => bottom - top;

		public int MeasuredWidth => measuredWidth;

		public int MeasuredHeight => measuredHeight;

		public bool IsLayoutRequested => layoutRequested;

		/// <summary>
		/// OnMeasure runs on every call in this stub; Android skips it when the specs equal the
		/// last ones and no layout was requested.
		/// </summary>
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

		/// <summary>Android's default: the spec's size, or the suggested minimum when unspecified.</summary>
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			SetMeasuredDimension(GetDefaultSize(SuggestedMinimumWidth, widthMeasureSpec),
				GetDefaultSize(SuggestedMinimumHeight, heightMeasureSpec));
		}

		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
		{
			this.measuredWidth = measuredWidth;
			this.measuredHeight = measuredHeight;
		}

		protected int SuggestedMinimumWidth => Math.Max(minimumWidth, background?.MinimumWidth ?? 0);

		protected int SuggestedMinimumHeight => Math.Max(minimumHeight, background?.MinimumHeight ?? 0);

		public static int GetDefaultSize(int size, int measureSpec)
		{
			var mode = MeasureSpec.GetMode(measureSpec);
			return mode == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
		}

		/// <summary>The desired size, limited by an at-most spec, replaced by an exact one.</summary>
		public static int ResolveSize(int size, int measureSpec)
		{
			var mode = MeasureSpec.GetMode(measureSpec);
			int specSize = MeasureSpec.GetSize(measureSpec);
			switch (mode)
			{
				case MeasureSpecMode.AtMost:
					return Math.Min(size, specSize);
				case MeasureSpecMode.Exactly:
					return specSize;
				default:
					return size;
			}
		}

		public void Layout(int l, int t, int r, int b)
		{
			bool changed = l != left || t != top || r != right || b != bottom;
			left = l;
			top = t;
			right = r;
			bottom = b;
			if (changed || layoutRequested)
				OnLayout(changed, l, t, r, b);
			layoutRequested = false;
		}

		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
		}

		/// <summary>Marks this view and its ancestors for layout; a window root lays the tree out on
		/// the main thread soon after.</summary>
		public virtual void RequestLayout()
		{
			layoutRequested = true;
			if (parent != null)
				parent.RequestLayout();
			else
				attachInfo?.Root.ScheduleTraversal();
		}

		/// <summary>
		/// Invalidate and PostInvalidate are empty in this stub; on Android they schedule a redraw.
		/// </summary>
		public void Invalidate()
		{
		}

		public void PostInvalidate()
		{
		}

		public static class MeasureSpec
		{
			const int ModeMask = 3 << 30;

			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

			public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
		}

		// ---- drawing (nothing is drawn: a blank bitmap of the view's size) ----

		Bitmap drawingCache;

		public bool DrawingCacheEnabled { get; set; }

		public void BuildDrawingCache() => BuildDrawingCache(false);

		public void BuildDrawingCache(bool autoScale)
		{
			int w = Width, h = Height;
			drawingCache = w > 0 && h > 0 ? Bitmap.CreateBitmap(w, h, Bitmap.Config.Argb8888) : null;
			if (drawingCache != null)
				Draw(new Canvas(drawingCache));
		}

		public Bitmap GetDrawingCache(bool autoScale)
		{
			// Once built, the cache is returned as it is, even after the view changes size or
			// state, until DestroyDrawingCache; Android rebuilds it once the view has been
			// invalidated.
			if (drawingCache == null && DrawingCacheEnabled)
				BuildDrawingCache(autoScale);
			return drawingCache;
		}

		public Bitmap DrawingCache => GetDrawingCache(false);

		public void DestroyDrawingCache() => drawingCache = null;

		/// <summary>Draws the background only; views have no renderer here.</summary>
		public virtual void Draw(Canvas canvas)
		{
			if (background == null)
				return;
			background.SetBounds(0, 0, Width, Height);
			background.Draw(canvas);
		}

		// ---- animation ----

		public ViewPropertyAnimator Animate() => animator ?? (animator = new ViewPropertyAnimator(this));

		public Android.Views.Animations.Animation Animation { get; set; }

		public void StartAnimation(Android.Views.Animations.Animation animation)
		{
			Animation?.Cancel();
			animation.Run();
			Animation = animation;
		}

		public void ClearAnimation()
		{
			var a = Animation;
			Animation = null;
			a?.Cancel();
		}

		// ---- threading ----

		public bool Post(Action action) => MainThread.Handler.Post(action);

		/// <summary>
		/// Post and PostDelayed always go to the main looper, even while the view is detached;
		/// Android holds such actions until the view is attached.
		/// </summary>
		public bool PostDelayed(Action action, long delayMillis) => MainThread.Handler.PostDelayed(action, delayMillis);

		public bool RemoveCallbacks(Action action)
		{
			MainThread.Handler.RemoveCallbacks(action);
			return true;
		}

		public override string ToString()
		{
			// Only the type name and a hex id are given here; Android's text also carries the
			// hash, flags and frame.
			var name = GetType().FullName;
			return id == NoId ? name : name + "{#" + id.ToString("x") + "}";
		}

		/// <summary>What a view attached to a window shares with the tree: the root, the tree observer, the focus.</summary>
		internal sealed class AttachInfo
		{
			public AttachInfo(DecorView root)
			{
				Root = root;
			}

			public readonly DecorView Root;
			public readonly ViewTreeObserver TreeObserver = new ViewTreeObserver();
			public readonly Android.OS.IBinder WindowToken = new Android.OS.Binder();
			public View Focused;
			public bool ScrollChanged;
		}
	}

	public interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }

		void RequestLayout();
	}

	/// <summary>The main thread's handler that views post to.</summary>
	internal static class MainThread
	{
		static Android.OS.Handler handler;

		public static Android.OS.Handler Handler => handler ?? (handler = new Android.OS.Handler(Android.OS.Looper.MainLooper));
	}
}
