// Stand-in for Android.Support.V7.App.AppCompatActivity (Android support library): the activity
// base the app's kit derives from; nothing is drawn, so it adds nothing to FragmentActivity.
namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
	}
}
