// Stand-in for Android.App.Service and Android.App.IntentService of Mono.Android: app components the
// device creates on StartService/BindService; an IntentService handles its intents one at a time
// off the main thread and stops itself when done.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using StandIn;

namespace Android.App
{
	public abstract class Service : ContextWrapper
	{
		protected Service()
		{
		}

		protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Application Application => Device.Application;

		public virtual void OnCreate()
		{
		}

		[return: GeneratedEnum]
		public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
			=> StartCommandResult.Sticky;

		public abstract IBinder OnBind(Intent intent);

		public virtual bool OnUnbind(Intent intent) => false;

		public virtual void OnDestroy()
		{
		}

		public void StopSelf() => Device.StopSelf(this, -1);

		public void StopSelf(int startId) => Device.StopSelf(this, startId);
	}

	public abstract class IntentService : Service
	{
		readonly object gate = new object();
		Task work = Task.CompletedTask;

		/// <summary>name: the worker thread's name on Android; not kept here.</summary>
		protected IntentService(string name)
		{
		}

		protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>Queues the intent for the worker; OnHandleIntent runs off the main thread, in order.</summary>
		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			lock (gate)
			{
				work = work.ContinueWith(_ =>
				{
					try
					{
						OnHandleIntent(intent);
					}
					catch (Exception e)
					{
						Device.ReportCrash(e);
					}
					Device.Post(() => StopSelf(startId));
				}, TaskScheduler.Default);
				Device.Track(work);
			}
			return StartCommandResult.NotSticky;
		}

		public override IBinder OnBind(Intent intent) => null;

		protected abstract void OnHandleIntent(Intent intent);
	}

	public enum StartCommandResult
	{
		StickyCompatibility = 0,
		Sticky = 1,
		NotSticky = 2,
		RedeliverIntent = 3,
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2,
	}
}
