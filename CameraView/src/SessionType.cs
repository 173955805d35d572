/*
 * Wraps the Java enum com.telvavo.cameraview.SessionType, whose shown constants are PICTURE and
 * VIDEO, and marks it as an IControl. Picture and Video read the Java constants. ValueOf resolves
 * a name through the Java enum, and Values returns every constant as a managed array. The class
 * handle and all JNI IDs are looked up lazily on first use and then reused.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	[global::Android.Runtime.Register ("com/telvavo/cameraview/SessionType", DoNotGenerateAcw=true)]
	public sealed class SessionType : global::Java.Lang.Enum, IControl {

		/// <summary>
		/// Each ID is zero until the matching getter looks it up once.
		/// </summary>
		static IntPtr PICTURE_jfieldId;
		static IntPtr VIDEO_jfieldId;
		internal static IntPtr java_class_handle;

		/// <summary>
		/// The ref argument lets FindClass store the class handle, so the name lookup happens on
		/// first access only.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/SessionType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SessionType); }
		}

		[Register ("PICTURE")]
		public static SessionType Picture {
			get {
				if (PICTURE_jfieldId == IntPtr.Zero)
					PICTURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PICTURE", "Lcom/telvavo/cameraview/SessionType;");
				// The wrapper takes over this local reference through TransferLocalRef, so no
				// explicit delete is needed.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PICTURE_jfieldId);
				return global::Java.Lang.Object.GetObject<SessionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("VIDEO")]
		public static SessionType Video {
			get {
				if (VIDEO_jfieldId == IntPtr.Zero)
					VIDEO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VIDEO", "Lcom/telvavo/cameraview/SessionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VIDEO_jfieldId);
				return global::Java.Lang.Object.GetObject<SessionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wraps an existing Java SessionType instance; the transfer value decides who owns the
		/// reference.
		/// </summary>
		internal SessionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/SessionType;", "")]
		public static unsafe SessionType ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/SessionType;");
			// The string argument is a local reference released in finally, including when Java's
			// valueOf throws for an unknown name such as "AUDIO".
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			SessionType __ret = global::Java.Lang.Object.GetObject<SessionType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/SessionType;", "")]
		public static SessionType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/SessionType;");
			try {
				// GetArray takes ownership of the array returned by values() and converts it into
				// a managed SessionType[] in declaration order.
				return (SessionType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (SessionType));
			} finally {
			}
		}

	}
}
