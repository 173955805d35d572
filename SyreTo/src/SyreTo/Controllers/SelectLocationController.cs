/*
 * Screen for choosing the notifications location by moving a map under a marker fixed at its
 * centre. Loading creates the map, and its Ready event centres it on the saved location, then the
 * last known device location, then the default centre and zoom, in that order of preference. The
 * set button only closes the screen; the chosen point is read from the map centre while the screen
 * disappears and is stored in the device configuration. Handlers are added and removed in matching
 * lifecycle pairs: map Ready at load and unload, and the button on appearing and disappearing.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using WelbeBex.Xplat.UI;
using SyreTo.Location;
using SyreTo.Views;
using SyreTo.Models.Data;
using WelbeBex.Xplat.UI.Droid;
namespace SyreTo.Controllers
{
    public class SelectLocationController : ViewController
    {
        private IImageView locationMarker;
        private IMapView mapView;
        private BigGradientButton setButton;
        /// <summary>
        /// Set once the map reports ready and never cleared here; it keeps the map's centre from
        /// before it was ready from overwriting the saved location.
        /// </summary>
        private bool isMapReady;

        public SelectLocationController(Activity activity) : base(activity) { }

        public override bool CloseButtonEnabled => true;

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();
            Title = Strings.SelectLocationControllerTitle;

            SetupMap();

            locationMarker = CreateView<IImageView>(view =>
            {
                view.Image = Image.FromBundle("location_marker");
            });

            setButton = CreateView<BigGradientButton>(view =>
            {
                view.Text = Strings.ButtonSelectLocation;
            });
        }

        public override void OnViewUnloadedShared()
        {
            base.OnViewUnloadedShared();

            // Unhooks the handler added in SetupMap, so a map that reports ready after unloading
            // does not reach this controller.
            mapView.Ready -= MapViewReady;
        }

        public override void OnViewAppearingShared(bool animated)
        {
            base.OnViewAppearingShared(animated);

            // Added on each appearance and removed in OnViewDisappearingShared, so the handler is
            // attached at most once while the screen is visible.
            setButton.Actioned += SetButtonTapped;

            var navigationConfiguration = NavigationController.NavigationBarConfiguration;
            navigationConfiguration.ShowsSeparator = false;
            navigationConfiguration.BackgroundColour = BrandColour.ContentBackground;
            NavigationController.ConfigureNavigationBar(navigationConfiguration);
        }

        /// <summary>
        /// The map centre is written back before the base call, so leaving by the set button or by
        /// the close button stores the location either way, once the map is ready and centred.
        /// The doubles are narrowed to float to fit the configuration fields.
        /// </summary>
        public override void OnViewDisappearingShared(bool animated)
        {
            if (isMapReady)
            {
                DeviceManager.Instance().DeviceConfiguration.NotificationsLatitude = (float)mapView.CenterCoordinate.Latitude;
                DeviceManager.Instance().DeviceConfiguration.NotificationsLongitude = (float)mapView.CenterCoordinate.Longitude;
            }
            base.OnViewDisappearingShared(animated);

            setButton.Actioned -= SetButtonTapped;
        }

        private void SetupMap()
        {
            mapView = new MapView((BaseActivity)Activity);
            mapView.Ready += MapViewReady;
        }

        private void MapViewReady(object sender, EventArgs e)
        {
            isMapReady = true;
            float? latitude = DeviceManager.Instance().DeviceConfiguration.NotificationsLatitude;
            float? longitude = DeviceManager.Instance().DeviceConfiguration.NotificationsLongitude;

            // Zoom 10 is kept for a saved or last known location; only the default-centre case
            // replaces it with the default zoom.
            mapView.ZoomLevel = 10;

            // Either coordinate missing counts as no saved location; for example, a saved latitude
            // of 51.5 with a null longitude falls through to the last known location rather than
            // to a half-saved point.
            if (!latitude.HasValue || !longitude.HasValue)
            {
                var location = LocationManager.LastKnownLocation;
                if (location != null)
                {
                    mapView.CenterCoordinate = new GeoCoordinate(location.Latitude, location.Longitude);
                }
                else
                {
                    mapView.CenterCoordinate = new GeoCoordinate(MapController.defaultLatitude, MapController.defaultLongitude);
                    mapView.ZoomLevel = MapController.defaultZoom;
                }
            }
            else
            {
                mapView.CenterCoordinate = new GeoCoordinate(latitude.Value, longitude.Value);
            }
        }

        void SetButtonTapped(object sender, EventArgs e)
        {
            NavigationController.PopController(true);
        }

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            var container = new RelativeLayout(Activity);
            View.AddView(container, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => { });

            var mapLayoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.WrapContent);
            mapLayoutParams.AddRule(LayoutRules.AlignParentTop);
            // The bottom margin equals the button's height, which keeps the map's lower edge clear
            // of the button pinned to the bottom.
            mapLayoutParams.BottomMargin = BigGradientButton.DefaultHeight.dp();
            container.AddView(mapView.AsNative(), mapLayoutParams);
            mapView.AsNative().Id = Android.Views.View.GenerateViewId();

            var setButtonLayoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, BigGradientButton.DefaultHeight.dp());
            setButtonLayoutParams.AddRule(LayoutRules.AlignParentBottom);
            container.AddView(setButton, setButtonLayoutParams);
            // The button needs an id before the marker container's Above rule below can refer to
            // it.
            setButton.AsNative().Id = Android.Views.View.GenerateViewId();

            var locationMarkerContainer = new FrameLayout(Activity);

            // The 100 dp marker is centred in a frame that spans from the top down to the button,
            // the band the map occupies, so the marker sits over the middle of the map area.
            var locationMarkerLayoutParams = new FrameLayout.LayoutParams(100.dp(), 100.dp());
            locationMarkerLayoutParams.Gravity = Android.Views.GravityFlags.Center;
            locationMarkerContainer.AddView(locationMarker.AsNative(), locationMarkerLayoutParams);

            var layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
            layoutParams.AddRule(LayoutRules.Above, setButton.Id);
            layoutParams.AddRule(LayoutRules.AlignParentTop);
            container.AddView(locationMarkerContainer, layoutParams);
        }
    }
}
