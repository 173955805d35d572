// Stand-in for Android.Gms.Location.LocationRequest (Google Play services): what a listener asks
// the fused provider for. The device reports each fix it is given, so the values are only kept.
namespace Android.Gms.Location
{
	public class LocationRequest : Java.Lang.Object
	{
		public const int PriorityHighAccuracy = 100;

		long interval = 3600000;
		long fastestInterval = 600000;
		int priority = 102;

		public LocationRequest SetInterval(long millis)
		{
			interval = millis;
			return this;
		}

		public LocationRequest SetFastestInterval(long millis)
		{
			fastestInterval = millis;
			return this;
		}

		public LocationRequest SetPriority(int priority)
		{
			this.priority = priority;
			return this;
		}

		public override string ToString() => $"Request[priority {priority}, interval {interval}ms, fastest {fastestInterval}ms]";
	}
}
