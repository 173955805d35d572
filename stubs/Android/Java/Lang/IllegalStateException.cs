// Stand-in for Java.Lang.IllegalStateException of Mono.Android: a call at the wrong time.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message)
		{
		}

		protected IllegalStateException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
