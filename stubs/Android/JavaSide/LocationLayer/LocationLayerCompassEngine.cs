// Java side of com.mapbox.mapboxsdk.plugins.locationlayer.LocationLayerCompassEngine (stand-in for
// the Java plugin): the default compass engine, on the device's rotation sensor. The device here
// has no such sensor, so it keeps its listeners and never reports a heading, as on a phone without
// a compass; an app that has headings sets its own engine (LocationLayerPlugin.setCompassEngine).
using System.Collections.Generic;
using Android.Runtime;

namespace JavaSide.LocationLayer
{
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerCompassEngine")]
	public sealed class LocationLayerCompassEngine : CompassEngine
	{
		/// <summary>SensorManager.SENSOR_STATUS_UNRELIABLE: no reading to trust.</summary>
		const int SensorStatusUnreliable = 0;

		readonly List<CompassListener> listeners = new List<CompassListener>();

		public void addCompassListener(CompassListener compassListener)
		{
			if (!listeners.Contains(compassListener))
				listeners.Add(compassListener);
		}

		public void removeCompassListener(CompassListener compassListener)
		{
			listeners.Remove(compassListener);
		}

		public float getLastHeading() => 0;

		public int getLastAccuracySensorStatus() => SensorStatusUnreliable;

		/// <summary>Would register for the rotation sensor; there is none.</summary>
		public void onStart()
		{
		}

		public void onStop()
		{
		}
	}
}
