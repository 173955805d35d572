// Stand-in for Com.Mapbox.Mapboxsdk.Geometry.LatLng of the Mapbox Maps SDK: a geographic point in degrees.

namespace Com.Mapbox.Mapboxsdk.Geometry
{
	public class LatLng : global::Java.Lang.Object
	{
		public LatLng(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public LatLng(LatLng latLng)
			: this(latLng.Latitude, latLng.Longitude)
		{
		}

		public double Latitude { get; }

		public double Longitude { get; }
	}
}
