// Stand-in for Android.Runtime.ResourceIdManager of Mono.Android. On a device it patches library
// resource ids at start-up; here the app's generated Resource class is the only one, so there
// is nothing to update.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}
