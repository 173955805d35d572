// Stand-in for Android.Support.V4.App.FragmentActivity (Android support library): hosts support
// fragments. A fragment's permission request goes to the device with the fragment's index in the
// upper 16 bits of the request code; the answer is handed back to that fragment.
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using StandIn;

namespace Android.Support.V4.App
{
	public class FragmentActivity : Activity
	{
		FragmentManagerImpl fragments;
		// Pending fragment requests by index (index + 1 is put in the request code).
		readonly Dictionary<int, Fragment> pendingFragmentRequests = new Dictionary<int, Fragment>();
		int nextRequestIndex;

		public virtual FragmentManager SupportFragmentManager => fragments ?? (fragments = new FragmentManagerImpl(this));

		internal void RequestPermissionsFromFragment(Fragment fragment, string[] permissions, int requestCode)
		{
			if ((requestCode & 0xffff0000) != 0)
				throw new Java.Lang.IllegalArgumentException("Can only use lower 16 bits for requestCode");
			// The index counts up and wraps, skipping indices still waiting for an answer.
			while (pendingFragmentRequests.ContainsKey(nextRequestIndex))
				nextRequestIndex = (nextRequestIndex + 1) % 0xfffe;
			var index = nextRequestIndex;
			nextRequestIndex = (nextRequestIndex + 1) % 0xfffe;
			pendingFragmentRequests[index] = fragment;
			Device.RequestPermissions(this, permissions, ((index + 1) << 16) + (requestCode & 0xffff));
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
		{
			var index = (requestCode >> 16) & 0xffff;
			if (index == 0)
				return;
			index--;
			if (pendingFragmentRequests.TryGetValue(index, out var fragment))
			{
				pendingFragmentRequests.Remove(index);
				fragment.OnRequestPermissionsResult(requestCode & 0xffff, permissions, grantResults);
			}
		}
	}
}
