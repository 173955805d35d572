// Stand-in for Com.Mapbox.Mapboxsdk.Camera.CameraPosition of the Mapbox Maps SDK: where the map's
// camera looks (target, zoom, tilt, bearing). A field the builder was not given stays unset (null
// target, negative number) and leaves the camera's current value alone when the position is applied.
using Com.Mapbox.Mapboxsdk.Geometry;

namespace Com.Mapbox.Mapboxsdk.Camera
{
	public sealed class CameraPosition : global::Java.Lang.Object, global::Android.OS.IParcelable
	{
		public CameraPosition(LatLng target, double zoom, double tilt, double bearing)
		{
			Target = target;
			Zoom = zoom;
			Tilt = tilt;
			Bearing = bearing;
		}

		public LatLng Target { get; }

		/// <summary>Settable as the Java field is reachable; the map copies positions in and out, so
		/// changing it on a position read from the map does not move the map.</summary>
		public double Zoom { get; set; }

		public double Tilt { get; }

		public double Bearing { get; }

		public sealed class Builder : global::Java.Lang.Object
		{
			LatLng target;
			double zoom = -1;
			double tilt = -1;
			double bearing = -1;

			public Builder()
			{
			}

			public Builder Target(LatLng location)
			{
				target = location;
				return this;
			}

			public Builder Zoom(double zoom)
			{
				this.zoom = zoom;
				return this;
			}

			public Builder Tilt(double tilt)
			{
				this.tilt = tilt;
				return this;
			}

			public Builder Bearing(double bearing)
			{
				this.bearing = bearing;
				return this;
			}

			public CameraPosition Build()
			{
				return new CameraPosition(target, zoom, tilt, bearing);
			}
		}
	}
}
