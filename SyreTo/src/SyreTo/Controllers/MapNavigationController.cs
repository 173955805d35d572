/*
 * Navigation controller with a transparent bar whose content view loses its top margin each time
 * it appears.
 */
using Android.App;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Controllers
{
    public class MapNavigationController : NavigationController
    {
        protected override NavigationBarConfiguration NavigationBarConfiguration
        {
            get
            {
                // Starts from the base configuration so that only the background colour differs
                // from it.
                var configuration = base.NavigationBarConfiguration;
                configuration.BackgroundColour = Colour.Transparent;
                return configuration;
            }
        }

        public MapNavigationController(Activity activity, XViewController rootViewController) : base(activity, rootViewController)
        {
        }

        public override void OnViewAppearingNative(bool animated)
        {
            base.OnViewAppearingNative(animated);

            ControllerContentView.AsNative<Android.Views.View>(view =>
            {
                // The cast requires the content view's parent to use FrameLayout params; any other
                // params type throws InvalidCastException.
                var viewLayoutParams = (Android.Widget.FrameLayout.LayoutParams) view.LayoutParameters;
                viewLayoutParams.TopMargin = 0;
            });
        }
    }
}
