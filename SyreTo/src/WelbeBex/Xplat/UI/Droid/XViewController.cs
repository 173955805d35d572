using System;
using Android.App;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A screen's controller. Its view is loaded once (OnViewLoadedShared, then
	/// OnViewLoadedNative), appears (Appearing, then Appeared) every time it is shown - set as
	/// content, pushed, popped back to, presented, or uncovered by a dismissal - and disappears
	/// (Disappearing, then Disappeared) when it is covered or removed. A controller popped or
	/// dismissed is unloaded (OnViewUnloadedShared, then OnViewUnloadedNative). Shared runs before
	/// Native at every step.
	/// </summary>
	public class XViewController
	{
		enum Appearance
		{
			Hidden,
			Appearing,
			Appeared,
			Disappearing,
		}

		XContainerView view;
		bool isLoaded;
		bool isUnloaded;
		Appearance appearance;
		XViewController presentingController;
		ViewStates coveredVisibility;

		public XViewController(Activity activity)
		{
			Activity = activity;
			NavigationItem = new XNavigationItem();
		}

		public Activity Activity { get; }

		/// <summary>
		/// The controller's root view, made on first use.
		/// </summary>
		public XContainerView View => view ?? (view = new XContainerView(Activity));

		/// <summary>
		/// The title and bar buttons a navigation bar shows for this controller.
		/// </summary>
		public XNavigationItem NavigationItem { get; }

		/// <summary>
		/// The stack this controller is in; null outside a stack.
		/// </summary>
		public XNavigationController NavigationController { get; internal set; }

		public string Title
		{
			get => NavigationItem.Title;
			set => NavigationItem.Title = value;
		}

		/// <summary>
		/// The controller this one presented; null when it presents none.
		/// </summary>
		public XViewController PresentedController { get; private set; }

		/// <summary>
		/// Creates a T with this controller's activity as its context and runs configure on it; the
		/// view is not attached.
		/// </summary>
		public T CreateView<T>(Action<T> configure = null)
		{
			return WelbeBex.Xplat.UI.DroidExtensions.Create(Activity, configure);
		}

		#region Lifecycle callbacks

		public virtual void OnViewLoadedShared()
		{
		}

		public virtual void OnViewLoadedNative()
		{
		}

		public virtual void OnViewAppearingShared(bool animated)
		{
		}

		public virtual void OnViewAppearingNative(bool animated)
		{
		}

		public virtual void OnViewAppearedShared(bool animated)
		{
		}

		public virtual void OnViewAppearedNative(bool animated)
		{
		}

		public virtual void OnViewDisappearingShared(bool animated)
		{
		}

		public virtual void OnViewDisappearingNative(bool animated)
		{
		}

		public virtual void OnViewDisappearedShared(bool animated)
		{
		}

		public virtual void OnViewDisappearedNative(bool animated)
		{
		}

		public virtual void OnViewUnloadedShared()
		{
		}

		public virtual void OnViewUnloadedNative()
		{
		}

		#endregion

		#region Presentation

		/// <summary>
		/// Shows the controller over the whole content of the activity, covering the screen this
		/// controller is on, until it is dismissed.
		/// </summary>
		public void PresentController(XViewController controller)
		{
			if (controller == null)
			{
				throw new ArgumentNullException(nameof(controller));
			}
			if (PresentedController != null)
			{
				PresentedController.PresentController(controller);
				return;
			}
			var host = ContentRootOf(Activity);
			var covered = ScreenRoot;

			PresentedController = controller;
			controller.presentingController = this;

			covered.WillDisappear(true);
			controller.LoadViewIfNeeded();
			controller.WillAppear(true);
			(controller.View.Parent as ViewGroup)?.RemoveView(controller.View);
			host.AddView(controller.View, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			covered.coveredVisibility = covered.View.Visibility;
			covered.View.Visibility = ViewStates.Gone;
			covered.DidDisappear(true);
			controller.DidAppear(true);
		}

		/// <summary>
		/// On a controller that presented another, dismisses that one. On a presented controller,
		/// or on any controller in a presented stack, dismisses the whole presented stack.
		/// </summary>
		public void DismissController(bool animated = true)
		{
			if (PresentedController != null)
			{
				DismissPresented(animated);
				return;
			}
			ScreenRoot.presentingController?.DismissPresented(animated);
		}

		void DismissPresented(bool animated)
		{
			var presented = PresentedController;
			if (presented == null)
			{
				return;
			}
			// Anything the presented stack presented in turn goes first.
			presented.DismissInside(false);

			var covered = ScreenRoot;
			presented.WillDisappear(animated);
			covered.View.Visibility = covered.coveredVisibility;
			covered.WillAppear(animated);
			(presented.View.Parent as ViewGroup)?.RemoveView(presented.View);
			PresentedController = null;
			presented.presentingController = null;
			presented.DidDisappear(animated);
			covered.DidAppear(animated);
			presented.Unload();
		}

		/// <summary>
		/// Dismisses what this controller, or a controller of its stack, presented.
		/// </summary>
		internal virtual void DismissInside(bool animated)
		{
			if (PresentedController != null)
			{
				DismissPresented(animated);
			}
		}

		/// <summary>
		/// The controller that fills the screen this controller is on: the outermost navigation
		/// stack holding it, or itself.
		/// </summary>
		internal XViewController ScreenRoot
		{
			get
			{
				var controller = this;
				while (controller.NavigationController != null)
				{
					controller = controller.NavigationController;
				}
				return controller;
			}
		}

		static FrameLayout ContentRootOf(Activity activity)
		{
			return (activity as XAppCompatActivity)?.ContentRoot
				?? throw new InvalidOperationException("A controller can only be presented in an XAppCompatActivity that has a content controller.");
		}

		#endregion

		#region Driving the lifecycle

		/// <summary>
		/// True from Appearing until Disappearing.
		/// </summary>
		internal bool IsShowing => appearance == Appearance.Appearing || appearance == Appearance.Appeared;

		internal void LoadViewIfNeeded()
		{
			if (isLoaded || isUnloaded)
			{
				return;
			}
			isLoaded = true;
			PrepareView();
			OnViewLoadedShared();
			OnViewLoadedNative();
		}

		/// <summary>
		/// Builds what the kit puts in the view before the controller loads it.
		/// </summary>
		internal virtual void PrepareView()
		{
		}

		internal virtual void WillAppear(bool animated)
		{
			LoadViewIfNeeded();
			if (IsShowing || isUnloaded)
			{
				return;
			}
			appearance = Appearance.Appearing;
			OnViewAppearingShared(animated);
			OnViewAppearingNative(animated);
		}

		internal virtual void DidAppear(bool animated)
		{
			if (appearance != Appearance.Appearing)
			{
				return;
			}
			appearance = Appearance.Appeared;
			OnViewAppearedShared(animated);
			OnViewAppearedNative(animated);
		}

		internal virtual void WillDisappear(bool animated)
		{
			if (!IsShowing)
			{
				return;
			}
			appearance = Appearance.Disappearing;
			OnViewDisappearingShared(animated);
			OnViewDisappearingNative(animated);
		}

		internal virtual void DidDisappear(bool animated)
		{
			if (appearance != Appearance.Disappearing)
			{
				return;
			}
			appearance = Appearance.Hidden;
			OnViewDisappearedShared(animated);
			OnViewDisappearedNative(animated);
		}

		internal virtual void Unload()
		{
			if (!isLoaded || isUnloaded)
			{
				return;
			}
			isUnloaded = true;
			OnViewUnloadedShared();
			OnViewUnloadedNative();
		}

		#endregion
	}

	/// <summary>
	/// A controller's title and bar buttons. A navigation bar showing it is redrawn when one of
	/// them changes.
	/// </summary>
	public class XNavigationItem
	{
		string title;
		XBarButtonItem leftBarButtonItem;
		XBarButtonItem rightBarButtonItem;

		internal event Action Changed;

		public string Title
		{
			get => title;
			set
			{
				title = value;
				Changed?.Invoke();
			}
		}

		public XBarButtonItem LeftBarButtonItem
		{
			get => leftBarButtonItem;
			set
			{
				leftBarButtonItem = value;
				Changed?.Invoke();
			}
		}

		public XBarButtonItem RightBarButtonItem
		{
			get => rightBarButtonItem;
			set
			{
				rightBarButtonItem = value;
				Changed?.Invoke();
			}
		}
	}

	/// <summary>
	/// A button of a navigation bar: an image that raises Actioned when tapped, or a custom view
	/// that handles its own taps.
	/// </summary>
	public class XBarButtonItem
	{
		public Image Image { get; set; }

		public View CustomView { get; set; }

		public event EventHandler Actioned;

		internal void RaiseActioned()
		{
			Actioned?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BackPressedEventArgs : EventArgs
	{
		/// <summary>
		/// Set by a handler that dealt with the back press; the activity then does nothing more.
		/// </summary>
		public bool Handled { get; set; }
	}
}
