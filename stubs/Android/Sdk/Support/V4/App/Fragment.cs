// Stand-in for Android.Support.V4.App.Fragment (Android support library): a headless fragment
// attached to its activity when its transaction runs; its permission requests go through the
// host FragmentActivity, which hands the answer back to it.
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Android.Support.V4.App
{
	public class Fragment : Java.Lang.Object
	{
		internal FragmentActivity Host;
		internal string Tag;

		public bool RetainInstance { get; set; }

		public virtual void OnAttach(Activity activity)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
		}

		public void RequestPermissions(string[] permissions, int requestCode)
		{
			if (Host == null)
				throw new Java.Lang.IllegalStateException("Fragment " + this + " not attached to Activity");
			Host.RequestPermissionsFromFragment(this, permissions, requestCode);
		}
	}
}
