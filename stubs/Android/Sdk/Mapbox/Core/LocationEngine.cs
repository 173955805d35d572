// Stand-in for Com.Mapbox.Android.Core.Location (LocationEngine, ILocationEngineListener,
// LocationEngineProvider) of mapbox-android-core: a source of location fixes for its listeners. The
// engine the provider hands out takes the device's fixes (StandIn.Device.LocationChanged), as the
// platform's location manager would, and delivers them on the main thread.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Com.Mapbox.Android.Core.Location
{
	public abstract class LocationEngine : global::Java.Lang.Object
	{
		protected readonly List<ILocationEngineListener> locationListeners = new List<ILocationEngineListener>();

		protected LocationEngine()
		{
		}

		protected LocationEngine(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>Connects to the location source; listeners get OnConnected.</summary>
		public abstract void Activate();

		public abstract void Deactivate();

		public abstract bool IsConnected { get; }

		public abstract global::Android.Locations.Location LastLocation { get; }

		public abstract void RequestLocationUpdates();

		public abstract void RemoveLocationUpdates();

		public void AddLocationEngineListener(ILocationEngineListener listener)
		{
			if (!locationListeners.Contains(listener))
				locationListeners.Add(listener);
		}

		public bool RemoveLocationEngineListener(ILocationEngineListener listener)
		{
			return locationListeners.Remove(listener);
		}
	}

	public interface ILocationEngineListener : IJavaObject
	{
		void OnConnected();

		void OnLocationChanged(global::Android.Locations.Location location);
	}

	public class LocationEngineProvider : global::Java.Lang.Object
	{
		public LocationEngineProvider(global::Android.Content.Context context)
		{
		}

		/// <summary>The device's own location source (there are no Play Services on it).</summary>
		public LocationEngine ObtainBestLocationEngineAvailable()
		{
			return new AndroidLocationEngine();
		}
	}

	/// <summary>The engine on the platform's location provider: the device's fixes.</summary>
	sealed class AndroidLocationEngine : LocationEngine
	{
		readonly Handler handler = new Handler(Looper.MainLooper);
		bool connected, updating;

		public override void Activate()
		{
			connected = true;
			handler.Post(() =>
			{
				foreach (var listener in locationListeners.ToArray())
					listener.OnConnected();
			});
		}

		public override void Deactivate()
		{
			RemoveLocationUpdates();
			connected = false;
		}

		public override bool IsConnected => connected;

		public override global::Android.Locations.Location LastLocation
		{
			get { return StandIn.Device.LastLocation; }
		}

		public override void RequestLocationUpdates()
		{
			if (updating)
				return;
			updating = true;
			StandIn.Device.LocationChanged += OnDeviceLocation;
		}

		public override void RemoveLocationUpdates()
		{
			if (!updating)
				return;
			updating = false;
			StandIn.Device.LocationChanged -= OnDeviceLocation;
		}

		void OnDeviceLocation(global::Android.Locations.Location location)
		{
			foreach (var listener in locationListeners.ToArray())
				listener.OnLocationChanged(location);
		}
	}
}
