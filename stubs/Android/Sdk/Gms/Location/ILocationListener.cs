// Stand-in for Android.Gms.Location.ILocationListener (Google Play services).
using Android.Runtime;

namespace Android.Gms.Location
{
	public interface ILocationListener : IJavaObject
	{
		void OnLocationChanged(Android.Locations.Location location);
	}
}
