// Stand-in for Com.Mapbox.Mapboxsdk.Maps.MapboxMap of the Mapbox Maps SDK. The map is a renderer and
// nothing is drawn here: it keeps the camera (moved at once or animated over time on the main
// thread, clamped to the zoom range, with camera events), the markers, and the click listeners that
// its view's gestures raise; a snapshot is a blank bitmap of the view's size.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Com.Mapbox.Mapboxsdk.Annotations;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;

namespace Com.Mapbox.Mapboxsdk.Maps
{
	public sealed class MapboxMap : global::Java.Lang.Object
	{
		const int DefaultAnimationDuration = 300;
		const int FrameMillis = 16;
		const double MinimumZoom = 0;
		const double MaximumZoom = 25.5;
		const double MaximumTilt = 60;

		readonly MapView mapView;
		readonly List<IOnCameraMoveListener> moveListeners = new List<IOnCameraMoveListener>();
		readonly List<IOnCameraMoveStartedListener> moveStartedListeners = new List<IOnCameraMoveStartedListener>();
		readonly List<IOnMapClickListener> clickListeners = new List<IOnMapClickListener>();
		readonly List<IOnMapLongClickListener> longClickListeners = new List<IOnMapLongClickListener>();
		readonly List<Marker> markers = new List<Marker>();

		LatLng target = new LatLng(0, 0);
		double zoom, tilt, bearing;
		double maxZoom = MaximumZoom;
		Transition transition;

		internal MapboxMap(MapView mapView)
		{
			this.mapView = mapView;
			UiSettings = new UiSettings(mapView);
			Projection = new Projection(this, mapView);
		}

		public UiSettings UiSettings { get; }

		public Projection Projection { get; }

		/// <summary>A new position object on each read; setting it moves the camera at once.</summary>
		public CameraPosition CameraPosition {
			get { return new CameraPosition(new LatLng(target), zoom, tilt, bearing); }
			set { MoveCamera(CameraUpdateFactory.NewCameraPosition(value)); }
		}

		public void SetMaxZoomPreference(double maxZoom)
		{
			this.maxZoom = Math.Clamp(maxZoom, MinimumZoom, MaximumZoom);
			if (zoom > this.maxZoom)
				MoveCamera(CameraUpdateFactory.ZoomTo(this.maxZoom));
		}

		/// <summary>Moves the camera at once (any running animation stops).</summary>
		public void MoveCamera(ICameraUpdate update)
		{
			CancelTransitions();
			NotifyMoveStarted(IOnCameraMoveStartedListener.ReasonDeveloperAnimation);
			Apply(update.GetCameraPosition(this));
		}

		/// <summary>Moves the camera over 300 ms in frames on the main thread; another camera change
		/// stops the animation where it is.</summary>
		public void AnimateCamera(ICameraUpdate update)
		{
			CancelTransitions();
			NotifyMoveStarted(IOnCameraMoveStartedListener.ReasonDeveloperAnimation);
			transition = new Transition(this, CameraPosition, update.GetCameraPosition(this), DefaultAnimationDuration);
			transition.Start();
		}

		internal void CancelTransitions()
		{
			var running = transition;
			transition = null;
			running?.Cancel();
		}

		public void AddOnCameraMoveListener(IOnCameraMoveListener listener) => moveListeners.Add(listener);

		public void AddOnCameraMoveStartedListener(IOnCameraMoveStartedListener listener) => moveStartedListeners.Add(listener);

		public void AddOnMapClickListener(IOnMapClickListener listener) => clickListeners.Add(listener);

		public void AddOnMapLongClickListener(IOnMapLongClickListener listener) => longClickListeners.Add(listener);

		public Marker AddMarker(MarkerOptions markerOptions)
		{
			var marker = new Marker(markerOptions);
			markers.Add(marker);
			return marker;
		}

		public void RemoveMarker(Marker marker)
		{
			markers.Remove(marker);
		}

		/// <summary>The markers on the map, in the order they were added.</summary>
		public IList<Marker> Markers => markers.ToArray();

		/// <summary>Hands a blank bitmap of the view's size to the callback on the main thread.</summary>
		public void Snapshot(ISnapshotReadyCallback callback)
		{
			new Handler(Looper.MainLooper).Post(() =>
			{
				var snapshot = Bitmap.CreateBitmap(Math.Max(1, mapView.Width), Math.Max(1, mapView.Height), Bitmap.Config.Argb8888);
				callback.OnSnapshotReady(snapshot);
			});
		}

		// The view's gestures (MapView.OnTouchEvent): a tap, a long press, a drag of the map.

