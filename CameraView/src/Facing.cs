/*
 * Exposes the Java Facing enum to managed code: its BACK and FRONT constants, lookup by name and
 * the list of values. Field and method IDs are looked up lazily and cached in static fields. Each
 * returned Java object is wrapped, and the wrapper owns its local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	/// <summary>
	/// Which camera is used, the one on the back or the one facing the user; a Control.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Facing", DoNotGenerateAcw=true)]
	public sealed class Facing : global::Java.Lang.Enum, IControl {

		/// <summary>
		/// Stays zero until the Back property is first read. FRONT_jfieldId below works the same
		/// way.
		/// </summary>
		static IntPtr BACK_jfieldId;
		static IntPtr FRONT_jfieldId;
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Facing", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Facing); }
		}

		[Register ("BACK")]
		public static Facing Back {
			get {
				if (BACK_jfieldId == IntPtr.Zero)
					BACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BACK", "Lcom/telvavo/cameraview/Facing;");
				// Reading the static field yields a local reference, which GetObject then takes
				// over.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BACK_jfieldId);
				return global::Java.Lang.Object.GetObject<Facing> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("FRONT")]
		public static Facing Front {
			get {
				if (FRONT_jfieldId == IntPtr.Zero)
					FRONT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FRONT", "Lcom/telvavo/cameraview/Facing;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FRONT_jfieldId);
				return global::Java.Lang.Object.GetObject<Facing> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Only the runtime uses this constructor, so new Facing values cannot be created from
		/// managed code.
		/// </summary>
		internal Facing (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Facing;", "")]
		public static unsafe Facing ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Facing;");
			// Local Java string holding the name. The finally block deletes it after the call.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			// Matching is exact and case-sensitive: "FRONT" is the Java name behind the Front
			// property.
			Facing __ret = global::Java.Lang.Object.GetObject<Facing> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/Facing;", "")]
		public static Facing[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/Facing;");
			try {
				// Returns a fresh managed array on each call, with the constants in their Java
				// declaration order.
				return (Facing[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Facing));
			} finally {
			}
		}
	}
}
