/*
 * Wraps the Mapbox map view as the app's IMapView. It forwards the hosting activity's lifecycle
 * events to the map, dims the logo and attribution controls, and puts top and bottom shadow images
 * under those controls. Setup is asynchronous: GetMapAsync later calls OnMapReady, which applies
 * UI settings, stores the map, listens for camera moves and raises Ready. The camera and zoom
 * members all go through Map, which throws until then, and every camera move raises Moved.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Maps;
using Com.Mapbox.Mapboxsdk.Plugins.Locationlayer;
using Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.Modes;
using Serilog;
using WelbeBex.Icons;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using AndroidColour = Android.Graphics.Color;
using Math = System.Math;

namespace SyreTo.Views {
    public class MapView : Com.Mapbox.Mapboxsdk.Maps.MapView, IMapView, IOnMapReadyCallback, MapboxMap.IOnCameraMoveListener {

        IImageView topShadow;
        IImageView bottomShadow;

        private void CreateShadows() {
            this.topShadow = this.CreateView<IImageView>(view => {
                view.Image = WelbeBex.Xplat.UI.Image.FromBundle("map_top_shadow");
                view.ScaleMode = ImageScaleMode.AspectFilled;
            });
            this.bottomShadow = this.CreateView<IImageView>(view => {
                view.Image = WelbeBex.Xplat.UI.Image.FromBundle("map_bottom_shadow");
                view.ScaleMode = ImageScaleMode.AspectFilled;
            });
        }

        /// <summary>
        /// True hides both shadows and false shows them again; PrepareForSnapshot does the same.
        /// </summary>
        public void PrepareMapForCapture(bool start) {
            topShadow.IsHidden = start;
            bottomShadow.IsHidden = start;
        }

        public event EventHandler Ready;
        public event EventHandler Moved;

        public void ConfigureDefaults() { }

        public MapView(BaseActivity activity) : base(activity, new Com.Mapbox.Mapboxsdk.Maps.MapboxMapOptions().StyleUrl("mapbox://styles/example-user/STYLE_ID_PLACEHOLDER")) {


            // The handlers are attached before OnCreate, so the map follows each later start,
            // resume, pause, stop, save, low-memory and destroy of the activity.
            activity.Start += (sender, e) => OnStart();
            activity.Resume += (sender, e) => OnResume();
            activity.Pause += (sender, e) => OnPause();
            activity.Stop += (sender, e) => OnStop();

            activity.SaveInstanceState += (sender, e) => OnSaveInstanceState(e.InstanceState);
            activity.LowMemory += (sender, e) => OnLowMemory();
            activity.Destroy += (sender, e) => OnDestroy();
             
            OnCreate(activity.SavedInstanceState);

            // The shadows are added only when OnViewAdded has recorded all three built-in controls
            // by this point.
            if(CompassView != null && LogoView != null && AttributionView != null) {
                
                CreateShadows();

                // Both shadows go in at the lowest index of the three controls, so they draw
                // beneath them; the bottom shadow goes in second at the same index and so sits
                // before the top one.
                var insertionPoint = Math.Min(IndexOfChild(CompassView), Math.Min(IndexOfChild(LogoView), IndexOfChild(AttributionView)));

                this.topShadow.AsNative(view => {
                    AddView(view, insertionPoint, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                });

                this.bottomShadow.AsNative(view => {
                    AddView(view, insertionPoint, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent, GravityFlags.Bottom));
                });
            }

            // Registers this view as the ready callback; OnMapReady runs later.
            this.GetMapAsync(this);
        }


        private MapboxMap map;
        public MapboxMap Map {
            get {
                if(this.map == null) {
                    throw new Exception("The map is not yet ready.");
                }
                return this.map;
            }
            set {
                this.map = value;
            }
        }

        private View CompassView { get; set; }
        private View LogoView { get; set; }
        private View AttributionView { get; set; }

        /// <summary>
        /// Recognises Mapbox's built-in controls by text in the child's ToString result; a child
        /// that matches none is left alone. The logo drops to 50% alpha. The attribution drops to
        /// 35%, and if it is an ImageView its icon becomes a white info circle.
        /// </summary>
        public override void OnViewAdded(View child) {
            base.OnViewAdded(child);
            var name = child.ToString();
            if(name.Contains("compass")) {
                this.CompassView = child;
            } else if(name.Contains("logo")) {
                this.LogoView = (ImageView) child;
                this.LogoView.Alpha = 0.5f;
            }
            else if (name.Contains("attribution")) {
                this.AttributionView = child;
                this.AttributionView.Alpha = 0.35f;
                if(child is ImageView) ((ImageView)this.AttributionView).SetImageBitmap(WelbeBex.Icons.Icon.Image("info-circle", 20, WelbeBex.Xplat.UI.Colour.White));
                if(child is ImageView) ((ImageView)this.AttributionView).SetColorFilter(WelbeBex.Xplat.UI.Colour.White);
            }
        }

        public void OnMapReady(MapboxMap map) {
            var margin = 9.dp();
            // Logo goes to the bottom-left corner, 9 dp in from the left and bottom edges.
            map.UiSettings.LogoGravity = (int)GravityFlags.Bottom | (int)GravityFlags.Left;
            map.UiSettings.SetLogoMargins(margin, 0, 0, margin);

            map.UiSettings.AttributionEnabled = false;
            map.SetMaxZoomPreference(14);
            // The map is stored before the listener and Ready are set up, so Ready handlers can
            // already use Map.
            this.Map = map;
            this.Map.AddOnCameraMoveListener(this);
            this.Ready?.Invoke(this, EventArgs.Empty);
        }

        LocationLayerPlugin locationLayerPlugin;

        /// <summary>
        /// Creates the plugin once; later calls do nothing. It reads the map field directly, which
        /// is null before OnMapReady.
        /// </summary>
        public void SetupLocationLayer() {

            if(locationLayerPlugin == null) {
                locationLayerPlugin = new LocationLayerPlugin(this, this.map);
                locationLayerPlugin.LocationLayerEnabled = true;
            }
        }

        public void OnCameraMove() {
            this.Moved?.Invoke(this, EventArgs.Empty);
        }

        public GeoCoordinate CenterCoordinate {
            get {
                // Converts the camera's target to GeoCoordinate.
                return (GeoCoordinate)Map.CameraPosition.Target;
            }
            set {
                this.SetCenterCoordinate(value, false);
            }
        }

        public void SetCenterCoordinate(GeoCoordinate coordinate, bool animated) {
            CameraPosition position = new CameraPosition.Builder().Target(coordinate).Build();
            // Animated moves go through AnimateCamera; otherwise the camera position is replaced
            // at once.
            if(animated) {
                this.Map.AnimateCamera(CameraUpdateFactory.NewCameraPosition(position));
            }
            else {
                this.Map.CameraPosition = position;
            }
        }

        public double ZoomLevel {
            get {
                return this.Map.CameraPosition.Zoom;
            }
            set {
                // The map hands out a copy of its camera position, so the camera is moved instead.
                this.Map.MoveCamera(CameraUpdateFactory.ZoomTo(value));
            }
        }

        public void SetZoomLevel(double zoomLevel, bool animated) {
            CameraPosition position = new CameraPosition.Builder().Zoom(zoomLevel).Build();

            if(animated) {
                this.Map.AnimateCamera(CameraUpdateFactory.NewCameraPosition(position));
            }
            else {
                this.Map.CameraPosition = position;
            }
        }

        public void PrepareForSnapshot(bool start) {
            topShadow.IsHidden = start;
            bottomShadow.IsHidden = start;
        }

        /// <summary>
        /// Hiding sets Invisible, so the view keeps its layout space; Gone also reads as hidden.
        /// </summary>
        public bool IsHidden {
            get {
                return this.Visibility != ViewStates.Visible;
            }
            set {
                this.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }

        public float WidthFloat => this.Width;

        public float HeightFloat => this.Height;

        public WelbeBex.Xplat.UI.Colour BackgroundColour {
            get {
                // A background that isn't a plain ColorDrawable reads as transparent.
                return (WelbeBex.Xplat.UI.Colour)(this.Background as ColorDrawable ?? (ColorDrawable)WelbeBex.Xplat.UI.Colour.Transparent);
            }
            set {
                this.Background = (ColorDrawable) value;
            }
        }

        /// <summary>
        /// Explicit IView members that return the Android view's pixel size.
        /// </summary>
        int IView.Width => this.Width;
        int IView.Height => this.Height;
    }
}
