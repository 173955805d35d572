/*
 * Shared logic of the map screen: on load it starts location, fetches weather reports and app
 * data, builds the bar buttons and views, and asks for location permission, showing onboarding
 * first on a first run. Weather reports become PointsOfInterest sized by age. Markers are drawn
 * once both the map is ready and the points exist, whichever comes last, because MapViewReady and
 * PointsOfInterestReady each check for the other. Adding an event opens the action panel, then a
 * creation flow that needs location permission, and its submit callback reloads the points.
 * isLoadingPointsOfInterest both blocks repeated reloads and keeps the reload button spinning.
 */
using Android;
using Android.App;
using Android.Arch.Lifecycle;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Mapbox.Mapboxsdk.Annotations;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Location;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyreTo.Location;
using SyreTo.Models;
using SyreTo.Models.Data;
using SyreTo.Shared;
using SyreTo.Views;
using WelbeBex.Uploader.Models;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Controllers
{
    public partial class MapController : ViewController
    {
        /// <summary>
        /// Delay, in the units Async.DoAfter takes; nothing reads it.
        /// </summary>
        static readonly int secondsToAnimateMap = 3;

        /// <summary>
        /// Centre and zoom used by UpdateMapLocation when no last known location exists.
        /// </summary>
        public static readonly double defaultZoom = 2.5;
        public static double defaultLatitude = -25.2744;
        public static readonly double defaultLongitude = 133.7751;
        /// <summary>
        /// Bounds for PointOfInterest.Scale: a report from the reference time gets 0.5, and one 24
        /// or more hours older gets 0.2.
        /// </summary>
        static readonly double maxScale = 0.5;
        static readonly double minScale = 0.2;
        bool isLoadingPointsOfInterest;

        IMapView mapView;

        IImageView logoView;
        FloatingAddButton addButton;
        EventActionView eventActionView;

        IImageButton shareButton;

        /// <summary>
        /// Null until the first load finishes; each load then replaces it with a new list.
        /// </summary>
        List<PointOfInterest> pointsOfInterest;
        readonly List<Marker> markerList = new List<Marker>();

        bool isMapReady;

        /// <summary>
        /// Starts at 0, so the first camera move to zoom 12 or above counts as a threshold crossing
        /// and rebuilds the markers.
        /// </summary>
        double previousZoomLevel;

        /// <summary>
        /// Below this zoom the markers use the small icon variants at 1x; at or above it they use
        /// the full icons at 2x.
        /// </summary>
        readonly double zoomLevelIconChange = 12.0;

        bool isRotatingReloadButton;

        public MapController(Activity activity) : base(activity) { }

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            // Present the onboarding screen if the user hasn't seen it before (this is a user setting).
            if (!Settings.HasSeenOnboarding)
            {
                // Both branches build the controller first. On a first run the onboarding is shown
                // after a delay of 1, on the main thread, and the permission request waits until
                // it is dismissed.
                SetupMapController();

                Async.DoAfter(1, () =>
                {
                    Async.DoOnMain(() =>
                    {
                        PresentOnboarding(() =>
                        {
                            Settings.HasSeenOnboarding = true;

                            // The task is discarded, so the request runs without being awaited and
                            // any exception it throws is not observed here.
                            _ = RequestLocationAuthorisationAsync();
                        });
                    });
                });
            }
            else
            {
                SetupMapController();

                _ = RequestLocationAuthorisationAsync();
            }
        }

        /// <summary>
        /// Runs on every appearance. If device registration fails, an alert is shown, but the app
        /// data and points still reload afterwards.
        /// </summary>
        public override async void OnViewAppearedShared(bool animated)
        {
            base.OnViewAppearedShared(animated);

            try
            {
                DeviceManager deviceManager = DeviceManager.Instance();
                Device device = await HTTPClient.RegisterDeviceAsync();
                // The server's copy replaces the local one; a push token that arrived meanwhile is
                // kept, and sent if the server does not have it yet.
                if (device.PushToken == null && deviceManager.DeviceConfiguration.PushToken != null)
                {
                    device.PushToken = deviceManager.DeviceConfiguration.PushToken;
                    await HTTPClient.UpdateDevicePushTokenAsync(device);
                }
                // The device returned by the server replaces the local configuration, carrying the
                // push token when one was copied across above.
                deviceManager.DeviceConfiguration = device;
            }
            catch (Exception e)
            {
                new Alert()
                {
                    Title = "Failed to connect",
                    Message = $"We are currently not able to connect to the server. ({e.Message})",
                    Mode = AlertMode.Error,
                    PrimaryButton = "OK"
                }.Open(this);
            }

            LoadAppData();
            ReloadPointsOfInterestTapped(this, null);
        }
        public override void OnViewUnloadedShared()
        {
            base.OnViewUnloadedShared();

            // Removes the subscriptions that SetupMapController made on the bar button, the
            // buttons and the action panel.
            mapView.Ready -= MapViewReady;
            NavigationItem.LeftBarButtonItem.Actioned -= AboutButtonTapped;
            addButton.Actioned -= AddButtonTapped;
            shareButton.Actioned -= ShareButtonTapped;

            eventActionView.BackgroundTappedAction -= AddButtonTapped;
            eventActionView.ButtonActionFlood -= AddFloodButtonTapped;
            eventActionView.ButtonActionHail -= AddHailButtonTapped;
            eventActionView.ButtonActionWind -= AddWindButtonTapped;
            eventActionView.ButtonActionRain -= AddRainButtonTapped;
        }

        /// <summary>
        /// OnViewLoadedNative uses mapView, logoView, eventActionView, addButton and shareButton,
        /// so it relies on them having been created here. The points load is asynchronous, so the
        /// map may become ready before or after the points arrive.
        /// </summary>
        public void SetupMapController()
        {
            AttemptLocationManagerInitialisation();

            LoadPointsOfInterest(PointsOfInterestReady);

            LoadAppData();

            NavigationItem.LeftBarButtonItem = new XBarButtonItem()
            {
                Image = Image.FromBundle("info_button")
            };
            NavigationItem.LeftBarButtonItem.Actioned += AboutButtonTapped;

            NavigationItem.RightBarButtonItem = new XBarButtonItem();

            // The reload button is a custom view with its own click handler rather than the bar
            // item's Actioned event; AnimateReloadButton spins this CustomView.
            var reloadButton = new XImageView(Activity);
            ReloadButtonClickHandler reloadButtonClickHandler = new ReloadButtonClickHandler(() =>
            {
                ReloadPointsOfInterestTapped(this, null);
            });
            reloadButton.SetOnClickListener(reloadButtonClickHandler);
            reloadButton.Image = Image.FromBundle("refresh");
            NavigationItem.RightBarButtonItem.CustomView = reloadButton;

            mapView = new MapView((BaseActivity)Activity);
            mapView.Moved += MapViewMoved;
            mapView.Ready += MapViewReady;

            logoView = WelbeBex.Xplat.UI.DroidExtensions.CreateView<IImageView>(this, view =>
            {
                view.Image = Image.FromBundle("nav_logo");
            });

            eventActionView = WelbeBex.Xplat.UI.DroidExtensions.CreateView<EventActionView>(this, view =>
            {
                // Starts hidden; AddButtonTapped toggles it through ShowActionView.
                view.IsHidden = true;
                view.BackgroundTappedAction += AddButtonTapped;
                view.ButtonActionFlood += AddFloodButtonTapped;
                view.ButtonActionHail += AddHailButtonTapped;
                view.ButtonActionWind += AddWindButtonTapped;
                view.ButtonActionRain += AddRainButtonTapped;
            });

            addButton = WelbeBex.Xplat.UI.DroidExtensions.CreateView<FloatingAddButton>(this, view =>
            {
                view.Actioned += AddButtonTapped;
            });

            shareButton = WelbeBex.Xplat.UI.DroidExtensions.CreateView<IImageButton>(this, view =>
            {
                view.ScaleMode = ImageScaleMode.AspectFit;
                view.Actioned += ShareButtonTapped;
                view.Image = Image.FromBundle("share_map_android");
                view.HighlightedImage = Image.FromBundle("share_map_android");
            });
        }

        void MapViewReady(object sender, EventArgs e)
        {
            isMapReady = true;

            UpdateMapLocation();

            if (pointsOfInterest != null)
            {
                // Covers the case where the points arrived before the map was ready and
                // PointsOfInterestReady skipped them.
                AddMarkers(pointsOfInterest);
            }
        }

        void UpdateMapLocation()
        {
            // With a known location the map centres on it at zoom 6 and turns on the user-location
            // layer; otherwise it shows the default centre and zoom.
            TimestampedGeoCoordinate coordinate = LocationManager.LastKnownLocation;

            if (coordinate != null)
            {
                mapView.CenterCoordinate = new GeoCoordinate(coordinate.Latitude, coordinate.Longitude);
                mapView.ZoomLevel = 6;
                ShowUserLocation();
            }
            else
            {
                mapView.CenterCoordinate = new GeoCoordinate(defaultLatitude, defaultLongitude);
                mapView.ZoomLevel = defaultZoom;
            }
        }

        void PointsOfInterestReady()
        {
            Log.Info("PointsOfInterest is ready, attempting to update the markers...");
            // Returning early here is safe because MapViewReady adds the markers once the map is
            // ready.
            if (!isMapReady)
            {
                Log.Info($"The map wasn't ready yet. Didn't update the markers.");
                return;
            }

            if (pointsOfInterest != null)
            {
                ClearMarkers();
                AddMarkers(pointsOfInterest);
                Log.Info($"The markers were updated.");
            }
        }

        void MapViewMoved(object sender, EventArgs e)
        {
            OnCameraMove();
        }

        public void AddMarkers(List<PointOfInterest> pointsOfInterest)
        {
            if (pointsOfInterest == null)
            {
                return;
            }

            foreach (PointOfInterest pointOfInterest in pointsOfInterest)
            {
                AddMarker(pointOfInterest);
            }
        }

        bool requiresNewMarkerIcons(double zoomLevel)
        {
            // Returns true only when the previous and current zoom lie on different sides of 12.
            // For example, 11.9 to 12.0 returns true, while 13 to 14 returns false.
            if (zoomLevel < zoomLevelIconChange)
            {
                // A previous zoom of exactly 12 showed the full icons, like GetPointOfInterestIcon
                // does, so a move from 12.0 to 11.9 triggers a rebuild.
                return previousZoomLevel >= zoomLevelIconChange;
            }

            return previousZoomLevel < zoomLevelIconChange;
        }

        Image GetPointOfInterestIcon(PointOfInterest pointOfInterest)
        {
            if (pointOfInterest == null)
            {
                return null;
            }

            // A type the switch does not handle leaves the base name empty. If FromBundle yields
            // no image for the final name, the method logs an error and returns null.
            string iconName = "";
            switch (pointOfInterest.Type)
            {
                case WeatherEventType.Flood:
                    iconName = "map_marker_flood";
                    break;
                case WeatherEventType.Hail:
                    iconName = "map_marker_hail";
                    break;
                case WeatherEventType.Rain:
                    iconName = "map_marker_rain";
                    break;
                case WeatherEventType.Wind:
                    iconName = "map_marker_wind";
                    break;
                case WeatherEventType.Tornado:
                    iconName = "map_marker_tornado";
                    break;

            }

            if (mapView.ZoomLevel < zoomLevelIconChange)
            {
                iconName += "_small";
            }

            Image icon = Image.FromBundle(iconName);

            if (icon == null)
            {
                Log.Error("Unknown event type");
                return null;
            }

            // Example: with a 40x40 icon and a Scale of 0.5, zoom 13 gives 40 × 0.5 × 2 = 40,
            // while zoom 10 uses the small icon at 40 × 0.5 × 1 = 20. Each size then passes
            // through dp() before the bitmap is scaled.
            float iconIncrease = mapView.ZoomLevel < zoomLevelIconChange ? 1.0F : 2.0F;
            int width = (int)(icon.WidthFloat * pointOfInterest.Scale*iconIncrease);
            int height = (int)(icon.HeightFloat * pointOfInterest.Scale*iconIncrease);
            return (Image)Bitmap.CreateScaledBitmap(icon, width.dp(), height.dp(), true);
        }

        void AddHailButtonTapped(object sender, EventArgs e)
        {
            ShowActionView(false);
            StartNewWeatherEvent(WeatherEventType.Hail);
        }

        void AddFloodButtonTapped(object sender, EventArgs e)
        {
            ShowActionView(false);
            StartNewWeatherEvent(WeatherEventType.Flood);
        }

        void AddWindButtonTapped(object sender, EventArgs e)
        {
            ShowActionView(false);
            StartNewWeatherEvent(WeatherEventType.Wind);
        }

        void AddRainButtonTapped(object sender, EventArgs e)
        {
            ShowActionView(false);
            StartNewWeatherEvent(WeatherEventType.Rain);
        }

        void StartNewWeatherEvent(WeatherEventType type)
        {
            // Only Hail, Flood, Wind and Rain start a flow; any other type does nothing. Hail gets
            // its own AddHailEventController, and the rest share AddEventController.
            switch (type)
            {
                case WeatherEventType.Hail:
                    SingleValueWeatherEvent hailWeatherEvent = SingleValueWeatherEvent.HailWeatherEvent;
                    var hailAddController = new AddHailEventController(Activity, hailWeatherEvent);

                    PresentWeatherEventCreationFlow(hailAddController, hailWeatherEvent);
                    break;

                case WeatherEventType.Flood:
                    MultipleChoiceWeatherEvent floodWeatherEvent = MultipleChoiceWeatherEvent.FloodWeatherEvent;
                    var floodAddController = new AddEventController(Activity, floodWeatherEvent);

                    PresentWeatherEventCreationFlow(floodAddController, floodWeatherEvent);
                    break;
                case WeatherEventType.Wind:
                    MultipleChoiceWeatherEvent windWeatherEvent = MultipleChoiceWeatherEvent.WindWeatherEvent;
                    var windAddController = new AddEventController(Activity, windWeatherEvent);

                    PresentWeatherEventCreationFlow(windAddController, windWeatherEvent);
                    break;

                case WeatherEventType.Rain:
                    MultipleChoiceWeatherEvent rainWeatherEvent = MultipleChoiceWeatherEvent.RainWeatherEvent;
                    var rainAddController = new AddEventController(Activity, rainWeatherEvent);

                    PresentWeatherEventCreationFlow(rainAddController, rainWeatherEvent);
                    break;
            }
        }

        void PresentWeatherEventCreationFlow(ViewController startController, WeatherEvent weatherEvent)
        {
            ShowActionView(false);

            // Without permission, CheckLocationHasBeenAuthorised shows an error alert and no flow
            // is presented.
            bool authorised = CheckLocationHasBeenAuthorised();

            if (authorised)
            {
                LocationManager.StartReceivingLocationUpdates();

                // The callbacks are attached before presenting: a submit reloads the points
                // without animation, a link goes through ShareUrl, and reviewing opens the
                // settings screen.
                weatherEvent.OnSubmit = ReloadPointsOfInterest;
                weatherEvent.OnShareUrl = ShareUrl;
                weatherEvent.OnReviewSettings = ReviewSharingSettings;
                PresentController(new EventNavigationController(Activity, startController));
            }
        }

        void AddButtonTapped(object sender, EventArgs e)
        {
            // Toggles the panel, showing it when hidden and hiding it when shown.
            ShowActionView(eventActionView.IsHidden);
        }

        void ShareButtonTapped(object sender, EventArgs e)
        {
            // This loading alert stays open until OnSnapshotReady closes it.
            new Alert
            {
                Title = "Generating image",
                Message = "Preparing image of map for sharing...",
                Mode = AlertMode.Loading
            }.Open(this);

            ShareMapImage();
        }

        void ShowActionView(bool show)
        {
            addButton.setSelected(show);
            eventActionView.DisplayView(show);
        }

        void AboutButtonTapped(object sender, EventArgs e)
        {
            PresentController(new NavigationController(Activity, new AboutController(Activity, ReloadPointsOfInterest)));
        }

        void ReloadPointsOfInterestTapped(object sender, EventArgs e)
        {
            // Ignores taps while a load is running, so loads never overlap through this path.
            if (!isLoadingPointsOfInterest)
            {
                ReloadPointsOfInterestWithAnimation();
            }
        }

        void PresentOnboarding(Action onDismiss)
        {
            OnboardingView onboardingView = WelbeBex.Xplat.UI.DroidExtensions.CreateView<OnboardingView>(this, null);
            onboardingView.SetMinimumHeight(300);
            new Alert()
            {
                Message = @"⠀",
                BottomCustomView = onboardingView,
                Mode = AlertMode.Info,
                PrimaryButton = "OK",
                Closed = (button) =>
                {
                    // Only button 0, the OK button, counts as a dismissal; closing any other way
                    // leaves HasSeenOnboarding false and skips the permission request.
                    if (button == 0)
                    {
                        onDismiss?.Invoke();
                    }
                }
            }.Open(this);
        }

        void AttemptLocationManagerInitialisation()
        {
            try
            {
                // When Initialise throws because the manager is already initialised, the error is
                // logged and StartReceivingLocationUpdates below is skipped; other exceptions are
                // not caught.
                LocationManager.Initialise(new LocationProvider());
                LocationManager.StartReceivingLocationUpdates();
            }
            catch (LocationManager.LocationManagerAlreadyInitialisedException error)
            {
                Log.Error("Error whilst initialising LocationManager.");
                Log.Error(error.Message);
            }
        }

        async Task RequestLocationAuthorisationAsync()
        {
            Log.Info("Requesting location authorisation…");

            AuthorisationStatus authorisationStatus = await LocationManager.RequestAuthorisationAsync();
            Log.Info($"Location authorisation status is '{authorisationStatus}'.");

            if (authorisationStatus == AuthorisationStatus.Always ||
                authorisationStatus == AuthorisationStatus.WhenInUse)
            {
                LocationManager.StartReceivingLocationUpdates();

                // After permission is granted, the map is recentred after a delay of 1, but only
                // if it is already ready.
                Async.DoAfter(1, () =>
                {
                    if (isMapReady)
                    {
                        UpdateMapLocation();
                    }
                });
            }
        }

        bool CheckLocationHasBeenAuthorised()
        {
            if (LocationManager.AuthorisationStatus == AuthorisationStatus.Always ||
                LocationManager.AuthorisationStatus == AuthorisationStatus.WhenInUse)
            {
                return true;
            }
            else
            {
                new Alert()
                {
                    Title = "Unable to Locate You",
                    Message = "You have not authorised the use of your location, so you cannot add a weather event. Authorise the use of your location in your phone's settings to enable this feature.",
                    Mode = AlertMode.Error,
                    PrimaryButton = "OK"
                }.Open(this);

                return false;
            }
        }

        async void LoadAppData()
        {
            JSONObject result = null;
            try
            {
                Log.Info("Contacting the server to get AppData...");
                result = await HTTPClient.GetAppDataAsync();
                Log.Info("Response from server was returned.");
            }
            catch (Exception e)
            {
                new Alert()
                {
                    Title = "Unable to Download App Data",
                    Message = $"We were unable to download the application data. ({e.Message})",
                    Mode = AlertMode.Error,
                    PrimaryButton = "OK"
                }.Open(this);
            }

            // Organisations is reset to an empty list even when the request fails, while the
            // radius and email address keep their previous values whenever the response lacks
            // them.
            AppData.Shared.Organisations = new List<string>();
            JSONArray orgs = result?.GetArray("organisations");

            if (orgs != null)
            {
                foreach (string org in orgs)
                {
                    AppData.Shared.Organisations.Add(org);
                }
            }

            int? radius = result?.GetInt("radiusForPushNotificationsKM");
            if (radius.HasValue)
            {
                AppData.Shared.RadiusForPushNotificationsKM = radius.Value;
            }

            string enquiryEmailAddress = result?.GetString("enquiryEmailAddress");
            if (!String.IsNullOrEmpty(enquiryEmailAddress))
            {
                AppData.Shared.EnquiryEmailAddress = enquiryEmailAddress;
            }
        }

        async void LoadPointsOfInterest(Action onPointsReady)
        {
            // The flag is set before the first await, so the caller sees it as true right after
            // this call returns.
            isLoadingPointsOfInterest = true;

            List<WeatherReport> weatherReports = new List<WeatherReport>();

            try
            {
                Log.Info("Contacting the server to get all weather reports to generate PointsOfInterest...");
                // On failure an alert is shown and weatherReports stays empty, so the loop below
                // builds an empty list and onPointsReady clears the markers.
                weatherReports = await HTTPClient.GetAllWeatherReports();
                Log.Info("Response from server was returned.");
            }
            catch (Exception e)
            {
                new Alert()
                {
                    Title = "Unable to Download Weather Events",
                    Message = $"We were unable to download the weather events. ({e.Message})",
                    Mode = AlertMode.Error,
                    PrimaryButton = "OK"
                }.Open(this);

                isLoadingPointsOfInterest = false;
            }

            pointsOfInterest = new List<PointOfInterest>();

            // Ages are normally measured from now. When the newest report is more than 24 hours
            // old, they are measured from that report instead, so the newest one still shows at
            // full size.
            DateTime ageReferenceTime = DateTime.UtcNow;
            if (weatherReports.Count > 0)
            {
                DateTime lastReportTimeStamp = weatherReports.OrderByDescending(wr => wr.Timestamp).First().Timestamp;
                // Timestamps are UTC, so they are compared against DateTime.UtcNow; labels show
                // them in local time via ToLocalTime.
                if (lastReportTimeStamp < DateTime.UtcNow.AddHours(-24))
                {
                    ageReferenceTime = lastReportTimeStamp;
                }
            }

            foreach (WeatherReport weatherReport in weatherReports)
            {
                var time = weatherReport.Timestamp.ToLocalTime();
                string textTime = time.ToString("HH:mm");

                double age = (ageReferenceTime - weatherReport.Timestamp).TotalHours;
                // Example: a report 6 hours older than the reference gives 1 - 6/24 = 0.75 and a
                // scale of 0.2 + 0.75 × 0.3 = 0.425. An age of 30 hours clamps to 0, giving 0.2,
                // and a negative age clamps to 1, giving 0.5.
                double normalisedScale = Math.Clamp(1.0 - (age / 24.0), 0, 1);
                double scale = minScale + normalisedScale * (maxScale - minScale);

                PointOfInterest pointOfInterest = new PointOfInterest(textTime, weatherReport.Type, new GeoCoordinate(weatherReport.Latitude, weatherReport.Longitude), (float)scale);

                pointsOfInterest.Add(pointOfInterest);
            }

            // onPointsReady runs before the flag is cleared, so the reload-button loop always sees
            // the load as finished only after the markers are updated.
            onPointsReady?.Invoke();
            isLoadingPointsOfInterest = false;
        }

        void ReloadPointsOfInterest()
        {
            // Reloads without spinning the reload button; used as the submit callback and by the
            // About screen.
            LoadPointsOfInterest(PointsOfInterestReady);
        }

        void ReloadPointsOfInterestWithAnimation()
        {
            // The load runs first so that isLoadingPointsOfInterest is already true when the
            // animation checks it.
            LoadPointsOfInterest(PointsOfInterestReady);
            StartAnimatingReloadButtonNative();
        }

        void ReviewSharingSettings()
        {
            PresentController(new NavigationController(Activity, new SettingsController(Activity)));
        }
    }
}
