/*
 * Exposes the Java Gesture enum to managed code: the constants LONG_TAP, PINCH, SCROLL_HORIZONTAL,
 * SCROLL_VERTICAL and TAP, along with lookup by name and the list of all values. Each property
 * lazily caches a static field ID, reads the Java static field and wraps the result. ValueOf and
 * Values do the same using static method IDs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	/// <summary>
	/// Touch gestures that CameraView can map to a GestureAction. Not a Control.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Gesture", DoNotGenerateAcw=true)]
	public sealed class Gesture : global::Java.Lang.Enum {

		/// <summary>
		/// One field ID for each of the five constants. Each is filled on the first read of its own
		/// property and kept afterwards.
		/// </summary>
		static IntPtr LONG_TAP_jfieldId;
		static IntPtr PINCH_jfieldId;
		static IntPtr SCROLL_HORIZONTAL_jfieldId;
		static IntPtr SCROLL_VERTICAL_jfieldId;
		static IntPtr TAP_jfieldId;
		/// <summary>
		/// Cached global class reference, shared by every property and method here through
		/// class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Gesture", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Gesture); }
		}

		/// <summary>
		/// The managed property names are PascalCase forms of the Java field names. The Java name,
		/// such as LONG_TAP, is what GetStaticFieldID must receive.
		/// </summary>
		[Register ("LONG_TAP")]
		public static Gesture LongTap {
			get {
				if (LONG_TAP_jfieldId == IntPtr.Zero)
					LONG_TAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LONG_TAP", "Lcom/telvavo/cameraview/Gesture;");
				// TransferLocalRef hands the local reference from the field read over to the
				// wrapper.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LONG_TAP_jfieldId);
				return global::Java.Lang.Object.GetObject<Gesture> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("PINCH")]
		public static Gesture Pinch {
			get {
				if (PINCH_jfieldId == IntPtr.Zero)
					PINCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PINCH", "Lcom/telvavo/cameraview/Gesture;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PINCH_jfieldId);
				return global::Java.Lang.Object.GetObject<Gesture> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SCROLL_HORIZONTAL")]
		public static Gesture ScrollHorizontal {
			get {
				if (SCROLL_HORIZONTAL_jfieldId == IntPtr.Zero)
					SCROLL_HORIZONTAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCROLL_HORIZONTAL", "Lcom/telvavo/cameraview/Gesture;");
				// Same pattern as LongTap and Pinch. The Java field name passed to
				// GetStaticFieldID must match exactly, including the underscore.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCROLL_HORIZONTAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Gesture> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SCROLL_VERTICAL")]
		public static Gesture ScrollVertical {
			get {
				if (SCROLL_VERTICAL_jfieldId == IntPtr.Zero)
					SCROLL_VERTICAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCROLL_VERTICAL", "Lcom/telvavo/cameraview/Gesture;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCROLL_VERTICAL_jfieldId);
				return global::Java.Lang.Object.GetObject<Gesture> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("TAP")]
		public static Gesture Tap {
			get {
				if (TAP_jfieldId == IntPtr.Zero)
					TAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TAP", "Lcom/telvavo/cameraview/Gesture;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TAP_jfieldId);
				return global::Java.Lang.Object.GetObject<Gesture> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Runtime-only constructor for wrapping existing Java Gesture objects.
		/// </summary>
		internal Gesture (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Gesture;", "")]
		public static unsafe Gesture ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Gesture;");
			// Creates a Java string local reference from name. The finally block deletes it on
			// every path.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			// The name must match the Java constant exactly. Pass "SCROLL_VERTICAL", the Java
			// name, not the managed property name "ScrollVertical".
			Gesture __ret = global::Java.Lang.Object.GetObject<Gesture> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/Gesture;", "")]
		public static Gesture[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/Gesture;");
			try {
				// values() yields a new Java array. GetArray copies its constants into a managed
				// Gesture array in Java declaration order and releases the Java array reference.
				return (Gesture[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Gesture));
			} finally {
			}
		}
	}
}
