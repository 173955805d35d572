// Stand-in for Android.Support.V4.App.FragmentTransaction (Android support library): adds are
// collected and run on the main thread after the commit, as Android does.
using System.Collections.Generic;
using StandIn;

namespace Android.Support.V4.App
{
	public abstract class FragmentTransaction : Java.Lang.Object
	{
		public abstract FragmentTransaction Add(Fragment fragment, string tag);

		public abstract int CommitAllowingStateLoss();
	}

	sealed class BackStackRecord : FragmentTransaction
	{
		readonly FragmentManagerImpl manager;
		readonly List<KeyValuePair<Fragment, string>> adds = new List<KeyValuePair<Fragment, string>>();
		bool committed;

		internal BackStackRecord(FragmentManagerImpl manager)
		{
			this.manager = manager;
		}

		public override FragmentTransaction Add(Fragment fragment, string tag)
		{
			adds.Add(new KeyValuePair<Fragment, string>(fragment, tag));
			return this;
		}

		/// <summary>
		/// Returns -1: the transaction is not put on the back stack.
		/// </summary>
		public override int CommitAllowingStateLoss()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException("commit already called");
			committed = true;
			Device.Post(() => manager.Execute(adds));
			return -1;
		}
	}
}
