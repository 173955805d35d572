// Stand-in for Android.Runtime.IJavaObject of Mono.Android: anything with a handle to a Java-side object.
using System;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}
}
