// Stand-in for Java.Lang.IllegalArgumentException of Mono.Android: a bad argument.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message)
		{
		}

		protected IllegalArgumentException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
