using Android.App;
using Android.Content;
using Android.Support.V4.Content;

namespace SyreTo.Shared
{
	/// <summary>
	/// Sharing through the system's share sheet.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// The authority of the app's FileProvider (AndroidManifest.xml; paths in Resources/xml/provider_path.xml).
		/// </summary>
		const string FileProviderAuthority = BuildConfig.AppID + ".fileprovider";

		public static void ShareLink(Activity activity, string url)
		{
			var intent = new Intent(Intent.ActionSend);
			intent.SetType("text/plain");
			intent.PutExtra(Intent.ExtraText, url);
			activity.StartActivity(Intent.CreateChooser(intent, "Share link"));
		}

		/// <summary>
		/// Shares a PNG from the app's cache folder.
		/// </summary>
		public static void ShareImage(Activity activity, Java.IO.File file)
		{
			var uri = FileProvider.GetUriForFile(activity, FileProviderAuthority, file);
			var intent = new Intent(Intent.ActionSend);
			intent.SetType("image/png");
			intent.PutExtra(Intent.ExtraStream, uri);
			intent.AddFlags(ActivityFlags.GrantReadUriPermission);
			activity.StartActivity(Intent.CreateChooser(intent, "Share map"));
		}
	}
}
