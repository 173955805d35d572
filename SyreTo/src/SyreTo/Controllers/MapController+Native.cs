/*
 * Supplies the Android half of the map screen by placing the native map, logo, event action panel,
 * add button and share button on the controller's FrameLayout root, and by wiring back-button,
 * location-start and app-foreground events on load and removing those handlers on unload. Markers
 * exist both on the Mapbox map and in markerList, so ClearMarkers and AddMarker keep the two in
 * step, and OnCameraMove rebuilds them when the zoom crosses the icon threshold. Sharing runs
 * ShareMapImage, then SnapshotCallback, then OnSnapshotReady, which draws the logo and a caption
 * onto the snapshot, writes a PNG to the cache directory and opens the share sheet.
 */
using Android.App;
using Android.Arch.Lifecycle;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using SyreTo.Location;
using SyreTo.Shared;
using SyreTo.Views;
using Com.Mapbox.Mapboxsdk.Annotations;
using System;
using System.IO;
using SyreTo.Models;
using WelbeBex.Uploader.Models;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Android;

namespace SyreTo.Controllers
{
    public partial class MapController
    {
        /// <summary>
        /// Static, so one listener is shared by every MapController; each instance adds and removes
        /// only its own OnForegrounded handler.
        /// </summary>
        private static AppLifecycleListener lifecycleListener = new AppLifecycleListener();

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            ((BaseActivity)Activity).BackPressed += HandleBackPressed;

            // LocationProvider.LocationUpdatesStarted is a static event, so it holds this
            // controller through its delegate until OnViewUnloadedNative removes the handler.
            LocationProvider.LocationUpdatesStarted += LocationUpdatesStarted;

            lifecycleListener.OnForegrounded += OnAppReturnedToForeground;
            // The null-conditional means a missing lifecycle owner skips registration instead of
            // throwing.
            ProcessLifecycleOwner.Get()?.Lifecycle.AddObserver(lifecycleListener);

            // The map is added first; a FrameLayout draws children in the order they were added,
            // so each view added after it appears above the map.
            mapView.AsNative(view =>
            {
                ((ViewGroup)View).AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            });

            logoView.AsNative(view =>
            {
                FrameLayout layout = (FrameLayout)View;
                layout.AddView(view, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config =>
                {
                    config.Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal;
                    config.TopMargin = 7.dp();
                });
            });

            FrameLayout rootLayout = (FrameLayout)View;
            // eventActionView is already an Android view, so it is added directly with no
            // AsNative; it fills the root and is anchored to the bottom.
            rootLayout.AddView(eventActionView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
            });

            addButton.AsNative(view =>
            {
                FrameLayout layout = (FrameLayout)View;
                layout.AddView(view, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config =>
                {
                    config.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
                    // A negative bottom margin lets the add button hang past the root's bottom
                    // edge by that amount.
                    config.BottomMargin = -7.dp();
                });
            });

