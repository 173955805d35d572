// Stand-in for Android.Support.V4.App.FragmentManager (Android support library): the fragments
// added to one activity, found by tag.
using System.Collections.Generic;

namespace Android.Support.V4.App
{
	public abstract class FragmentManager : Java.Lang.Object
	{
		public abstract Fragment FindFragmentByTag(string tag);

		public abstract FragmentTransaction BeginTransaction();
	}

	sealed class FragmentManagerImpl : FragmentManager
	{
		readonly FragmentActivity host;
		// In the order they were added.
		internal readonly List<Fragment> Added = new List<Fragment>();

		internal FragmentManagerImpl(FragmentActivity host)
		{
			this.host = host;
		}

		public override Fragment FindFragmentByTag(string tag)
		{
			// The most recently added fragment with the tag wins; fragments of a transaction that
			// has not run yet are not found.
			for (var i = Added.Count - 1; i >= 0; i--)
			{
				if (tag != null && Added[i].Tag == tag)
					return Added[i];
			}
			return null;
		}

		public override FragmentTransaction BeginTransaction()
		{
			return new BackStackRecord(this);
		}

		/// <summary>
		/// Runs on the main thread: attaches and creates each fragment of a committed transaction.
		/// </summary>
		internal void Execute(List<KeyValuePair<Fragment, string>> adds)
		{
			foreach (var add in adds)
			{
				var fragment = add.Key;
				if (Added.Contains(fragment))
					throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
				fragment.Tag = add.Value;
				fragment.Host = host;
				Added.Add(fragment);
				fragment.OnAttach(host);
				fragment.OnCreate(null);
			}
		}
	}
}
