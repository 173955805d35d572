// Stand-in for Android.Provider.Settings of Mono.Android: the system settings screens' actions (an
// intent with one is recorded by the device, as it opens another app).
namespace Android.Provider
{
	public class Settings : Java.Lang.Object
	{
		public const string ActionManageAllApplicationsSettings = "android.settings.MANAGE_ALL_APPLICATIONS_SETTINGS";
	}
}
