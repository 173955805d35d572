/*
 * Launcher activity, single-instance and portrait-only, that paints the brand background and
 * installs a map navigation controller as its content. base.OnCreate runs first, so
 * App.CurrentActivity is set and the Create event has already fired before the controllers are
 * built.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using SyreTo.Controllers;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo
{
	[Activity(Label = "SyreTo", MainLauncher = true, Icon = "@mipmap/icon", Theme = "@style/AppTheme", LaunchMode = Android.Content.PM.LaunchMode.SingleInstance, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class MainActivity : BaseActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Window.SetBackgroundDrawable((Android.Graphics.Drawables.ColorDrawable)BrandColour.ContentBackground);
			SetContentController(new MapNavigationController(this, new MapController(this)));
		}
	}
}
