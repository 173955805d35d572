// Stand-in for Java.Interop.JniObjectReference: a handle of the JNI stand-in's table.
using System;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}
}
