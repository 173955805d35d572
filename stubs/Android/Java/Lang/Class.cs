// Stand-in for Java.Lang.Class of Mono.Android: a wrapper of a Java class object.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object
	{
		internal Class(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Class");

		protected override Type ThresholdType => typeof(Class);

		/// <summary>The Java class a managed binding type binds (its [Register] name).</summary>
		public static Class FromType(Type type)
		{
			return GetObject<Class>(JNIEnv.FindClass(type), JniHandleOwnership.TransferLocalRef);
		}

		public string Name => JavaVM.JavaObjectOf(Handle) is JavaClass c ? c.getName() : null;
	}
}
