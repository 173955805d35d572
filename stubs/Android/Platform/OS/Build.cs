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
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		OMr1 = 27,
		P = 28,
	}
}
