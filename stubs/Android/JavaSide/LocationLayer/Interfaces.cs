// Java side of the interfaces of com.mapbox.mapboxsdk.plugins.locationlayer (stand-in for the Java
// plugin): a managed implementation (004's implementors, a C# compass engine) is reached through a
// proxy of the JNI stand-in that implements these (see Runtime/JavaVM.cs).
using Android.Runtime;

namespace JavaSide.LocationLayer
{
	/// <summary>Hears the compass heading (degrees from north) and the sensor's accuracy status.</summary>
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/CompassListener")]
	public interface CompassListener
	{
		void onCompassChanged(float userHeading);

		void onCompassAccuracyChange(int compassStatus);
	}

	/// <summary>A source of compass headings: calls its listeners while started.</summary>
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine")]
	public interface CompassEngine
	{
		void addCompassListener(CompassListener compassListener);

		void removeCompassListener(CompassListener compassListener);

		float getLastHeading();

		int getLastAccuracySensorStatus();

		void onStart();

		void onStop();
	}

	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener")]
	public interface OnCameraTrackingChangedListener
	{
		void onCameraTrackingDismissed();

		void onCameraTrackingChanged(int currentMode);
	}

	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener")]
	public interface OnLocationLayerClickListener
	{
		void onLocationLayerClick();
	}

	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener")]
	public interface OnLocationLayerLongClickListener
	{
		void onLocationLayerLongClick();
	}

	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener")]
	public interface OnLocationStaleListener
	{
		void onStaleStateChange(bool isStale);
	}

	/// <summary>The camera modes (Java int constants). NONE* leave the camera's position alone,
	/// TRACKING* move it to each fix; COMPASS turns it with the compass, GPS with the fix's bearing,
	/// GPS_NORTH keeps north up.</summary>
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/modes/CameraMode")]
	public sealed class CameraMode
	{
		public const int NONE = 8;
		public const int NONE_COMPASS = 16;
		public const int NONE_GPS = 22;
		public const int TRACKING = 24;
		public const int TRACKING_COMPASS = 32;
		public const int TRACKING_GPS = 34;
		public const int TRACKING_GPS_NORTH = 36;

		internal static bool IsTracking(int mode) => mode == TRACKING || mode == TRACKING_COMPASS || mode == TRACKING_GPS || mode == TRACKING_GPS_NORTH;
	}

	/// <summary>The render modes (Java int constants): how the layer's icon shows the user.</summary>
	[JavaClass("com/mapbox/mapboxsdk/plugins/locationlayer/modes/RenderMode")]
	public sealed class RenderMode
	{
		public const int COMPASS = 4;
		public const int GPS = 8;
		public const int NORMAL = 18;
	}
}