            shareButton.AsNative(view =>
            {
                FrameLayout layout = (FrameLayout)View;
                // The share button gets a fixed 42 by 42 dp square in the bottom-right corner.
                layout.AddView(view, 42.dp(), 42.dp(), config =>
                {
                    config.Gravity = GravityFlags.Bottom | GravityFlags.Right;

                    config.RightMargin = 16.dp();
                    config.BottomMargin = 30.dp();
                });
            });
        }

        /// <summary>
        /// Removes each handler OnViewLoadedNative attached, so neither the static and activity
        /// events nor the shared listener go on calling into this controller.
        /// </summary>
        public override void OnViewUnloadedNative()
        {
            lifecycleListener.OnForegrounded -= OnAppReturnedToForeground;

            LocationProvider.LocationUpdatesStarted -= LocationUpdatesStarted;

            ((BaseActivity)Activity).BackPressed -= HandleBackPressed;

            base.OnViewUnloadedNative();
        }

        public override void OnViewAppearingNative(bool animated)
        {
            base.OnViewAppearingNative(animated);

            // Ready is hooked on every appearance and unhooked on every disappearance, so the
            // compass margins are applied only while the screen is visible.
            mapView.Ready += OnMapViewReady;
        }

        public override void OnViewDisappearingNative(bool animated)
        {
            base.OnViewDisappearingNative(animated);

            mapView.Ready -= OnMapViewReady;
        }

        void OnAppReturnedToForeground()
        {
            LocationManager.StartReceivingLocationUpdates();
            // Goes through the tap handler so that no second load starts while one is already
            // running.
            ReloadPointsOfInterestTapped(this, null);
        }

        void ClearMarkers()
        {
            // Each marker is removed from the native map before the list is emptied, so markerList
            // always mirrors what the map shows.
            mapView.AsNative<MapView>(view =>
            {
                foreach (Marker marker in markerList)
                {
                    view.Map.RemoveMarker(marker);
                }
            });

            markerList.Clear();
        }

        void AddMarker(PointOfInterest pointOfInterest)
        {
            if (pointOfInterest == null)
            {
                return;
            }

            // The icon depends on the current zoom, so markers built below zoom 12 get the small
            // variants.
            Image icon = GetPointOfInterestIcon(pointOfInterest);

            Icon markerIcon = IconFactory.GetInstance(Activity).FromBitmap(icon);
            var marker = new MarkerOptions();
            marker.Position(new Com.Mapbox.Mapboxsdk.Geometry.LatLng(pointOfInterest.Location.Latitude, pointOfInterest.Location.Longitude));
            if (pointOfInterest.Title != null)
            {
                marker.SetTitle(pointOfInterest.Title);
            }
            marker.SetIcon(markerIcon);

            mapView.AsNative<MapView>(view =>
            {
                // The Marker returned by the map is kept so that ClearMarkers can remove it later.
                markerList.Add(view.Map.AddMarker(marker));
            });
        }

        void ShowUserLocation()
        {
            mapView.AsNative<MapView>(view =>
            {
                view.SetupLocationLayer();
            });
        }

        void ShareMapImage()
        {
            MapView androidMapView = mapView.AsNative<MapView>();
            Com.Mapbox.Mapboxsdk.Maps.MapboxMap map = androidMapView.Map;
            // PrepareForSnapshot(true) is reversed with false in OnSnapshotReady. The snapshot
            // arrives asynchronously through SnapshotCallback, which holds this controller only
            // weakly.
            androidMapView.PrepareForSnapshot(true);
            map.Snapshot(new SnapshotCallback(this));
        }
        public static Bitmap getBitmapFromView(View view)
        {
            // Measure(0, 0) passes a zero MeasureSpec, which is UNSPECIFIED mode, so the view
            // reports its natural size. It is then laid out at that size and drawn onto a new
            // ARGB_8888 bitmap.
            view.Measure(0, 0);
            Bitmap returnedBitmap = Bitmap.CreateBitmap(view.MeasuredWidth, view.MeasuredHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(returnedBitmap);
            view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);
            view.Draw(canvas);
            return returnedBitmap;
        }

        private void ShareUrl(string url)
        {
            // Used as a weather event's OnShareUrl. The link is shared only after a delay of 1
            // through Async.DoAfter, not at once.
            Async.DoAfter(1, () =>
            {
                Extensions.ShareLink(Activity, url);
            });
        }
        private void HandleBackPressed(object sender, BackPressedEventArgs e)
        {
            // Only a presented NavigationController is handled. It is popped while it holds more
            // than one controller and dismissed otherwise, so with two controllers the first press
            // pops and the second dismisses. Any other case leaves e.Handled untouched.
            if (PresentedController != null)
            {
                if (PresentedController is NavigationController navController)
                {
                    if (navController.Controllers.Length > 1)
                    {
                        navController.PopController();
                    }
                    else
                    {
                        DismissController();
                    }
                    e.Handled = true;
                }
            }
        }
        public void OnCameraMove()
        {
            // Markers are rebuilt only when the zoom crosses 12 in either direction. For example,
            // moving from 11.5 to 12.2 swaps in the large icons, while moving from 12.2 to 13
            // leaves them as they are. previousZoomLevel is stored after the check so that the
            // next move compares against this one.
            if (requiresNewMarkerIcons(mapView.ZoomLevel))
            {
                ClearMarkers();
                AddMarkers(pointsOfInterest);
            }
            previousZoomLevel = mapView.ZoomLevel;
        }

        public void OnMapViewReady(object sender, EventArgs e)
        {
            ((MapView)mapView).Map.UiSettings.SetCompassMargins(0, 60.dp(), 10.dp(), 0);
        }

        void LocationUpdatesStarted(object sender, EventArgs e)
        {
            // Before the map is ready, MapViewReady does the centring itself, so this handler does
            // nothing then.
            if (isMapReady)
            {
                UpdateMapLocation();
            }
        }

        public void StartAnimatingReloadButtonNative()
        {
            AnimateReloadButton();
        }

        /// <summary>
        /// Builds a loop: each 1000 ms turn ends in ReloadAnimationListener, which clears the flag
        /// and calls this method again. Turns continue while isLoadingPointsOfInterest is true, so
        /// a load of 2.5 seconds gives three full turns. isRotatingReloadButton stops a second
        /// rotation from starting while one is in progress.
        /// </summary>
        void AnimateReloadButton()
        {
            Console.WriteLine("Starting new revolution of animation...");
            if (isLoadingPointsOfInterest && !isRotatingReloadButton)
            {
                var reloadAnimationListener = new ReloadAnimationListener(() =>
                {
                    isRotatingReloadButton = false;
                    AnimateReloadButton();
                });

                // Both pivots are at 0.5 relative to the view itself, so the button spins about
                // its own centre.
                RotateAnimation rotate = new RotateAnimation(0, 360, Dimension.RelativeToSelf, 0.5F,
                    Dimension.RelativeToSelf, 0.5F);
                rotate.Duration = 1000;
                rotate.SetAnimationListener(reloadAnimationListener);
                isRotatingReloadButton = true;
                (NavigationItem.RightBarButtonItem.CustomView as View).StartAnimation(rotate);
            }
            else
            {
                isRotatingReloadButton = false;
            }
        }

        public async void OnSnapshotReady(Bitmap mapSnapshot)
        {
            // Reverses the PrepareForSnapshot(true) call made in ShareMapImage.
            mapView.AsNative<MapView>().PrepareForSnapshot(false);

            Bitmap logo = Image.FromBundle("nav_logo");

            XLabel captionLabel = new XLabel(Application.Context)
            {
                Text = Strings.LabelGetApp,
                Font = BrandFont.GillSansRegular(16),
                TextColour = BrandColour.LightText
            };
            captionLabel.DrawingCacheEnabled = true;
            // The caption label is measured at its natural size with no limit, laid out at that
            // size, and its drawing cache is copied into a separate bitmap so the label never has
            // to be on screen.
            captionLabel.Measure((int)MeasureSpecMode.Unspecified, (int)MeasureSpecMode.Unspecified);
            captionLabel.Layout(0, 0, captionLabel.MeasuredWidth, captionLabel.MeasuredHeight);
            captionLabel.BuildDrawingCache();
            Bitmap caption = Bitmap.CreateBitmap(captionLabel.GetDrawingCache(false));
            Bitmap sharedImage = OverlayBitmaps(mapSnapshot, logo, caption);

            MemoryStream stream = new MemoryStream();
            // The PNG is first compressed into memory. PNG is lossless, so Android ignores the
            // quality value of 95.
            sharedImage.Compress(Bitmap.CompressFormat.Png, 95, stream);
            // The file name is fixed, so every share reuses the same path. CreateNewFile does
            // nothing when the file already exists, and the FileOutputStream then overwrites it.
            string path = System.IO.Path.Combine(Activity.CacheDir.AbsolutePath, "syreto_map.png");
            var file = new Java.IO.File(path);

            try
            {
                file.CreateNewFile();
                using (Java.IO.FileOutputStream fileOutputStream = new Java.IO.FileOutputStream(file))
                {
                    await fileOutputStream.WriteAsync(stream.ToArray());
                    fileOutputStream.Flush();
                    fileOutputStream.Close();
                }

                // Allow alert to show for at least 1 second, otherwise this may result in flashing which is jarring on the eyes
                Async.DoAfter(1, () => Alert.Close());

                Extensions.ShareImage(Activity, file);
            }
            catch (Java.IO.IOException ex)
            {
                // An IOException closes the loading alert at once and is only logged, so nothing
                // is shared. Other exception types are not caught here.
                Alert.Close();
                Log.Debug(ex.ToString());
            }
        }

        /// <summary>
        /// mapSnapshot sets the output size. logo is centred horizontally just above caption's height
        /// plus 10dp; caption sits 12dp from the right and 8dp from the bottom.
        /// </summary>
        Bitmap OverlayBitmaps(Bitmap mapSnapshot, Bitmap logo, Bitmap caption)
        {
            // The output takes its size and pixel config from the snapshot, and the snapshot is
            // drawn first so the logo and caption sit on top of it.
            Bitmap result = Bitmap.CreateBitmap(mapSnapshot.Width, mapSnapshot.Height, mapSnapshot.GetConfig());
            Canvas canvas = new Canvas(result);
            canvas.DrawBitmap(mapSnapshot, new Matrix(), null);
            // Example with dp() taken as one pixel per unit, a 1080x1920 snapshot, a 300x100 logo
            // and a 400x50 caption: the logo goes at (540-150, 1920-100-50-10) = (390, 1760), and
            // the caption at (1080-400-12, 1920-50-8) = (668, 1862).
            canvas.DrawBitmap(logo, mapSnapshot.Width / 2 - logo.Width / 2, mapSnapshot.Height - logo.Height - caption.Height - 10.dp(), null);
            canvas.DrawBitmap(caption, mapSnapshot.Width - caption.Width - 12.dp(), mapSnapshot.Height - caption.Height - 8.dp(), null);

            return result;
        }


    }
}
