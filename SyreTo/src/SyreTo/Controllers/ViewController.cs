/*
 * Base for the app's screens: on load it paints the brand background and, when a subclass turns on
 * CloseButtonEnabled, puts a close image in the right navigation slot. The tap handler is attached
 * when the view appears and detached when it disappears. A tap runs an optional extra action and
 * then dismisses the controller. A nested layout listener compares the window's visible frame with
 * the root view height and reports keyboard show and hide changes to subclasses.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Controllers
{
    public abstract class ViewController : XViewController
    {
        /// <summary>
        /// Holds the controller only weakly, so the layout observer does not keep a closed screen
        /// alive.
        /// </summary>
        private class GlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            WeakReference<ViewController> controllerRef;
            /// <summary>
            /// Last reported state, so subclasses hear about changes only, not about every layout
            /// pass.
            /// </summary>
            bool keyboardIsVisible;

            public GlobalLayoutListener(ViewController controller)
            {
                controllerRef = new WeakReference<ViewController>(controller);
            }

            public void OnGlobalLayout()
            {
                ViewController controller = null;
                if (controllerRef.TryGetTarget(out controller) && controller.Activity != null && controller.View != null)
                {
                    // If the view is disposed between the checks above and its use, the exception
                    // is swallowed and no change is reported.
                    try
                    {
                        XContainerView containerView = controller.View;

                        Android.Graphics.Rect visibleRect = new Android.Graphics.Rect();
                        containerView.GetWindowVisibleDisplayFrame(visibleRect);

                        int rootHeight = containerView.RootView.Height;
                        // For a 2000-pixel root with a visible bottom of 1200, 800 pixels are
                        // hidden, which is more than 300, so the keyboard counts as visible; a
                        // bottom of 1950 hides 50 and counts as hidden.
                        int hiddenHeight = rootHeight - visibleRect.Bottom;

                        // 15% of root view height - random guess to detect if the keyboard is visible
                        if (hiddenHeight > rootHeight * 0.15)
                        {
                            if (!keyboardIsVisible)
                            {
                                keyboardIsVisible = true;
                                controller.OnKeyboardVisibilityChanged(keyboardIsVisible);
                            }
                        }
                        else
                        {
                            if (keyboardIsVisible)
                            {
                                keyboardIsVisible = false;
                                controller.OnKeyboardVisibilityChanged(keyboardIsVisible);
                            }
                        }
                    }
                    catch(ObjectDisposedException)
                    {
                        // ignore
                    }
                }
            }
        }

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            View.BackgroundColour = BrandColour.ContentBackground;

            // Without a NavigationItem no button is created, and the appear and disappear hooks
            // then find no item to wire.
            if (CloseButtonEnabled && NavigationItem != null)
            {
                NavigationItem.RightBarButtonItem = new XBarButtonItem()
                {
                    Image = Image.FromBundle("close_button"),
                };
            }
        }

        public override void OnViewAppearingShared(bool animated)
        {
            base.OnViewAppearingShared(animated);

            if (CloseButtonEnabled)
            {
                if (NavigationItem?.RightBarButtonItem != null)
                {
                    // Pairs with the removal on disappearing; without it each reappearance would
                    // add another subscription, and one tap would run the handler several times.
                    NavigationItem.RightBarButtonItem.Actioned += CloseButtonTapped;
                }
            }
        }

        public override void OnViewDisappearingShared(bool animated)
        {
            base.OnViewDisappearingShared(animated);

            if (CloseButtonEnabled)
            {
                if (NavigationItem?.RightBarButtonItem != null)
                {
                    NavigationItem.RightBarButtonItem.Actioned -= CloseButtonTapped;
                }
            }
        }

        public virtual bool CloseButtonEnabled => false;
        public virtual Action CloseButtonAdditionalAction { get; }

        void CloseButtonTapped(object sender, EventArgs e)
        {
            // The extra action runs before the dismissal.
            if (CloseButtonAdditionalAction != null)
                CloseButtonAdditionalAction();

            DismissController(true);
        }

        public ViewController(Activity activity) : base(activity)
        {
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react, for example by moving content.
        /// </summary>
        protected virtual void OnKeyboardVisibilityChanged(bool isVisible)
        {
        }
    }
}
