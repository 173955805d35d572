// One test a job of the location layer binding (004), driven through 004's own classes on the Mapbox
// stand-in and the device's location fixes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using Com.Mapbox.Android.Core.Location;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Maps;
using Com.Mapbox.Mapboxsdk.Plugins.Locationlayer;
using Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.Modes;
using StandIn;
using Xunit;

namespace SyreTo.Tests
{
	/// <summary>
	/// Shares the "Device" collection with KitTests, so xUnit never runs these tests in parallel
	/// with those on the same device.
	/// </summary>
	[Collection("Device")]
	public class LocationLayerTests
	{
		/// <summary>
		/// The upper bound used by every Device.Idle wait in these tests.
		/// </summary>
		static TimeSpan Wait => TimeSpan.FromSeconds(10);

		/// <summary>
		/// Captures the map handed to the ready callback; NewMap asserts it was set after idling.
		/// </summary>
		sealed class Ready : Java.Lang.Object, IOnMapReadyCallback
		{
			public MapboxMap Map;

			public void OnMapReady(MapboxMap mapboxMap) => Map = mapboxMap;
		}

		/// <summary>
		/// Holds whichever of the two callbacks ran last, so a test can tell a finished animation
		/// from a cancelled one.
		/// </summary>
		sealed class Callback : Java.Lang.Object, MapboxMap.ICancelableCallback
		{
			public string Result;

			public void OnCancel() => Result = "cancel";

			public void OnFinish() => Result = "finish";
		}

		/// <summary>A compass engine written in C#: the plugin reaches it through JNI.</summary>
		sealed class TestCompassEngine : Java.Lang.Object, ICompassEngine
		{
			/// <summary>
			/// Public so a test can count how many listeners the plugin registered.
			/// </summary>
			public readonly List<ICompassListener> Listeners = new List<ICompassListener>();

			public int LastAccuracySensorStatus { get; private set; }

			public float LastHeading { get; private set; }

			public void AddCompassListener(ICompassListener compassListener) => Listeners.Add(compassListener);

			public void RemoveCompassListener(ICompassListener compassListener) => Listeners.Remove(compassListener);

			public void OnStart()
			{
			}

			public void OnStop()
			{
			}

			/// <summary>
			/// Stores the values, then passes heading and accuracy to each listener. It loops over
			/// a copy so a listener can remove itself during the loop.
			/// </summary>
			public void Report(float heading, int status)
			{
				LastHeading = heading;
				LastAccuracySensorStatus = status;
				foreach (var listener in Listeners.ToArray())
				{
					listener.OnCompassChanged(heading);
					listener.OnCompassAccuracyChange(status);
				}
			}
		}

		/// <summary>
		/// Resets the device, builds the map view on the main thread, and idles so the map-ready
		/// callback has run before the map is returned.
		/// </summary>
		static (MapView View, MapboxMap Map) NewMap()
		{
			Device.Reset();
			var ready = new Ready();
			var view = Device.Run(() =>
			{
				var v = new MapView(new Activity(), new MapboxMapOptions());
				v.OnCreate(null);
				v.GetMapAsync(ready);
				return v;
			});
			Device.Idle(Wait);
			Assert.NotNull(ready.Map);
			return (view, ready.Map);
		}

		/// <summary>
		/// Builds the plugin with default or given options and enables the layer on the main
		/// thread, then idles so setup has finished before the test acts.
		/// </summary>
		static LocationLayerPlugin Enabled(MapView view, MapboxMap map, LocationLayerOptions options = null)
		{
			var plugin = Device.Run(() =>
			{
				var p = options == null ? new LocationLayerPlugin(view, map) : new LocationLayerPlugin(view, map, options);
				p.LocationLayerEnabled = true;
				return p;
			});
			Device.Idle(Wait);
			return plugin;
		}

		/// <summary>
		/// Delivers a location fix and idles, so the plugin has processed it by the time this
		/// returns.
		/// </summary>
		static void Fix(double latitude, double longitude)
		{
			Device.SetLocation(latitude, longitude);
			Device.Idle(Wait);
		}

