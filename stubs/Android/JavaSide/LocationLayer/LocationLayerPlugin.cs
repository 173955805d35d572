// Java side of com.mapbox.mapboxsdk.plugins.locationlayer.LocationLayerPlugin (stand-in for the Java
// plugin, written from 004's binding): shows the user's location on a Mapbox stand-in map. While
// enabled and started it follows the fixes its location engine delivers (the default engine takes
// the device's fixes), moves the map's camera to each fix in a tracking camera mode, turns stale
// after the options' stale time without a fix, raises clicks on its icon from the map's clicks, and
// passes on the compass engine's headings. The layer itself is not drawn.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Runtime;
using Com.Mapbox.Android.Core.Location;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Maps;
using Location = Android.Locations.Location;

namespace JavaSide.LocationLayer
{
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerPlugin")]
	public sealed class LocationLayerPlugin
	{
		const long DefaultZoomDuration = 750;
		const long DefaultTiltDuration = 1250;
		/// <summary>How far from the user's position (dp on screen) a click still hits the icon.</summary>
		const float IconRadiusDp = 20;

		readonly MapView mapView;
		readonly MapboxMap mapboxMap;
		readonly Handler handler = new Handler(Looper.MainLooper);
		readonly MapListener mapListener;
		readonly HeadingListener headingListener;
		readonly List<CompassListener> compassListeners = new List<CompassListener>();
		readonly List<OnCameraTrackingChangedListener> trackingListeners = new List<OnCameraTrackingChangedListener>();
		readonly List<OnLocationLayerClickListener> clickListeners = new List<OnLocationLayerClickListener>();
		readonly List<OnLocationLayerLongClickListener> longClickListeners = new List<OnLocationLayerLongClickListener>();
		readonly List<OnLocationStaleListener> staleListeners = new List<OnLocationStaleListener>();
		readonly Action staleTimeout;
		/// <summary>The plugin made last for each map, for the device's screen.</summary>
		static readonly ConditionalWeakTable<MapboxMap, LocationLayerPlugin> onMap = new ConditionalWeakTable<MapboxMap, LocationLayerPlugin>();

		LocationEngine locationEngine;
		/// <summary>The plugin made the engine itself: it activates it and asks it for updates.</summary>
		bool internalEngine;
		CompassEngine compassEngine = new LocationLayerCompassEngine();
		LocationLayerOptions options;
		bool enabled;
		bool started = true;
		bool listening;
		bool stale;
		Location lastLocation;
		int cameraMode = CameraMode.NONE;
		int renderMode = RenderMode.NORMAL;
		Animation zoomAnimation, tiltAnimation;

		public LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap)
			: this(mapView, mapboxMap, null, true, null)
		{
		}

