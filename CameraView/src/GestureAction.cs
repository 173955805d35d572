/*
 * Exposes the Java enum com.telvavo.cameraview.GestureAction to C#. Each static property reads one
 * constant from the Java class through JNI and returns the managed wrapper for it. ValueOf and
 * Values call the Java enum's own lookup methods. Every member goes through class_ref, which
 * resolves the Java class once and then reuses it. Each member also stores its field or method ID
 * in a static on first use, so later calls skip that lookup.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	[global::Android.Runtime.Register ("com/telvavo/cameraview/GestureAction", DoNotGenerateAcw=true)]
	public sealed class GestureAction : global::Java.Lang.Enum {
		/// <summary>
		/// Each field ID stays IntPtr.Zero until its getter first runs. Zero is the only "not
		/// looked up yet" marker the getters test for.
		/// </summary>
		static IntPtr CAPTURE_jfieldId;
		static IntPtr EXPOSURE_CORRECTION_jfieldId;
		static IntPtr FOCUS_jfieldId;
		static IntPtr FOCUS_WITH_MARKER_jfieldId;
		static IntPtr NONE_jfieldId;
		static IntPtr ZOOM_jfieldId;
		internal static IntPtr java_class_handle;

		/// <summary>
		/// JNIEnv.FindClass stores the resolved class in java_class_handle through the ref
		/// argument, so the lookup by name happens only on the first access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/GestureAction", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GestureAction); }
		}

		[Register ("CAPTURE")]
		public static GestureAction Capture {
			get {
				if (CAPTURE_jfieldId == IntPtr.Zero)
					CAPTURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CAPTURE", "Lcom/telvavo/cameraview/GestureAction;");
				// GetStaticObjectField returns a new local reference. TransferLocalRef on the next
				// line hands it to the wrapper, which is why no DeleteLocalRef follows. Every
				// constant getter below repeats this pattern.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CAPTURE_jfieldId);
				return global::Java.Lang.Object.GetObject<GestureAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("EXPOSURE_CORRECTION")]
		public static GestureAction ExposureCorrection {
			get {
				if (EXPOSURE_CORRECTION_jfieldId == IntPtr.Zero)
					EXPOSURE_CORRECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EXPOSURE_CORRECTION", "Lcom/telvavo/cameraview/GestureAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EXPOSURE_CORRECTION_jfieldId);
				return global::Java.Lang.Object.GetObject<GestureAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("FOCUS")]
		public static GestureAction Focus {
			get {
				if (FOCUS_jfieldId == IntPtr.Zero)
					FOCUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOCUS", "Lcom/telvavo/cameraview/GestureAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOCUS_jfieldId);
				return global::Java.Lang.Object.GetObject<GestureAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("FOCUS_WITH_MARKER")]
		public static GestureAction FocusWithMarker {
			get {
				if (FOCUS_WITH_MARKER_jfieldId == IntPtr.Zero)
					FOCUS_WITH_MARKER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOCUS_WITH_MARKER", "Lcom/telvavo/cameraview/GestureAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOCUS_WITH_MARKER_jfieldId);
				return global::Java.Lang.Object.GetObject<GestureAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("NONE")]
		public static GestureAction None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/telvavo/cameraview/GestureAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				return global::Java.Lang.Object.GetObject<GestureAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ZOOM")]
		public static GestureAction Zoom {
			get {
				if (ZOOM_jfieldId == IntPtr.Zero)
					ZOOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ZOOM", "Lcom/telvavo/cameraview/GestureAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ZOOM_jfieldId);
				return global::Java.Lang.Object.GetObject<GestureAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java enum instance. The transfer
		/// value decides whether the wrapper takes over the reference.
		/// </summary>
		internal GestureAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/GestureAction;", "")]
		public static unsafe GestureAction ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/GestureAction;");
			// The Java string created here is a local reference, so the finally block deletes it
			// whether valueOf returns or throws. A name that matches no constant makes Java's
			// valueOf throw IllegalArgumentException instead of returning null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// A single stack-allocated JValue slot carries the one String argument to the
				// static call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			GestureAction __ret = global::Java.Lang.Object.GetObject<GestureAction> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/GestureAction;", "")]
		public static GestureAction[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/GestureAction;");
			try {
				// values() returns a new Java array. GetArray takes over that local reference and
				// builds a managed array with one wrapper per constant, in Java declaration order.
				return (GestureAction[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (GestureAction));
			} finally {
			}
		}

	}
}
