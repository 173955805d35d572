using System;
using System.Globalization;
using Com.Mapbox.Mapboxsdk.Geometry;

namespace SyreTo
{
	/// <summary>
	/// A position on the map, in degrees.
	/// </summary>
	public class GeoCoordinate
	{
		public GeoCoordinate(double latitude, double longitude)
		{
			this.Latitude = latitude;
			this.Longitude = longitude;
		}

		public double Latitude { get; }

		public double Longitude { get; }

		public static implicit operator LatLng(GeoCoordinate coordinate) =>
			coordinate == null ? null : new LatLng(coordinate.Latitude, coordinate.Longitude);

		public static explicit operator GeoCoordinate(LatLng latLng) =>
			latLng == null ? null : new GeoCoordinate(latLng.Latitude, latLng.Longitude);
	}

	/// <summary>
	/// A position with the time it was taken.
	/// </summary>
	public class TimestampedGeoCoordinate : GeoCoordinate
	{
		/// <param name="timestamp">UTC time in the "s" format (yyyy-MM-ddTHH:mm:ss, no zone).</param>
		public TimestampedGeoCoordinate(double latitude, double longitude, string timestamp) : base(latitude, longitude)
		{
			// Read as UTC and given in local time, as DateTime.Now is what it is compared with.
			DateTime.TryParseExact(timestamp, "s", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var parsed);
			this.Timestamp = parsed;
		}

		/// <summary>
		/// Local time of the fix; DateTime.MinValue when the timestamp could not be read.
		/// </summary>
		public DateTime Timestamp { get; }
	}
}
