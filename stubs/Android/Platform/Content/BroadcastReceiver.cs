// Stand-in for Android.Content.BroadcastReceiver, the [BroadcastReceiver] attribute, IServiceConnection and
// Bind of Mono.Android. Receivers are only declared by the app (none is registered or sent to here).
using System;
using Android.Runtime;

namespace Android.Content
{
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver()
		{
		}

		protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
	}

	public interface IServiceConnection : IJavaObject
	{
		void OnServiceConnected(ComponentName name, Android.OS.IBinder service);
		void OnServiceDisconnected(ComponentName name);
	}

	[Flags]
	public enum Bind
	{
		AutoCreate = 1,
		NotForeground = 4,
	}
}
