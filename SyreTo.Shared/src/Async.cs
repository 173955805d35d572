using System;
using System.Threading.Tasks;

namespace SyreTo
{
	/// <summary>
	/// WelbeBex.Xplat.Async for the app's code that cannot see WelbeBex.Xplat.
	/// </summary>
	public static class Async
	{
		public static void DoAfter(double seconds, Action action) => WelbeBex.Xplat.Async.DoAfter(seconds, action);

		public static void DoOnMain(Action action) => WelbeBex.Xplat.Async.DoOnMain(action);

		public static void DoInBackground(Func<Task> work) => WelbeBex.Xplat.Async.DoInBackground(work);
	}
}
