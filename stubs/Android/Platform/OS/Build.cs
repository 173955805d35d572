// Stand-in for Android.OS.Build of Mono.Android: the device runs API level StandIn.Device.SdkInt (28).
namespace Android.OS
{
	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes)StandIn.Device.SdkInt;
		}
	}

	public enum BuildVersionCodes
	{
		O = 26,
		P = 28,
	}
}
