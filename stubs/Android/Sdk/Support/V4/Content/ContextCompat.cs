// Stand-in for Android.Support.V4.Content.ContextCompat (Android support library): permission
// checks are answered by the device (StandIn.Device).
using Android.Content;
using Android.Content.PM;
using StandIn;

namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission)
		{
			if (permission == null)
				throw new Java.Lang.IllegalArgumentException("permission is null");
			return Device.IsGranted(permission) ? Permission.Granted : Permission.Denied;
		}
	}
}
