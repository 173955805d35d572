// Stand-in for Android.Views.Window of Mono.Android: an activity's window, whose decor view holds
// the content view and is laid out at the device's screen size on the main thread.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
	public abstract class Window : Java.Lang.Object
	{
		readonly Context context;
		DecorView decor;

		protected Window(Context context)
		{
			this.context = context;
		}

		protected Window(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>The window of an activity or dialog (made by their stand-ins).</summary>
		internal static Window Create(Context context) => new PhoneWindow(context);

		public Context Context => context;

		/// <summary>The window's root view: the content view is its only child.</summary>
		public View DecorView => decor ?? (decor = new DecorView(context));

		public View CurrentFocus => decor?.Info.Focused;

		public SoftInput SoftInputMode { get; private set; }

		public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

		public void SetBackgroundDrawable(Drawable drawable) => DecorView.Background = drawable;

		public void SetContentView(View view)
		{
			var root = (DecorView)DecorView;
			root.RemoveAllViews();
			root.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
		}

		public View FindViewById(int id) => DecorView.FindViewById(id);

		sealed class PhoneWindow : Window
		{
			public PhoneWindow(Context context)
				: base(context)
			{
			}
		}
	}

	/// <summary>The root of a window's tree: measures it at the screen size, lays it out, then calls
	/// the tree observer's listeners; all on the main thread, once per batch of changes.</summary>
	internal sealed class DecorView : FrameLayout
	{
		bool traversalScheduled;

		public DecorView(Context context)
			: base(context)
		{
			Info = new AttachInfo(this);
			DispatchAttachedToWindow(Info);
			ScheduleTraversal();
		}

		public AttachInfo Info { get; }

		public void ScheduleTraversal()
		{
			if (traversalScheduled)
				return;
			traversalScheduled = true;
			MainThread.Handler.Post(() =>
			{
				if (traversalScheduled)
					PerformTraversal();
			});
		}

		/// <summary>Runs a pending traversal now (for work that needs the layout done, such as scrolling).</summary>
		public void EnsureLayout()
		{
			if (traversalScheduled)
				PerformTraversal();
		}

		void PerformTraversal()
		{
			traversalScheduled = false;
			if (IsLayoutRequested)
			{
				int w = StandIn.Device.ScreenWidth, h = StandIn.Device.ScreenHeight;
				Measure(MeasureSpec.MakeMeasureSpec(w, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(h, MeasureSpecMode.Exactly));
				Layout(0, 0, w, h);
				Info.TreeObserver.DispatchOnGlobalLayout();
			}
			if (Info.ScrollChanged)
			{
				Info.ScrollChanged = false;
				Info.TreeObserver.DispatchOnScrollChanged();
			}
		}
	}

	public interface IViewManager : IJavaObject
	{
	}

	public interface IWindowManager : IViewManager
	{
		Display DefaultDisplay { get; }
	}

	/// <summary>The window manager the activity and the "window" system service hand out.</summary>
	internal sealed class WindowManagerStandIn : Java.Lang.Object, IWindowManager
	{
		static readonly Display display = new Display();

		public static IWindowManager Create() => new WindowManagerStandIn();

		public Display DefaultDisplay => display;
	}

	/// <summary>The device's screen (size and density from StandIn.Device).</summary>
	public class Display : Java.Lang.Object
	{
		internal Display()
		{
		}

		public void GetMetrics(Android.Util.DisplayMetrics outMetrics) => outMetrics.SetToDevice();
	}
}