		public LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap, LocationEngine locationEngine)
			: this(mapView, mapboxMap, locationEngine, false, null)
		{
		}

		public LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap, LocationEngine locationEngine, LocationLayerOptions options)
			: this(mapView, mapboxMap, locationEngine, false, options)
		{
		}

		public LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap, LocationEngine locationEngine, int styleRes)
			: this(mapView, mapboxMap, locationEngine, false, LocationLayerOptions.createFromAttributes(mapView.Context, styleRes))
		{
		}

		public LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap, LocationLayerOptions options)
			: this(mapView, mapboxMap, null, true, options)
		{
		}

		public LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap, int styleRes)
			: this(mapView, mapboxMap, null, true, LocationLayerOptions.createFromAttributes(mapView.Context, styleRes))
		{
		}

		LocationLayerPlugin(MapView mapView, MapboxMap mapboxMap, LocationEngine locationEngine, bool internalEngine, LocationLayerOptions options)
		{
			this.mapView = mapView ?? throw new Java.Lang.NullPointerException("mapView");
			this.mapboxMap = mapboxMap ?? throw new Java.Lang.NullPointerException("mapboxMap");
			this.options = options ?? LocationLayerOptions.createFromAttributes(mapView.Context, 0);
			staleTimeout = OnStaleTimeout;
			mapListener = new MapListener(this);
			headingListener = new HeadingListener(this);
			mapboxMap.AddOnMapClickListener(mapListener);
			mapboxMap.AddOnMapLongClickListener(mapListener);
			mapboxMap.AddOnCameraMoveStartedListener(mapListener);
			onMap.AddOrUpdate(mapboxMap, this);
			if (internalEngine)
			{
				this.internalEngine = true;
				this.locationEngine = new LocationEngineProvider(mapView.Context).ObtainBestLocationEngineAvailable();
				this.locationEngine.AddLocationEngineListener(mapListener);
				this.locationEngine.Activate();
			}
			else
				this.locationEngine = locationEngine;
		}

		/// <summary>The plugin made last for the map, or null: what the device shows on that map.</summary>
		public static LocationLayerPlugin Of(MapboxMap mapboxMap) => onMap.TryGetValue(mapboxMap, out var plugin) ? plugin : null;

		// ---- Enabled, started, stopped

		public bool isLocationLayerEnabled() => enabled;

		public void setLocationLayerEnabled(bool enabled)
		{
			this.enabled = enabled;
			UpdateListening();
		}

		/// <summary>Resumes following the fixes (the plugin starts out started).</summary>
		public void onStart()
		{
			started = true;
			UpdateListening();
		}

		/// <summary>Pauses: no fixes, headings, stale timer or camera following until onStart.</summary>
		public void onStop()
		{
			started = false;
			UpdateListening();
		}

		void UpdateListening()
		{
			bool listen = enabled && started;
			if (listen == listening)
				return;
			listening = listen;
			if (listen)
			{
				if (locationEngine != null)
				{
					locationEngine.AddLocationEngineListener(mapListener);
					if (internalEngine && locationEngine.IsConnected)
						locationEngine.RequestLocationUpdates();
				}
				StartCompass();
				// A fix the engine got while the layer was paused is news; the old one is shown again.
				var newer = locationEngine?.LastLocation;
				if (newer != null && (lastLocation == null || IsNewer(newer, lastLocation)))
					UpdateLocation(newer);
				else if (lastLocation != null)
				{
					ScheduleStale();
					FollowWithCamera(lastLocation);
				}
			}
			else
			{
				if (locationEngine != null)
				{
					if (internalEngine)
						locationEngine.RemoveLocationUpdates();
					else
						locationEngine.RemoveLocationEngineListener(mapListener);
				}
				StopCompass();
				handler.RemoveCallbacks(staleTimeout);
				zoomAnimation?.Cancel();
				tiltAnimation?.Cancel();
			}
		}

		// ---- Location

		public Location getLastKnownLocation() => lastLocation;

		public void forceLocationUpdate(Location location)
		{
			UpdateLocation(location);
		}

		public LocationEngine getLocationEngine() => locationEngine;

		/// <summary>Follows another engine (null: none); an engine the plugin made itself is shut down.</summary>
		public void setLocationEngine(LocationEngine locationEngine)
		{
			if (this.locationEngine != null)
			{
				this.locationEngine.RemoveLocationEngineListener(mapListener);
				if (internalEngine)
					this.locationEngine.Deactivate();
			}
			internalEngine = false;
			this.locationEngine = locationEngine;
			if (listening)
				locationEngine?.AddLocationEngineListener(mapListener);
		}

		void OnEngineConnected()
		{
			if (listening && internalEngine)
				locationEngine.RequestLocationUpdates();
		}

		void UpdateLocation(Location location)
		{
			lastLocation = location;
			if (!listening || location == null)
				return;
			if (stale)
			{
				stale = false;
				foreach (var listener in staleListeners.ToArray())
					listener.onStaleStateChange(false);
			}
			ScheduleStale();
			FollowWithCamera(location);
		}

		static bool IsNewer(Location fix, Location than)
		{
			return fix.Time > than.Time || (fix.Time == than.Time && (fix.Latitude != than.Latitude || fix.Longitude != than.Longitude));
		}

		/// <summary>The shown location turns stale after the options' stale time from now.</summary>
		void ScheduleStale()
		{
			handler.RemoveCallbacks(staleTimeout);
			if (listening && lastLocation != null && !stale && options.enableStaleState())
				handler.PostDelayed(staleTimeout, options.staleStateTimeout());
		}

		void OnStaleTimeout()
		{
			if (!listening || stale)
				return;
			stale = true;
			foreach (var listener in staleListeners.ToArray())
				listener.onStaleStateChange(true);
		}

		// ---- Camera

		public int getCameraMode() => cameraMode;

		public void setCameraMode(int cameraMode)
		{
			if (this.cameraMode == cameraMode)
				return;
			this.cameraMode = cameraMode;
			if (!CameraMode.IsTracking(cameraMode))
			{
				zoomAnimation?.Cancel();
				tiltAnimation?.Cancel();
			}
			if (listening && lastLocation != null)
				FollowWithCamera(lastLocation);
			foreach (var listener in trackingListeners.ToArray())
				listener.onCameraTrackingChanged(cameraMode);
		}

		public int getRenderMode() => renderMode;

		/// <summary>
		/// Only stores the mode. The Java plugin switches the drawn location icon by this mode (a
		/// plain dot, a compass arrow or a GPS bearing), but here nothing is drawn, so the mode
		/// changes nothing else.
		/// </summary>
		public void setRenderMode(int renderMode)
		{
			this.renderMode = renderMode;
		}

		void FollowWithCamera(Location location)
		{
			var target = new LatLng(location.Latitude, location.Longitude);
			// The camera jumps straight to each fix with MoveCamera. The Java plugin animates the
			// camera, target and bearing alike, from the previous fix to the new one.
			switch (cameraMode)
			{
				case CameraMode.TRACKING:
				case CameraMode.TRACKING_COMPASS:
					mapboxMap.MoveCamera(CameraUpdateFactory.NewLatLng(target));
					break;
				case CameraMode.TRACKING_GPS:
					mapboxMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition.Builder().Target(target).Bearing(location.Bearing).Build()));
					break;
				case CameraMode.TRACKING_GPS_NORTH:
					mapboxMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition.Builder().Target(target).Bearing(0).Build()));
					break;
				case CameraMode.NONE_GPS:
					mapboxMap.MoveCamera(CameraUpdateFactory.BearingTo(location.Bearing));
					break;
			}
		}

		/// <summary>The user moved the map: a tracking camera stops tracking.</summary>
		void OnCameraMoveStarted(int reason)
		{
			if (reason != MapboxMap.IOnCameraMoveStartedListener.ReasonApiGesture || !CameraMode.IsTracking(cameraMode))
				return;
			foreach (var listener in trackingListeners.ToArray())
				listener.onCameraTrackingDismissed();
			setCameraMode(CameraMode.NONE);
		}

		public void zoomWhileTracking(double zoomLevel) => zoomWhileTracking(zoomLevel, DefaultZoomDuration, null);

		public void zoomWhileTracking(double zoomLevel, long animationDuration) => zoomWhileTracking(zoomLevel, animationDuration, null);

		/// <summary>Zooms the camera over the duration; only in a tracking camera mode (else the
		/// callback's OnCancel runs at once).</summary>
		public void zoomWhileTracking(double zoomLevel, long animationDuration, MapboxMap.ICancelableCallback callback)
		{
			if (!CameraMode.IsTracking(cameraMode))
			{
				callback?.OnCancel();
				return;
			}
			zoomAnimation?.Cancel();
			zoomAnimation = new Animation(this, mapboxMap.CameraPosition.Zoom, zoomLevel, animationDuration,
				value => mapboxMap.MoveCamera(CameraUpdateFactory.ZoomTo(value)), callback);
		}

		public void cancelZoomWhileTrackingAnimation() => zoomAnimation?.Cancel();

		public void tiltWhileTracking(double tilt) => tiltWhileTracking(tilt, DefaultTiltDuration, null);

		public void tiltWhileTracking(double tilt, long animationDuration) => tiltWhileTracking(tilt, animationDuration, null);

		public void tiltWhileTracking(double tilt, long animationDuration, MapboxMap.ICancelableCallback callback)
		{
			if (!CameraMode.IsTracking(cameraMode))
			{
				callback?.OnCancel();
				return;
			}
			tiltAnimation?.Cancel();
			tiltAnimation = new Animation(this, mapboxMap.CameraPosition.Tilt, tilt, animationDuration,
				value => mapboxMap.MoveCamera(CameraUpdateFactory.TiltTo(value)), callback);
		}

		public void cancelTiltWhileTrackingAnimation() => tiltAnimation?.Cancel();

		// ---- Clicks on the icon

		void OnMapClick(LatLng point, bool longClick)
		{
			if (!listening || lastLocation == null)
				return;
			// A click hits the icon when it falls within a fixed on-screen radius of the last fix.
			// The Java plugin instead tests whether the click lands on its drawn location layers,
			// so the hit area there follows the icon's size.
			var projection = mapboxMap.Projection;
			var at = projection.ToScreenLocation(point);
			var icon = projection.ToScreenLocation(new LatLng(lastLocation.Latitude, lastLocation.Longitude));
			double distance = Math.Sqrt((at.X - icon.X) * (at.X - icon.X) + (at.Y - icon.Y) * (at.Y - icon.Y));
			if (distance > IconRadiusDp * StandIn.Device.Density)
				return;
			if (longClick)
				foreach (var listener in longClickListeners.ToArray())
					listener.onLocationLayerLongClick();
			else
				foreach (var listener in clickListeners.ToArray())
					listener.onLocationLayerClick();
		}

		// ---- Compass

		public CompassEngine getCompassEngine() => compassEngine;

		public void setCompassEngine(CompassEngine compassEngine)
		{
			if (listening)
				StopCompass();
			this.compassEngine = compassEngine;
			if (listening)
				StartCompass();
		}

		public float getLastKnownCompassAccuracyStatus() => compassEngine?.getLastAccuracySensorStatus() ?? 0;

		void StartCompass()
		{
			if (compassEngine == null)
				return;
			compassEngine.addCompassListener(headingListener);
			compassEngine.onStart();
		}

		void StopCompass()
		{
			if (compassEngine == null)
				return;
			compassEngine.removeCompassListener(headingListener);
			compassEngine.onStop();
		}

		void OnCompassChanged(float userHeading)
		{
			if (cameraMode == CameraMode.NONE_COMPASS || cameraMode == CameraMode.TRACKING_COMPASS)
				mapboxMap.MoveCamera(CameraUpdateFactory.BearingTo(userHeading));
			foreach (var listener in compassListeners.ToArray())
				listener.onCompassChanged(userHeading);
		}

		void OnCompassAccuracyChange(int compassStatus)
		{
			foreach (var listener in compassListeners.ToArray())
				listener.onCompassAccuracyChange(compassStatus);
		}

		// ---- Style

		public LocationLayerOptions getLocationLayerOptions() => options;

		/// <summary>
		/// Only keeps the options and restarts the stale timer with their timeout and setting. The
		/// Java plugin also restyles its drawn icon and accuracy circle, which are not drawn here.
		/// </summary>
		public void applyStyle(LocationLayerOptions options)
		{
			this.options = options;
			ScheduleStale();
		}

		public void applyStyle(int styleRes)
		{
			applyStyle(LocationLayerOptions.createFromAttributes(mapView.Context, styleRes));
		}

		// ---- Listeners

		public void addCompassListener(CompassListener compassListener) => Add(compassListeners, compassListener);

		public void removeCompassListener(CompassListener compassListener) => compassListeners.Remove(compassListener);

		public void addOnCameraTrackingChangedListener(OnCameraTrackingChangedListener listener) => Add(trackingListeners, listener);

		public void removeOnCameraTrackingChangedListener(OnCameraTrackingChangedListener listener) => trackingListeners.Remove(listener);

		public void addOnLocationClickListener(OnLocationLayerClickListener listener) => Add(clickListeners, listener);

		public void removeOnLocationClickListener(OnLocationLayerClickListener listener) => clickListeners.Remove(listener);

		public void addOnLocationLongClickListener(OnLocationLayerLongClickListener listener) => Add(longClickListeners, listener);

		public void removeOnLocationLongClickListener(OnLocationLayerLongClickListener listener) => longClickListeners.Remove(listener);

		public void addOnLocationStaleListener(OnLocationStaleListener listener) => Add(staleListeners, listener);

		public void removeOnLocationStaleListener(OnLocationStaleListener listener) => staleListeners.Remove(listener);

		static void Add<T>(List<T> list, T listener)
		{
			if (listener != null && !list.Contains(listener))
				list.Add(listener);
		}

		/// <summary>The plugin's listener on the map and the location engine (stand-ins of the
		/// platform's world, which hold listeners as Java objects).</summary>
		sealed class MapListener : Java.Lang.Object, ILocationEngineListener, MapboxMap.IOnMapClickListener,
			MapboxMap.IOnMapLongClickListener, MapboxMap.IOnCameraMoveStartedListener
		{
			readonly LocationLayerPlugin plugin;

			public MapListener(LocationLayerPlugin plugin)
			{
				this.plugin = plugin;
			}

			public void OnConnected() => plugin.OnEngineConnected();

			public void OnLocationChanged(Location location) => plugin.UpdateLocation(location);

			public void OnMapClick(LatLng point) => plugin.OnMapClick(point, false);

			public void OnMapLongClick(LatLng point) => plugin.OnMapClick(point, true);

			public void OnCameraMoveStarted(int reason) => plugin.OnCameraMoveStarted(reason);
		}

		/// <summary>The plugin's listener on its compass engine (a Java object the engine may be
		/// managed code calling back through JNI).</summary>
		sealed class HeadingListener : CompassListener
		{
			readonly LocationLayerPlugin plugin;

			public HeadingListener(LocationLayerPlugin plugin)
			{
				this.plugin = plugin;
			}

			public void onCompassChanged(float userHeading)
			{
				if (plugin.listening)
					plugin.OnCompassChanged(userHeading);
			}

			public void onCompassAccuracyChange(int compassStatus)
			{
				if (plugin.listening)
					plugin.OnCompassAccuracyChange(compassStatus);
			}
		}

		/// <summary>A camera value (zoom, tilt) moved over time in frames on the main thread.</summary>
		sealed class Animation
		{
			const int FrameMillis = 16;

			readonly LocationLayerPlugin plugin;
			readonly double from, to;
			readonly long duration;
			readonly Action<double> apply;
			readonly MapboxMap.ICancelableCallback callback;
			readonly Action frame;
			readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			bool done;

			public Animation(LocationLayerPlugin plugin, double from, double to, long duration, Action<double> apply, MapboxMap.ICancelableCallback callback)
			{
				this.plugin = plugin;
				this.from = from;
				this.to = to;
				this.duration = Math.Max(0, duration);
				this.apply = apply;
				this.callback = callback;
				frame = Frame;
				plugin.handler.Post(frame);
			}

			public void Cancel()
			{
				if (done)
					return;
				done = true;
				plugin.handler.RemoveCallbacks(frame);
				callback?.OnCancel();
			}

			void Frame()
			{
				if (done)
					return;
				double t = duration == 0 ? 1 : Math.Min(1, clock.ElapsedMilliseconds / (double)duration);
				apply(from + (to - from) * t);
				if (t < 1)
				{
					plugin.handler.PostDelayed(frame, FrameMillis);
					return;
				}
				done = true;
				callback?.OnFinish();
			}
		}
	}
}
