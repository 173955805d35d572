/*
 * Click listener that opens a fixed URL with a view intent, so the system picks the app that
 * handles it, started from the activity given at construction.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Text.Method;
using Android.Content;
using Android.Views.Animations;
using Android.Animation;
using Xamarin.Essentials;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Controllers
{
    public class OnLabelLinkClickListener : Java.Lang.Object, View.IOnClickListener
    {
        string urlToOpen;
        /// <summary>
        /// Held weakly so the listener does not keep the activity alive; if the activity has been
        /// collected, a click does nothing.
        /// </summary>
        System.WeakReference<Activity> activityReference;
        public OnLabelLinkClickListener(string url, Activity activity)
        {
            activityReference = new System.WeakReference<Activity>(activity);
            urlToOpen = url;
        }
        public void OnClick(View v)
        {
            var intent = new Intent(Intent.ActionView);
            var uri = Android.Net.Uri.Parse(urlToOpen);
            intent.SetData(uri);
            if (activityReference.TryGetTarget(out Activity activity))
                activity.StartActivity(intent);
        }
    }
}
