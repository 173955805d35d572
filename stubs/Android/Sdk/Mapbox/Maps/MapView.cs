// Stand-in for Com.Mapbox.Mapboxsdk.Maps.MapView of the Mapbox Maps SDK: the frame that shows a map.
// It carries the map's ornaments (compass, logo, attribution) as child views, follows the host's
// lifecycle calls (map ready after OnCreate, camera kept in the saved state), hands its MapboxMap to
// GetMapAsync callbacks on the main thread, and turns touches into the map's gestures (tap, long
// press, drag). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Mapbox.Mapboxsdk.Camera;
using Com.Mapbox.Mapboxsdk.Geometry;

namespace Com.Mapbox.Mapboxsdk.Maps
{
	public class MapView : global::Android.Widget.FrameLayout
	{
		const string StateCamera = "mapbox_cameraPosition";
		const int LongPressMillis = 500;
		const float TouchSlopDp = 8;

		readonly List<IOnMapReadyCallback> readyCallbacks = new List<IOnMapReadyCallback>();
		readonly Handler handler = new Handler(Looper.MainLooper);
		readonly MapboxMap map;
		bool created, destroyed;

		// Touch state of the gesture in progress.
		PointF down, last;
		bool dragging, longPressed;

		public MapView(global::Android.Content.Context context, MapboxMapOptions options)
			: base(context)
		{
			CompassOrnament = AddOrnament(new Ornament(context, "com.mapbox.mapboxsdk.maps.widgets.CompassView", "compassView"), GravityFlags.Top | GravityFlags.Right);
			CompassOrnament.Visibility = ViewStates.Invisible;
			LogoOrnament = AddOrnament(new Ornament(context, "android.widget.ImageView", "logoView"), GravityFlags.Bottom | GravityFlags.Left);
			AttributionOrnament = AddOrnament(new Ornament(context, "android.widget.ImageView", "attributionView"), GravityFlags.Bottom | GravityFlags.Left);
			map = new MapboxMap(this);
		}

		protected MapView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		internal View CompassOrnament { get; }

		internal View LogoOrnament { get; }

		internal View AttributionOrnament { get; }

		/// <summary>Restores the camera from a saved state; the map is ready from here on.</summary>
		public void OnCreate(Bundle savedInstanceState)
		{
			if (created)
				return;
			created = true;
			if (savedInstanceState?.GetParcelable(StateCamera) is CameraPosition camera)
				map.CameraPosition = camera;
			var pending = readyCallbacks.ToArray();
			readyCallbacks.Clear();
			foreach (var callback in pending)
				PostReady(callback);
		}

		// Start/resume/pause switch the renderer's drawing on and off; nothing is drawn here.

		public void OnStart()
		{
		}

		public void OnResume()
		{
		}

		public void OnPause()
		{
		}

		/// <summary>Camera animations stop while the view is not shown.</summary>
		public void OnStop()
		{
			map?.CancelTransitions();
		}

		public void OnSaveInstanceState(Bundle outState)
		{
			if (map != null)
				outState.PutParcelable(StateCamera, map.CameraPosition);
		}

		/// <summary>The renderer keeps no caches here, so there is nothing to release.</summary>
		public void OnLowMemory()
		{
		}

		/// <summary>The map is gone: pending map-ready callbacks are dropped.</summary>
		public void OnDestroy()
		{
			destroyed = true;
			readyCallbacks.Clear();
			map?.CancelTransitions();
			handler.RemoveCallbacksAndMessages(null);
		}

		/// <summary>Calls back with the map on the main thread once the view is created.</summary>
		public void GetMapAsync(IOnMapReadyCallback callback)
		{
			if (destroyed)
				return;
			if (created)
				PostReady(callback);
			else
				readyCallbacks.Add(callback);
		}

		void PostReady(IOnMapReadyCallback callback)
		{
			handler.Post(() =>
			{
				if (!destroyed)
					callback.OnMapReady(map);
			});
		}

		/// <summary>A tap clicks the map at the touched point, a press held still for 500 ms is a
		/// long click, and a finger moved beyond the touch slop drags the map.</summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			if (map == null)
				return base.OnTouchEvent(e);
			var point = new PointF(e.GetX(), e.GetY());
			switch (e.Action)
			{
				case MotionEventActions.Down:
					down = last = point;
					dragging = longPressed = false;
					handler.PostDelayed(LongPress, LongPressMillis);
					return true;
				case MotionEventActions.Move:
					if (down == null)
						return false;
					if (!dragging && Math.Abs(point.X - down.X) + Math.Abs(point.Y - down.Y) > TouchSlopDp * StandIn.Device.Density)
					{
						dragging = true;
						handler.RemoveCallbacks(LongPress);
					}
					if (dragging)
						map.ScrollByGesture(point.X - last.X, point.Y - last.Y);
					last = point;
					return true;
				case MotionEventActions.Up:
					if (down == null)
						return false;
					handler.RemoveCallbacks(LongPress);
					if (!dragging && !longPressed)
						map.Click(point);
					down = null;
					return true;
				case MotionEventActions.Cancel:
					handler.RemoveCallbacks(LongPress);
					down = null;
					return true;
			}
			return base.OnTouchEvent(e);
		}

		void LongPress()
		{
			if (down == null || dragging)
				return;
			longPressed = true;
			map.LongClick(down);
		}

		View AddOrnament(View ornament, GravityFlags gravity)
		{
			AddView(ornament, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, gravity));
			return ornament;
		}

		/// <summary>One of the map's ornament views; it describes itself as the Java view does (its
		/// class and its id's name), which is how a host tells them apart.</summary>
		sealed class Ornament : ImageView
		{
			readonly string javaClass;
			readonly string idName;

			public Ornament(global::Android.Content.Context context, string javaClass, string idName)
				: base(context)
			{
				this.javaClass = javaClass;
				this.idName = idName;
			}

			public override string ToString()
			{
				return javaClass + "{" + RuntimeHelpers.GetHashCode(this).ToString("x") + " app:id/" + idName + "}";
			}
		}
	}
}
