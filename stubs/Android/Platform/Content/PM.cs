// Stand-in for the Android.Content.PM enums of Mono.Android used by the app (permission results,
// activity launch modes and orientations).
namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}
}
