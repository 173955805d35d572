/*
 * Keeps a stack of controllers (the root at index 0 and the top last) and shows the top one under
 * a bar built in code. Adopt and Release hook and unhook each controller's NavigationItem.Changed
 * to RenderBar, so the bar follows the top controller's title and buttons. PushController and
 * PopController run Swap when IsShowing is true; otherwise they only re-render the bar, and
 * WillAppear puts the top view in place later. PrepareView must run before views or the bar exist.
 * Until then, ShowTopView and RenderBar return early, and ConfigureNavigationBar only stores the
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A stack of controllers under a navigation bar. The top controller's view fills
	/// ControllerContentView, which sits below the bar (its top margin is the bar's height). The
	/// bar shows the top controller's title and bar buttons, and a back button (the configuration's
	/// BackButtonImage) when the stack is deeper than one and the top controller has no left button.
	/// The stack's appearance calls are passed on to the top controller.
	/// </summary>
	public class XNavigationController : XViewController
	{
		/// <summary>
		/// The bar's height in dp.
		/// </summary>
		internal const int BarHeight = 56;

		/// <summary>
		/// This list is never empty: the constructor adds the root, and PopController stops at one
		/// controller, so Top is always valid.
		/// </summary>
		readonly List<XViewController> controllers = new List<XViewController>();
		NavigationBarConfiguration configuration = new NavigationBarConfiguration();

		/// <summary>
		/// These fields stay null until PrepareView runs; RenderBar checks bar before it touches
		/// any of them.
		/// </summary>
		FrameLayout bar;
		FrameLayout leftSlot;
		FrameLayout rightSlot;
		XLabel titleLabel;
		Android.Views.View separator;

		public XNavigationController(Activity activity, XViewController rootViewController) : base(activity)
		{
			if (rootViewController == null)
			{
				throw new ArgumentNullException(nameof(rootViewController));
			}
			Adopt(rootViewController);
			controllers.Add(rootViewController);
		}

		/// <summary>
		/// The controllers of the stack, the root first.
		/// </summary>
		public XViewController[] Controllers => controllers.ToArray();

		/// <summary>
		/// The view that holds the top controller's view.
		/// </summary>
		public XContainerView ControllerContentView { get; private set; }

		/// <summary>
		/// The bar's configuration as last set (never null). Change it and pass it back to
		/// ConfigureNavigationBar.
		/// </summary>
		public NavigationBarConfiguration NavigationBarConfiguration => configuration;

		/// <summary>
		/// Sets how the bar looks; it can be called before the view exists.
		/// </summary>
		public void ConfigureNavigationBar(NavigationBarConfiguration configuration)
		{
			// Null becomes a fresh default, so RenderBar and the NavigationBarConfiguration
			// property never read null.
			this.configuration = configuration ?? new NavigationBarConfiguration();
			RenderBar();
		}

		XViewController Top => controllers[controllers.Count - 1];

		/// <summary>
		/// Puts the controller on top of the stack and shows it.
		/// </summary>
		public void PushController(XViewController controller, bool animated = true)
		{
			if (controller == null)
			{
				throw new ArgumentNullException(nameof(controller));
			}
			// A duplicate would subscribe NavigationItemChanged twice, and popping one copy would
			// release a controller still in the stack.
			if (controllers.Contains(controller))
			{
				throw new InvalidOperationException("The controller is in the stack already.");
			}
			// Top is read before the Add, because afterwards it is the new controller.
			var previous = Top;
			Adopt(controller);
			controllers.Add(controller);
			if (IsShowing)
			{
				Swap(previous, controller, animated);
			}
			else
			{
				// With IsShowing false, only the bar is updated; the pushed view is added when
				// WillAppear calls ShowTopView.
				RenderBar();
			}
		}

		/// <summary>
		/// Takes the top controller off the stack and shows the one below it; does nothing at the
		/// root.
		/// </summary>
		public void PopController(bool animated = true)
		{
			if (controllers.Count <= 1)
			{
				return;
			}
			// The top is captured before it is removed, so in Swap Top already names the
			// controller below it.
			var top = Top;
			controllers.RemoveAt(controllers.Count - 1);
			if (IsShowing)
			{
				Swap(top, Top, animated);
			}
			else
			{
				(top.View.Parent as ViewGroup)?.RemoveView(top.View);
				RenderBar();
			}
			// After the views are exchanged, the popped controller closes what it presented and
			// unloads. Release then stops its item changes from re-rendering the bar and clears
			// its NavigationController.
			top.DismissInside(false);
			top.Unload();
			Release(top);
		}

		/// <summary>
		/// For a push of B over A, the order is A.WillDisappear, B.WillAppear, A's view out and B's
		/// in, the bar re-rendered for B (with a back button if B has no left item), then
		/// A.DidDisappear and B.DidAppear.
		/// </summary>
		void Swap(XViewController from, XViewController to, bool animated)
		{
			from.WillDisappear(animated);
			// The incoming view must exist before ShowTopView adds it to ControllerContentView.
			to.LoadViewIfNeeded();
			to.WillAppear(animated);
			(from.View.Parent as ViewGroup)?.RemoveView(from.View);
			ShowTopView();
			RenderBar();
			from.DidDisappear(animated);
			to.DidAppear(animated);
		}

		void Adopt(XViewController controller)
		{
			controller.NavigationController = this;
			controller.NavigationItem.Changed += NavigationItemChanged;
		}

		void Release(XViewController controller)
		{
			controller.NavigationItem.Changed -= NavigationItemChanged;
			controller.NavigationController = null;
		}

		void NavigationItemChanged()
		{
			RenderBar();
		}

		void ShowTopView()
		{
			if (ControllerContentView == null)
			{
				return;
			}
			var view = Top.View;
			// When the view is already in place, nothing is removed or added again.
			if (view.Parent == ControllerContentView)
			{
				return;
			}
			(view.Parent as ViewGroup)?.RemoveView(view);
			ControllerContentView.AddView(view, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
		}

		#region Lifecycle

		internal override void PrepareView()
		{
			// dp rounds value × density; at density 2 the bar is 112 pixels high.
			var barHeight = DroidExtensions.dp(BarHeight);

			ControllerContentView = new XContainerView(Activity);
			// The top margin starts the content below the bar, so the two do not overlap.
			View.AddView(ControllerContentView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, layout =>
			{
				layout.TopMargin = barHeight;
			});

			bar = new FrameLayout(Activity);
			// The bar is added after the content view, so it draws above it in the FrameLayout.
			View.AddView(bar, ViewGroup.LayoutParams.MatchParent, barHeight, layout =>
			{
				layout.Gravity = GravityFlags.Top;
			});

			leftSlot = new FrameLayout(Activity);
			bar.AddView(leftSlot, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, GravityFlags.Left | GravityFlags.CenterVertical));

			titleLabel = new XLabel(Activity)
			{
				HorizontalGravity = HorizontalGravity.Center,
				MaximumLines = 1,
			};
			bar.AddView(titleLabel, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Center));

			rightSlot = new FrameLayout(Activity);
			bar.AddView(rightSlot, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, GravityFlags.Right | GravityFlags.CenterVertical));

			separator = new Android.Views.View(Activity);
			bar.AddView(separator, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 1, GravityFlags.Bottom));

			// This first render applies any configuration set before the view existed.
			RenderBar();
		}

		internal override void WillAppear(bool animated)
		{
			base.WillAppear(animated);
			var top = Top;
			// The top view is loaded and placed before the top controller hears WillAppear, so its
			// view is in the hierarchy when it is told it will appear.
			top.LoadViewIfNeeded();
			ShowTopView();
			top.WillAppear(animated);
			RenderBar();
		}

		internal override void DidAppear(bool animated)
		{
			base.DidAppear(animated);
			Top.DidAppear(animated);
		}

		internal override void WillDisappear(bool animated)
		{
			base.WillDisappear(animated);
			Top.WillDisappear(animated);
		}

		internal override void DidDisappear(bool animated)
		{
			base.DidDisappear(animated);
			Top.DidDisappear(animated);
		}

		internal override void Unload()
		{
			// Controllers unload from the top down. The loop works on a copy, so a change to the
			// stack during the calls does not break the enumeration.
			foreach (var controller in Enumerable.Reverse(controllers.ToList()))
			{
				controller.Unload();
			}
			base.Unload();
		}

		internal override void DismissInside(bool animated)
		{
			foreach (var controller in controllers.ToList())
			{
				controller.DismissInside(animated);
			}
			base.DismissInside(animated);
		}

		#endregion

		#region The bar

		void RenderBar()
		{
			if (bar == null)
			{
				return;
			}
			var item = Top.NavigationItem;

			bar.SetBackgroundColor(configuration.BackgroundColour ?? Colour.Transparent);
			// The separator takes the title colour, or white when none is set.
			separator.SetBackgroundColor(configuration.TitleColour ?? Colour.White);
			separator.Visibility = configuration.ShowsSeparator ? ViewStates.Visible : ViewStates.Gone;

			titleLabel.Text = item.Title ?? "";
			if (configuration.TitleFont != null)
			{
				titleLabel.Font = configuration.TitleFont;
			}
			if (configuration.TitleColour != null)
			{
				titleLabel.TextColour = configuration.TitleColour;
			}

			// Each slot is cleared and rebuilt on every render, so old button views and their
			// handlers are dropped.
			leftSlot.RemoveAllViews();
			// A left item wins over the back button. For example, a stack of two whose top has no
			// left item gets a back button.
			if (item.LeftBarButtonItem != null)
			{
				leftSlot.AddView(ItemView(item.LeftBarButtonItem));
			}
			else if (controllers.Count > 1)
			{
				leftSlot.AddView(BackButton());
			}

			rightSlot.RemoveAllViews();
			if (item.RightBarButtonItem != null)
			{
				rightSlot.AddView(ItemView(item.RightBarButtonItem));
			}
		}

		Android.Views.View ItemView(XBarButtonItem item)
		{
			if (item.CustomView != null)
			{
				(item.CustomView.Parent as ViewGroup)?.RemoveView(item.CustomView);
				return item.CustomView;
			}
			var button = BarButton(item.Image);
			button.Actioned += (sender, e) => item.RaiseActioned();
			return button;
		}

		Android.Views.View BackButton()
		{
			// Without a back image, a text button labelled Back is used, tinted when
			// ButtonTintColour is set.
			if (configuration.BackButtonImage == null)
			{
				var text = new XTextButton(Activity) { Text = "Back" };
				if (configuration.ButtonTintColour != null)
				{
					text.TextColour = configuration.ButtonTintColour;
				}
				text.Actioned += (sender, e) => PopController(true);
				return text;
			}
			var button = BarButton(configuration.BackButtonImage, "Back");
			button.Actioned += (sender, e) => PopController(true);
			return button;
		}

		XImageButton BarButton(Image image, string description = null)
		{
			// The button is a bar-high square with 14 dp padding. At density 2 it is 112 pixels
			// with 28 pixels of padding, leaving 56 pixels for the image.
			var size = DroidExtensions.dp(BarHeight);
			var padding = DroidExtensions.dp(14);
			var button = new XImageButton(Activity);
			if (description != null)
			{
				button.ContentDescription = description;
			}
			button.Image = image;
			button.LayoutParameters = new FrameLayout.LayoutParams(size, size);
			button.SetPadding(padding, padding, padding, padding);
			if (configuration.ButtonTintColour != null)
			{
				button.SetColorFilter(configuration.ButtonTintColour);
			}
			return button;
		}

		#endregion
	}
}
