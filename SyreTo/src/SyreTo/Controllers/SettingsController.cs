/*
 * Settings screen that shows the app logo, a description, and the notification and sharing options
 * inside a vertical scroll view. The views are filled from the device configuration when loaded.
 * Their values are written back while the screen disappears, passed to
 * HTTPClient.UpdateDeviceAsync and recorded in Settings. Tapping the location line item or its
 * label pushes the location picker. Each appearance refreshes the place name shown for the stored
 * coordinates by reverse geocoding, and the tap handlers are attached on appearing and detached
 * once the screen has disappeared.
 */
using System;
using System.Linq;
using Serilog;

using Android.App;
using Android.Content;
using Android.Animation;
using Android.Widget;
using Android.Views;
using Android.OS;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using SyreTo.Location;
using SyreTo.Views;
using SyreTo.Models.Data;
using Xamarin.Essentials;

namespace SyreTo.Controllers
{
    public class SettingsController : ViewController
    {
        private XImageView appLogo;
        private XLabel descriptionLabelFirstLine;
        private SettingsNotificationsView notificationsView;
        private SettingsShareView shareView;

        private ScrollView scrollView;

        public SettingsController(Activity activity) : base(activity) { }

        public override bool CloseButtonEnabled => true;

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            View.BackgroundColour = BrandColour.ContentBackgroundDarker;

            Title = Strings.SettingsControllerTitle;


            appLogo = CreateView<XImageView>(view =>
            {
                view.Image = Image.FromBundle("about_logo");
                view.ScaleMode = ImageScaleMode.AspectFit;
            });

            descriptionLabelFirstLine = CreateView<XLabel>(view =>
            {
                view.Text = Strings.SettingsControllerDescFirstLine;
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(18);
                view.HorizontalGravity = HorizontalGravity.Center;
                view.MaximumLines = 0;
            });

            notificationsView = CreateView<SettingsNotificationsView>(view =>
            {
                view.IsOn = DeviceManager.Instance().DeviceConfiguration.NotificationsAtLocationEnabled;
            });

            shareView = CreateView<SettingsShareView>(view =>
            {
                view.ShareReportDataEnabled = DeviceManager.Instance().DeviceConfiguration.ShareReportDataEnabled;
                view.ShareImageDataEnabled = DeviceManager.Instance().DeviceConfiguration.ShareImageDataEnabled;
                // The stored Twitter name is loaded whatever the switch state; it is only cleared
                // when the screen saves with the switch off.
                view.shareImagesTwitterField.textField.Text = DeviceManager.Instance().DeviceConfiguration.TwitterUsername;
            });
        }

        public override void OnViewUnloadedShared()
        {
            base.OnViewUnloadedShared();
        }

        public override void OnViewAppearingShared(bool animated)
        {
            base.OnViewAppearingShared(animated);
            // Runs on each appearance, so the label is rebuilt from whatever location is stored at
            // that moment.
            UpdateLocationText();

            var configuration = NavigationController.NavigationBarConfiguration;
            configuration.BackgroundColour = BrandColour.ContentBackground;
            NavigationController.ConfigureNavigationBar(configuration);

            notificationsView.locationLineItem.locationLabel.Actioned += SetLocationTapped;
            notificationsView.locationLineItem.Actioned += SetLocationTapped;
        }

        public override void OnViewDisappearedShared(bool animated)
        {
            base.OnViewDisappearedShared(animated);

            notificationsView.locationLineItem.locationLabel.Actioned -= SetLocationTapped;
            notificationsView.locationLineItem.Actioned -= SetLocationTapped;
        }

        public override void OnViewDisappearingShared(bool animated)
        {
            // Every setting is copied from the views into the shared configuration object before
            // that object is sent.
            var deviceConfiguration = DeviceManager.Instance().DeviceConfiguration;
            deviceConfiguration.NotificationsAtLocationEnabled = notificationsView.IsOn;
            deviceConfiguration.ShareReportDataEnabled = shareView.ShareReportDataEnabled;
            deviceConfiguration.ShareImageDataEnabled = shareView.ShareImageDataEnabled;
            // The Twitter name is kept only while the share-images switch is on; with it off, null
            // is stored, which removes any earlier name.
            deviceConfiguration.TwitterUsername = shareView.shareImagesDataLabeledSwitch.On ? shareView.shareImagesTwitterField.textField.Text : null;
            // Not awaited, so the screen moves on without waiting for the update to finish.
            HTTPClient.UpdateDeviceAsync(DeviceManager.Instance().DeviceConfiguration);

            // The flag is only ever set to true here, so turning both sharing options off later
            // leaves it true.
            if (deviceConfiguration.ShareImageDataEnabled || deviceConfiguration.ShareReportDataEnabled)
                Settings.HasReviewedSharingSettings = true;

            base.OnViewDisappearingShared(animated);
        }

