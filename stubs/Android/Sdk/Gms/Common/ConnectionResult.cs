// Stand-in for Android.Gms.Common.ConnectionResult (Google Play services): the reason a
// GoogleApiClient failed to connect. Play services are always present here, so none is made.
namespace Android.Gms.Common
{
	public class ConnectionResult : Java.Lang.Object
	{
	}
}
