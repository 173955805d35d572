// Stand-in for Java.Lang.ClassCastException of Mono.Android: a value of the wrong type.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/ClassCastException", DoNotGenerateAcw = true)]
	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message)
		{
		}

		protected ClassCastException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