        void SettingsTapped()
        {
            NavigationController.PushController(new SettingsController(Activity), true);
        }

        /// <summary>
        /// Adapts the Actioned event signature to the parameterless overload.
        /// </summary>
        void SetLocationTapped(object sender, System.EventArgs e)
        {
            SetLocationTapped();
        }

        void SetLocationTapped()
        {
            NavigationController.PushController(new SelectLocationController(Activity), true);
        }

        /// <summary>
        /// async void so it can be started from OnViewAppearingShared without awaiting; every
        /// exception is caught inside, because none could reach a caller.
        /// </summary>
        async void UpdateLocationText()
        {
            try
            {
                // Cleared first so an old place name is not shown while the lookup runs or after
                // it fails.
                notificationsView.locationLineItem.locationLabel.Text = "";
                double? latitude = DeviceManager.Instance().DeviceConfiguration.NotificationsLatitude;
                double? longitude = DeviceManager.Instance().DeviceConfiguration.NotificationsLongitude;

                // default to user location if notifications location not set
                if (!latitude.HasValue || !longitude.HasValue)
                {
                    var location = LocationManager.LastKnownLocation;
                    if (location != null)
                    {
                        latitude = location.Latitude;
                        longitude = location.Longitude;

                        // The fallback is stored, narrowed to float, so the location picker later
                        // centres on it as a saved location.
                        DeviceManager.Instance().DeviceConfiguration.NotificationsLatitude = (float)location.Latitude;
                        DeviceManager.Instance().DeviceConfiguration.NotificationsLongitude = (float)location.Longitude;
                    }
                }

                // With neither a stored nor a last known location, no lookup happens and the label
                // stays empty.
                if (latitude.HasValue && longitude.HasValue)
                {
                    var placemarks = await Geocoding.GetPlacemarksAsync(latitude.Value, longitude.Value);
                    var placemark = placemarks?.FirstOrDefault();
                    if (placemark != null)
                    {
                        // The locality is preferred; when it is null or empty, the administrative
                        // area is shown instead.
                        notificationsView.locationLineItem.locationLabel.Text = !string.IsNullOrEmpty(placemark.Locality) ? placemark.Locality : placemark.AdminArea;
                    }
                }
            }

            catch (FeatureNotSupportedException)
            {
                // Both failures only log, and the label keeps the empty text set at the start.
                Log.Error("Reverse geocoding Feature not supported on device");
            }
            catch (Exception)
            {
                Log.Error("Reverse geocoding failed");
            }
        }

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            scrollView = new ScrollView(Activity);
            // Turning off clipping lets the child views with negative side margins draw past the
            // container's edges.
            scrollView.SetClipChildren(false);
            scrollView.SetClipToPadding(false);
            View.AddView(scrollView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            // Container view
            var container = new LinearLayout(Activity);
            container.LayoutTransition = new LayoutTransition() { };
            container.Orientation = Orientation.Vertical;
            scrollView.AddView(container, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config => config.SetMargins(Constants.Padding, 0, Constants.Padding, 0));


            // App logo
            container.AddView(appLogo, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(0, 0, 0, Constants.Padding);
            });

            // description label
            container.AddView(descriptionLabelFirstLine, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(0, Constants.Padding, 0, Constants.Padding);
            });
            container.AddView(notificationsView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                // The minus Padding side margins offset the container's plus Padding margins; for
                // a padding of 16 the net inset is 16 − 16 = 0, so this view spans the full scroll
                // width.
                config.SetMargins(-Constants.Padding, Constants.Padding, -Constants.Padding, Constants.Padding);
            });
            container.AddView(shareView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(-Constants.Padding, Constants.Padding, -Constants.Padding, Constants.Padding);
            });
        }
    }
}
