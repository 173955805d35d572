/*
 * Exposes the Java Audio enum to managed code: its two constants, lookup by name and the list of
 * all values. Each member caches its JNI field or method ID in a static field on first use. It
 * then wraps what Java returns, and the wrapper takes over the local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	/// <summary>
	/// Whether videos are recorded with sound; a Control, so it can also be passed to CameraView.Set.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Audio", DoNotGenerateAcw=true)]
	public sealed class Audio : global::Java.Lang.Enum, IControl {

		static IntPtr OFF_jfieldId;
		static IntPtr ON_jfieldId;
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Audio", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Audio); }
		}

		[Register ("OFF")]
		public static Audio Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/telvavo/cameraview/Audio;");
				// Each read fetches the field again from Java, and no managed copy of the constant
				// is kept between reads.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<Audio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ON")]
		public static Audio On {
			get {
				if (ON_jfieldId == IntPtr.Zero)
					ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ON", "Lcom/telvavo/cameraview/Audio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ON_jfieldId);
				return global::Java.Lang.Object.GetObject<Audio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This constructor is internal, so outside code gets values only through the static
		/// properties, ValueOf or Values.
		/// </summary>
		internal Audio (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Audio;", "")]
		public static unsafe Audio ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Audio;");
			// NewString creates a Java string as a local reference. The finally block releases it
			// whether or not valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			// Java's Enum.valueOf needs the exact constant name, such as "ON". Any other name
			// makes it throw IllegalArgumentException, which surfaces here as a managed exception.
			Audio __ret = global::Java.Lang.Object.GetObject<Audio> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/Audio;", "")]
		public static Audio[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/Audio;");
			try {
				// Java returns a new array. GetArray copies it into a managed Audio array, keeping
				// the Java declaration order, and releases the Java array's local reference.
				return (Audio[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Audio));
			} finally {
			}
		}
	}
}