		internal void Click(PointF screenPoint)
		{
			var point = Projection.FromScreenLocation(screenPoint);
			foreach (var listener in clickListeners.ToArray())
				listener.OnMapClick(point);
		}

		internal void LongClick(PointF screenPoint)
		{
			var point = Projection.FromScreenLocation(screenPoint);
			foreach (var listener in longClickListeners.ToArray())
				listener.OnMapLongClick(point);
		}

		/// <summary>A drag by the user: the point under the finger moves by (dx, dy) pixels.</summary>
		internal void ScrollByGesture(float dx, float dy)
		{
			CancelTransitions();
			NotifyMoveStarted(IOnCameraMoveStartedListener.ReasonApiGesture);
			var center = new PointF(mapView.Width / 2f - dx, mapView.Height / 2f - dy);
			Apply(new CameraPosition(Projection.FromScreenLocation(center), zoom, tilt, bearing));
		}

		void NotifyMoveStarted(int reason)
		{
			foreach (var listener in moveStartedListeners.ToArray())
				listener.OnCameraMoveStarted(reason);
		}

		void Apply(CameraPosition position)
		{
			if (position.Target != null)
				target = new LatLng(Math.Clamp(position.Target.Latitude, -Projection.MaxLatitude, Projection.MaxLatitude), WrapLongitude(position.Target.Longitude));
			zoom = Math.Clamp(position.Zoom, MinimumZoom, maxZoom);
			tilt = Math.Clamp(position.Tilt, 0, MaximumTilt);
			bearing = ((position.Bearing % 360) + 360) % 360;
			UiSettings.OnBearingChanged(bearing);
			foreach (var listener in moveListeners.ToArray())
				listener.OnCameraMove();
		}

		static double WrapLongitude(double longitude)
		{
			return longitude >= -180 && longitude <= 180 ? longitude : ((longitude + 180) % 360 + 360) % 360 - 180;
		}

		/// <summary>A camera animation: frames posted to the main thread, each moving the camera a step
		/// of the way (linear; the bearing turns the short way round).</summary>
		sealed class Transition
		{
			readonly MapboxMap map;
			readonly CameraPosition from, to;
			readonly int duration;
			readonly Handler handler = new Handler(Looper.MainLooper);
			readonly System.Diagnostics.Stopwatch clock = new System.Diagnostics.Stopwatch();

			public Transition(MapboxMap map, CameraPosition from, CameraPosition to, int duration)
			{
				this.map = map;
				this.from = from;
				this.to = to;
				this.duration = duration;
			}

			public void Start()
			{
				clock.Start();
				handler.PostDelayed(Frame, FrameMillis);
			}

			public void Cancel()
			{
				handler.RemoveCallbacksAndMessages(null);
			}

			void Frame()
			{
				if (map.transition != this)
					return;
				double t = Math.Min(1, clock.ElapsedMilliseconds / (double)duration);
				double turn = ((to.Bearing - from.Bearing) % 360 + 540) % 360 - 180;
				map.Apply(new CameraPosition(
					new LatLng(Lerp(from.Target.Latitude, to.Target.Latitude, t), Lerp(from.Target.Longitude, to.Target.Longitude, t)),
					Lerp(from.Zoom, to.Zoom, t), Lerp(from.Tilt, to.Tilt, t), from.Bearing + turn * t));
				if (t < 1)
				{
					handler.PostDelayed(Frame, FrameMillis);
					return;
				}
				map.transition = null;
			}

			static double Lerp(double a, double b, double t) => a + (b - a) * t;
		}

		public interface IOnCameraMoveListener : global::Android.Runtime.IJavaObject
		{
			void OnCameraMove();
		}

		public interface IOnCameraMoveStartedListener : global::Android.Runtime.IJavaObject
		{
			/// <summary>The user moved the map with a gesture.</summary>
			const int ReasonApiGesture = 1;
			/// <summary>The app moved or animated the camera.</summary>
			const int ReasonDeveloperAnimation = 2;

			void OnCameraMoveStarted(int reason);
		}

		public interface IOnMapClickListener : global::Android.Runtime.IJavaObject
		{
			void OnMapClick(LatLng point);
		}

		public interface IOnMapLongClickListener : global::Android.Runtime.IJavaObject
		{
			void OnMapLongClick(LatLng point);
		}

		public interface ISnapshotReadyCallback : global::Android.Runtime.IJavaObject
		{
			void OnSnapshotReady(Bitmap snapshot);
		}

		public interface ICancelableCallback : global::Android.Runtime.IJavaObject
		{
			void OnCancel();

			void OnFinish();
		}
	}
}
