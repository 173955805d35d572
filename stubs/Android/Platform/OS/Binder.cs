// Stand-in for Android.OS.Binder and IBinder of Mono.Android: the object a bound service hands to
// its clients (in the same process, so the client gets this very object).
using System;
using Android.Runtime;

namespace Android.OS
{
	public interface IBinder : IJavaObject
	{
	}

	public class Binder : Java.Lang.Object, IBinder
	{
		public Binder()
		{
		}

		protected Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
