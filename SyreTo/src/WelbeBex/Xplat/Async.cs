using System;
using System.Threading.Tasks;
using Android.OS;

namespace WelbeBex.Xplat
{
	/// <summary>
	/// Runs work later on the main thread, or in the background.
	/// </summary>
	public static class Async
	{
		/// <summary>
		/// Runs the action on the main thread after the given number of seconds.
		/// </summary>
		public static void DoAfter(double seconds, Action action)
		{
			var delay = (long)Math.Max(0, Math.Round(seconds * 1000));
			new Handler(Looper.MainLooper).PostDelayed(action, delay);
		}

		/// <summary>
		/// Posts the action to the main thread's queue; it never runs inline, even when called on
		/// the main thread.
		/// </summary>
		public static void DoOnMain(Action action)
		{
			new Handler(Looper.MainLooper).Post(action);
		}

		/// <summary>
		/// Starts the work on the thread pool and does not wait for it; an exception it throws is
		/// logged.
		/// </summary>
		public static void DoInBackground(Func<Task> work)
		{
			Task.Run(async () =>
			{
				try
				{
					await work();
				}
				catch (Exception ex)
				{
					Serilog.Log.Error(ex, "Background work failed.");
				}
			});
		}
	}
}