		static void Touch(MapView view, MotionEventActions action, float x, float y)
		{
			// Down time, event time and meta state are all 0; each event is dispatched in its own
			// main-thread call.
			Device.Run(() => view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, action, x, y, 0)));
		}

		/// <summary>A tap: down and up in one main-thread call, so no long press can come between them.</summary>
		static void Tap(MapView view, float x, float y)
		{
			Device.Run(() =>
			{
				Touch(view, MotionEventActions.Down, x, y);
				Touch(view, MotionEventActions.Up, x, y);
			});
		}

		[Fact]
		public void EnabledLayerFollowsDeviceFixesAndForcedLocation()
		{
			var (view, map) = NewMap();
			var plugin = Enabled(view, map);
			Fix(48.1, 11.6);
			Assert.Equal(48.1, Device.Run(() => plugin.LastKnownLocation).Latitude);

			Device.Run(() => plugin.ForceLocationUpdate(new Android.Locations.Location("test") { Latitude = 10, Longitude = 20 }));
			Assert.Equal(20, Device.Run(() => plugin.LastKnownLocation).Longitude);

			// Once the layer is disabled, a new fix is ignored: the last location stays at the
			// forced 10, 20 rather than 1, 2.
			Device.Run(() => plugin.LocationLayerEnabled = false);
			Fix(1, 2);
			Assert.False(Device.Run(() => plugin.LocationLayerEnabled));
			Assert.Equal(10, Device.Run(() => plugin.LastKnownLocation).Latitude);
		}

		[Fact]
		public void TrackingModeMovesCameraAndZoomsUntilTheUserDragsTheMap()
		{
			var (view, map) = NewMap();
			var plugin = Enabled(view, map);
			var modes = new List<int>();
			int dismissed = 0;
			Device.Run(() =>
			{
				plugin.CameraTrackingChanged += (s, e) => modes.Add(e.CurrentMode);
				plugin.CameraTrackingDismissed += (s, e) => dismissed++;
				// Tracking mode makes the camera follow fixes; the compass render mode is set in
				// the same call.
				plugin.CameraMode = CameraMode.Tracking;
				plugin.RenderMode = RenderMode.Compass;
			});
			Assert.Equal(RenderMode.Compass, Device.Run(() => plugin.RenderMode));
			Fix(47.37, 8.54);
			Assert.Equal(47.37, Device.Run(() => map.CameraPosition.Target.Latitude), 6);

			var zoom = new Callback();
			// A 100 ms zoom animation; the 300 ms sleep lets it run out before idling, so its
			// callback reports finish.
			Device.Run(() => plugin.ZoomWhileTracking(12, 100, zoom));
			Thread.Sleep(300);
			Device.Idle(Wait);
			Assert.Equal("finish", zoom.Result);
			Assert.Equal(12, Device.Run(() => map.CameraPosition.Zoom), 6);

			var tilt = new Callback();
			// A 10 s tilt is cancelled at once, so its callback reports cancel.
			Device.Run(() => plugin.TiltWhileTracking(45, 10000, tilt));
			Device.Run(() => plugin.CancelTiltWhileTrackingAnimation());
			Assert.Equal("cancel", tilt.Result);

			// Dragging the map dismisses tracking exactly once, and the mode change is reported as
			// None after Tracking.
			Touch(view, MotionEventActions.Down, 100, 100);
			Touch(view, MotionEventActions.Move, 300, 400);
			Touch(view, MotionEventActions.Up, 300, 400);
			Assert.Equal(1, dismissed);
			Assert.Equal(new[] { CameraMode.Tracking, CameraMode.None }, modes);
			Fix(40, 0);
			// With tracking dismissed, a later fix no longer moves the camera.
			Assert.NotEqual(40, Device.Run(() => map.CameraPosition.Target.Latitude), 6);
		}

		[Fact]
		public void LocationTurnsStaleWithoutFixAndFreshOnNextFix()
		{
			var (view, map) = NewMap();
			// A 500 ms stale timeout, so the 900 ms sleep below lets it expire.
			var options = Device.Run(() => LocationLayerOptions.InvokeBuilder(view.Context).StaleStateTimeout(500).Build());
			var plugin = Enabled(view, map, options);
			var stale = new List<bool>();
			Device.Run(() => plugin.LocationStale += (s, e) => stale.Add(e.IsStale));
			// Read in the fix's own main-thread call: the 500 ms stale timer starts with the fix.
			Assert.Empty(Device.Run(() =>
			{
				Device.SetLocation(52.52, 13.40);
				return stale.ToArray();
			}));
			Thread.Sleep(900);
			Device.Idle(Wait);
			// Only the stale event has fired so far. The next fix raises a not-stale event within
			// the same main-thread call.
			Assert.Equal(new[] { true }, stale);
			Assert.Equal(new[] { true, false }, Device.Run(() =>
			{
				Device.SetLocation(52.53, 13.41);
				return stale.ToArray();
			}));
		}

		[Fact]
		public void TapAndLongPressOnTheUserLocationRaiseClicks()
		{
			var (view, map) = NewMap();
			var plugin = Enabled(view, map);
			int clicks = 0, longClicks = 0;
			Device.Run(() =>
			{
				plugin.LocationClick += (s, e) => clicks++;
				plugin.LocationLongClick += (s, e) => longClicks++;
				plugin.CameraMode = CameraMode.Tracking;
				map.CameraPosition = new CameraPosition.Builder().Zoom(14).Build();
			});
			Fix(51.5, -0.12);
			// The camera follows the fix, so the tap at the view centre lands on the user location
			// while one 300 px to the right does not.
			float x = view.Width / 2f, y = view.Height / 2f;

			Tap(view, x, y);
			Assert.Equal(1, clicks);

			Tap(view, x + 300, y);
			Assert.Equal(1, clicks);

			Touch(view, MotionEventActions.Down, x, y);
			// Holding down across a wait raises a long click without also counting a click on
			// release.
			Thread.Sleep(700);
			Device.Idle(Wait);
			Touch(view, MotionEventActions.Up, x, y);
			Assert.Equal((1, 1), (clicks, longClicks));
		}

		[Fact]
		public void CompassEngineHeadingsReachCompassEvents()
		{
			var (view, map) = NewMap();
			var plugin = Enabled(view, map);
			var engine = new TestCompassEngine();
			var headings = new List<float>();
			var accuracies = new List<int>();
			Device.Run(() =>
			{
				plugin.CompassChanged += (s, e) => headings.Add(e.UserHeading);
				plugin.CompassAccuracyChange += (s, e) => accuracies.Add(e.CompassStatus);
				// Assigning the engine makes the plugin register one listener on it, which is
				// checked below.
				plugin.CompassEngine = engine;
			});
			Assert.Same(engine, Device.Run(() => plugin.CompassEngine));
			Assert.Single(engine.Listeners);

			// Both events are asserted straight after Run, so the plugin raises them synchronously
			// while Report runs on the main thread.
			Device.Run(() => engine.Report(90, 3));
			Assert.Equal(new[] { 90f }, headings);
			Assert.Equal(new[] { 3 }, accuracies);
			Assert.Equal(3f, Device.Run(() => plugin.LastKnownCompassAccuracyStatus));
		}

		[Fact]
		public void StopPausesFollowingStartResumesAndStyleAndEngineAreKept()
		{
			var (view, map) = NewMap();
			var plugin = Enabled(view, map);
			Device.Run(() => plugin.CameraMode = CameraMode.Tracking);
			Fix(45, 7);
			// While stopped, fixes don't move the camera; OnStart brings the camera to the latest
			// fix.
			Device.Run(() => plugin.OnStop());
			Fix(46, 8);
			Assert.Equal(45, Device.Run(() => map.CameraPosition.Target.Latitude), 6);
			Device.Run(() => plugin.OnStart());
			Assert.Equal(46, Device.Run(() => map.CameraPosition.Target.Latitude), 6);

			// ApplyStyle with only the alpha changed keeps the other options, such as stale state
			// staying enabled.
			Device.Run(() => plugin.ApplyStyle(plugin.LocationLayerOptions.ToBuilder().AccuracyAlpha(0.5f).Build()));
			Assert.Equal(0.5f, Device.Run(() => plugin.LocationLayerOptions.AccuracyAlpha()));
			Assert.True(Device.Run(() => plugin.LocationLayerOptions.EnableStaleState()));

			// An engine obtained from the provider and assigned to the plugin is returned
			// unchanged by the getter.
			var engine = Device.Run(() => new LocationEngineProvider(view.Context).ObtainBestLocationEngineAvailable());
			Device.Run(() => plugin.LocationEngine = engine);
			Assert.Same(engine, Device.Run(() => plugin.LocationEngine));
		}

	}
}
