// Stand-in for Android.Runtime.JNINativeWrapper of Mono.Android: the n_ handlers are called
// directly by the JNI stand-in, so the "native" wrapper just calls the given delegate.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate(Delegate dlg)
		{
			if (dlg == null)
				throw new ArgumentNullException(nameof(dlg));
			return dlg;
		}
	}
}
