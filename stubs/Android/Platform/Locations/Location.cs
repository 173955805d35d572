// Stand-in for Android.Locations.Location of Mono.Android: a location fix kept as plain values.
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Locations
{
	public class Location : Java.Lang.Object, Android.OS.IParcelable
	{
		public Location(string provider)
		{
			Provider = provider;
		}

		protected Location(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Provider { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		/// <summary>UTC time of the fix, milliseconds since 1970.</summary>
		public long Time { get; set; }
		public float Accuracy { get; set; }
		public float Bearing { get; set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "Location[{0} {1:F6},{2:F6} acc={3} t={4}]",
				Provider, Latitude, Longitude, Accuracy, Time);
		}
	}
}
