// Stand-in for Com.Mapbox.Mapboxsdk.Camera.CameraUpdateFactory and ICameraUpdate of the Mapbox Maps
// SDK: a camera update works out the position the map's camera moves to from its current one.
using Com.Mapbox.Mapboxsdk.Geometry;
using Com.Mapbox.Mapboxsdk.Maps;

namespace Com.Mapbox.Mapboxsdk.Camera
{
	public interface ICameraUpdate : global::Android.Runtime.IJavaObject
	{
		/// <summary>The position this update leads to from the map's current camera; unset fields
		/// keep their current values.</summary>
		CameraPosition GetCameraPosition(MapboxMap mapboxMap);
	}

	public sealed class CameraUpdateFactory : global::Java.Lang.Object
	{
		CameraUpdateFactory()
		{
		}

		public static ICameraUpdate NewCameraPosition(CameraPosition cameraPosition)
		{
			return new Update(cameraPosition);
		}

		public static ICameraUpdate NewLatLng(LatLng latLng)
		{
			return new Update(new CameraPosition.Builder().Target(latLng).Build());
		}

		public static ICameraUpdate ZoomTo(double zoom)
		{
			return new Update(new CameraPosition.Builder().Zoom(zoom).Build());
		}

		public static ICameraUpdate TiltTo(double tilt)
		{
			return new Update(new CameraPosition.Builder().Tilt(tilt).Build());
		}

		public static ICameraUpdate BearingTo(double bearing)
		{
			return new Update(new CameraPosition.Builder().Bearing(bearing).Build());
		}

		sealed class Update : global::Java.Lang.Object, ICameraUpdate
		{
			readonly CameraPosition position;

			public Update(CameraPosition position)
			{
				this.position = position;
			}

			public CameraPosition GetCameraPosition(MapboxMap mapboxMap)
			{
				var current = mapboxMap.CameraPosition;
				return new CameraPosition(
					position.Target ?? current.Target,
					position.Zoom >= 0 ? position.Zoom : current.Zoom,
					position.Tilt >= 0 ? position.Tilt : current.Tilt,
					position.Bearing >= 0 ? position.Bearing : current.Bearing);
			}
		}
	}
}
