using System;
using Android.App;
using Android.Content;

namespace WelbeBex.Uploader
{
	/// <summary>
	/// An IntentService (intents are handled one at a time on a worker thread, in OnHandleIntent)
	/// that asks to be restarted if its process is killed: OnStartCommand returns Sticky.
	/// </summary>
	public abstract class StickyIntentService : IntentService
	{
		protected StickyIntentService(string name) : base(name)
		{
		}

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			base.OnStartCommand(intent, flags, startId);
			return StartCommandResult.Sticky;
		}
	}
}
