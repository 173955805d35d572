// Stand-in for Android.Gms.Common.Apis.IPendingResult (Google Play services): the result of a
// Play services call; the app ignores it, so it offers nothing.
using Android.Runtime;

namespace Android.Gms.Common.Apis
{
	public interface IPendingResult : IJavaObject
	{
	}

	/// <summary>
	/// The result of a call that is already done.
	/// </summary>
	sealed class CompletedPendingResult : Java.Lang.Object, IPendingResult
	{
	}
}
