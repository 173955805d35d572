// Stand-in for Android.Runtime.JniHandleOwnership of Mono.Android. Handles here are entries of
// the JNI stand-in's table (one handle per Java-side object), so ownership decides nothing.
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}
}
