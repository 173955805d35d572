/*
 * Wraps the Java enum com.telvavo.cameraview.Grid. It offers getters for DRAW_3X3, DRAW_4X4,
 * DRAW_PHI and OFF, plus ValueOf and Values. It also implements the IControl marker, so any of its
 * values can be passed where an IControl is expected. All members share class_ref and cache their
 * JNI IDs lazily on first use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Grid", DoNotGenerateAcw=true)]
	public sealed class Grid : global::Java.Lang.Enum, IControl {

		/// <summary>
		/// Each ID holds IntPtr.Zero until its getter first runs, and afterwards holds the JNI
		/// field ID for reuse.
		/// </summary>
		static IntPtr DRAW_3X3_jfieldId;
		static IntPtr DRAW_4X4_jfieldId;
		static IntPtr DRAW_PHI_jfieldId;
		static IntPtr OFF_jfieldId;
		internal static IntPtr java_class_handle;

		/// <summary>
		/// FindClass fills java_class_handle on the first call and returns the stored handle on
		/// later calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Grid", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Grid); }
		}

		[Register ("DRAW_3X3")]
		public static Grid Draw3x3 {
			get {
				if (DRAW_3X3_jfieldId == IntPtr.Zero)
					DRAW_3X3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DRAW_3X3", "Lcom/telvavo/cameraview/Grid;");
				// TransferLocalRef makes the wrapper the owner of this local reference, so it is
				// not deleted here. The other three getters follow the same pattern.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DRAW_3X3_jfieldId);
				return global::Java.Lang.Object.GetObject<Grid> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DRAW_4X4")]
		public static Grid Draw4x4 {
			get {
				if (DRAW_4X4_jfieldId == IntPtr.Zero)
					DRAW_4X4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DRAW_4X4", "Lcom/telvavo/cameraview/Grid;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DRAW_4X4_jfieldId);
				return global::Java.Lang.Object.GetObject<Grid> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DRAW_PHI")]
		public static Grid DrawPhi {
			get {
				if (DRAW_PHI_jfieldId == IntPtr.Zero)
					DRAW_PHI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DRAW_PHI", "Lcom/telvavo/cameraview/Grid;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DRAW_PHI_jfieldId);
				return global::Java.Lang.Object.GetObject<Grid> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("OFF")]
		public static Grid Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/telvavo/cameraview/Grid;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<Grid> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Called by the runtime when a Java Grid instance needs a managed wrapper.
		/// </summary>
		internal Grid (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Grid;", "")]
		public static unsafe Grid ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/Grid;");
			// The converted name is a local reference. The finally block releases it even when
			// valueOf throws for a name that matches no constant, such as "DRAW_5X5".
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
			Grid __ret = global::Java.Lang.Object.GetObject<Grid> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lcom/telvavo/cameraview/Grid;", "")]
		public static Grid[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/Grid;");
			try {
				// GetArray takes ownership of the array returned by values() and copies its
				// elements into a managed Grid[] in declaration order.
				return (Grid[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Grid));
			} finally {
			}
		}

	}
}
