/*
 * Wraps the Java enum com.telvavo.cameraview.Hdr, whose shown constants are OFF and ON, and marks
 * it as an IControl. The On and Off properties read the Java constants through JNI. ValueOf and
 * Values forward to the Java enum methods. All of these go through the shared class_ref, which is
 * resolved lazily on first use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Hdr", DoNotGenerateAcw=true)]
	public sealed class Hdr : global::Java.Lang.Enum, IControl {
		/// <summary>
		/// Each field ID is zero until its first lookup and is reused after that.
		/// </summary>
		static IntPtr OFF_jfieldId;
		static IntPtr ON_jfieldId;
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Hdr", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Hdr); }
		}

		[Register ("OFF")]
		public static Hdr Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/telvavo/cameraview/Hdr;");
				// The local reference returned here passes to the wrapper through
				// TransferLocalRef, so nothing is deleted afterwards.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<Hdr> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ON")]
		public static Hdr On {
			get {
				if (ON_jfieldId == IntPtr.Zero)
					ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ON", "Lcom/telvavo/cameraview/Hdr;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ON_jfieldId);
				return global::Java.Lang.Object.GetObject<Hdr> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java Hdr instance.
		/// </summary>
		internal Hdr (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Hdr;", "")]
		public static unsafe Hdr ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Hdr;");
			// The finally block deletes this local string reference even when valueOf throws for
			// an unknown name.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			Hdr __ret = global::Java.Lang.Object.GetObject<Hdr> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/Hdr;", "")]
		public static Hdr[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/Hdr;");
			try {
				// GetArray takes over the returned Java array and builds a managed Hdr[] from it.
				return (Hdr[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Hdr));
			} finally {
			}
		}
	}
}
