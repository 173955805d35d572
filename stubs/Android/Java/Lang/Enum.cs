// Stand-in for Java.Lang.Enum of Mono.Android: base of bound Java enums (their constants are
// Java-side objects reached through static fields).
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Enum");

		protected override Type ThresholdType => typeof(Enum);
	}
}
