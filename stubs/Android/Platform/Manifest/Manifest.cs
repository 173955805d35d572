// Stand-in for Android.Manifest of Mono.Android: the names of the permissions the app asks for.
namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
		}
	}
}
