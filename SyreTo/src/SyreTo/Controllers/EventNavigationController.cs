/*
 * A navigation controller for the event flow that sets its content view's top margin to 0 the
 * first time it appears.
 */
using Android.App;
using Android.Views;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Controllers
{
    public class EventNavigationController : NavigationController
    {
        public EventNavigationController(Activity activity, XViewController rootViewController) : base(activity, rootViewController)
        {
        }

        protected override WelbeBex.Xplat.UI.NavigationBarConfiguration NavigationBarConfiguration
        {
            get
            {
                return base.NavigationBarConfiguration;
            }
        }

        private bool firstLoad = true;
        public override void OnViewAppearingNative(bool animated)
        {
            base.OnViewAppearingNative(animated);
            // The flag makes the reset happen only on the first appearance; later appearances
            // leave the margin as it is.
            if (firstLoad)
            {
                firstLoad = false;
                (ControllerContentView.LayoutParameters as ViewGroup.MarginLayoutParams).TopMargin = 0;
            }
        }
    }
}
