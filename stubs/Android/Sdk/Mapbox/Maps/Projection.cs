// Stand-in for Com.Mapbox.Mapboxsdk.Maps.Projection of the Mapbox Maps SDK: converts between screen
// pixels of the map view and geographic points (Web Mercator, 512-dp tiles, the camera's target at
// the view's centre, turned by the bearing; tilt is not taken into account).
using System;
using Android.Graphics;
using Com.Mapbox.Mapboxsdk.Geometry;

namespace Com.Mapbox.Mapboxsdk.Maps
{
	public class Projection : global::Java.Lang.Object
	{
		internal const double MaxLatitude = 85.051128779806604;
		const double TileSize = 512;

		readonly MapboxMap map;
		readonly MapView mapView;

		internal Projection(MapboxMap map, MapView mapView)
		{
			this.map = map;
			this.mapView = mapView;
		}

		public PointF ToScreenLocation(LatLng location)
		{
			var camera = map.CameraPosition;
			double scale = WorldSize(camera.Zoom);
			double dx = (X(location.Longitude) - X(camera.Target.Longitude)) * scale;
			double dy = (Y(location.Latitude) - Y(camera.Target.Latitude)) * scale;
			double angle = -camera.Bearing * Math.PI / 180;
			double rx = dx * Math.Cos(angle) - dy * Math.Sin(angle);
			double ry = dx * Math.Sin(angle) + dy * Math.Cos(angle);
			return new PointF((float)(mapView.Width / 2.0 + rx), (float)(mapView.Height / 2.0 + ry));
		}

		public LatLng FromScreenLocation(PointF point)
		{
			var camera = map.CameraPosition;
			double scale = WorldSize(camera.Zoom);
			double rx = point.X - mapView.Width / 2.0;
			double ry = point.Y - mapView.Height / 2.0;
			double angle = camera.Bearing * Math.PI / 180;
			double dx = rx * Math.Cos(angle) - ry * Math.Sin(angle);
			double dy = rx * Math.Sin(angle) + ry * Math.Cos(angle);
			double x = X(camera.Target.Longitude) + dx / scale;
			double y = Math.Clamp(Y(camera.Target.Latitude) + dy / scale, 0, 1);
			double longitude = x * 360 - 180;
			double latitude = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * y))) * 180 / Math.PI;
			return new LatLng(latitude, longitude);
		}

		/// <summary>Size of the whole world in pixels at a zoom level.</summary>
		static double WorldSize(double zoom) => TileSize * Math.Pow(2, zoom) * StandIn.Device.Density;

		static double X(double longitude) => (longitude + 180) / 360;

		static double Y(double latitude)
		{
			double phi = Math.Clamp(latitude, -MaxLatitude, MaxLatitude) * Math.PI / 180;
			return (1 - Math.Log(Math.Tan(phi) + 1 / Math.Cos(phi)) / Math.PI) / 2;
		}
	}
}
