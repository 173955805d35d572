/*
 * Exposes the Java Flash enum to managed code: the constants AUTO, OFF, ON and TORCH, plus lookup
 * by name and the list of all values. Every member follows the same pattern. It checks a static ID
 * and, if that is still zero, looks it up once through class_ref. It then calls into Java and
 * wraps the returned object, handing its local reference to the wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	/// <summary>
	/// Flash mode of the camera; a Control, so flash values can be passed where a Control is expected.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Flash", DoNotGenerateAcw=true)]
	public sealed class Flash : global::Java.Lang.Enum, IControl {

		/// <summary>
		/// One cached field ID per constant. Each stays zero until its property is first read.
		/// </summary>
		static IntPtr AUTO_jfieldId;
		static IntPtr OFF_jfieldId;
		static IntPtr ON_jfieldId;
		static IntPtr TORCH_jfieldId;
		/// <summary>
		/// Every member reaches this through class_ref, so the class lookup itself happens only
		/// once.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Flash", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Flash); }
		}

		[Register ("AUTO")]
		public static Flash Auto {
			get {
				if (AUTO_jfieldId == IntPtr.Zero)
					AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/telvavo/cameraview/Flash;");
				// The field is read again on every access; nothing is stored on the managed side.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUTO_jfieldId);
				return global::Java.Lang.Object.GetObject<Flash> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OFF")]
		public static Flash Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/telvavo/cameraview/Flash;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<Flash> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ON")]
		public static Flash On {
			get {
				if (ON_jfieldId == IntPtr.Zero)
					ON_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ON", "Lcom/telvavo/cameraview/Flash;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ON_jfieldId);
				return global::Java.Lang.Object.GetObject<Flash> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("TORCH")]
		public static Flash Torch {
			get {
				if (TORCH_jfieldId == IntPtr.Zero)
					TORCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TORCH", "Lcom/telvavo/cameraview/Flash;");
				// Same steps as Auto, Off and On, using its own cached field ID.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TORCH_jfieldId);
				return global::Java.Lang.Object.GetObject<Flash> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The runtime uses this constructor to wrap Java Flash objects; code outside this assembly
		/// cannot call it.
		/// </summary>
		internal Flash (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Flash;", "")]
		public static unsafe Flash ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Flash;");
			// The name becomes a Java local string reference that must be deleted, which is why
			// the finally block exists.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			// A name that matches no constant makes Java's valueOf throw. The exception is
			// rethrown on the managed side after the finally block has released the string.
			Flash __ret = global::Java.Lang.Object.GetObject<Flash> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/Flash;", "")]
		public static Flash[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/Flash;");
			try {
				// Copies the array returned by Java's values() into a new managed Flash array, so
				// changing that array does not affect later calls.
				return (Flash[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Flash));
			} finally {
			}
		}
	}
}
