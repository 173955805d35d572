// Stand-in for Android.OS.Handler of Mono.Android: posts work to a looper's queue (the main thread),
// with real delays.
using System;
using Android.Runtime;

namespace Android.OS
{
	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler(Looper looper)
		{
			this.looper = looper ?? throw new ArgumentNullException(nameof(looper));
		}

		protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			looper = Looper.MainLooper;
		}

		public Looper Looper => looper;

		public bool Post(Action action)
		{
			looper.Enqueue(action, 0, this, action);
			return true;
		}

		public bool PostDelayed(Action action, long delayMillis)
		{
			looper.Enqueue(action, delayMillis, this, action);
			return true;
		}

		public void RemoveCallbacks(Action action) => looper.Remove(this, action);

		/// <summary>With a null token, removes everything this handler posted.</summary>
		public void RemoveCallbacksAndMessages(Java.Lang.Object token) => looper.Remove(this, token);
	}
}
