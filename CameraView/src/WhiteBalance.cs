/*
 * Exposes the Java enum WhiteBalance to C# through JNI, and it can be passed wherever an IControl
 * is expected. Each constant property resolves its static field ID on first read, caches it, then
 * fetches the current Java object and wraps it as a managed WhiteBalance. Every lookup goes
 * through class_ref, which resolves the Java class once and reuses the handle. ValueOf and Values
 * call the Java static methods of the same names by the same cache-then-call pattern.
 */
using System;
using Android.Runtime;

using Com.Telvavo.Cameraview;

namespace Com.Telvavo.Cameraview
{
	/// <summary>
	/// DoNotGenerateAcw binds to the existing Java class instead of generating a Java callable
	/// wrapper for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/WhiteBalance", DoNotGenerateAcw=true)]
	public sealed class WhiteBalance : global::Java.Lang.Enum, global::Com.Telvavo.Cameraview.IControl {
		/// <summary>
		/// Cached JNI field ID for AUTO; zero means it has not been resolved yet.
		/// </summary>
		static IntPtr AUTO_jfieldId;

		[Register ("AUTO")]
		public static global::Com.Telvavo.Cameraview.WhiteBalance Auto {
			get {
				// The ID is looked up only on the first read; later reads skip GetStaticFieldID
				// and just fetch the field value.
				if (AUTO_jfieldId == IntPtr.Zero)
					AUTO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUTO", "Lcom/telvavo/cameraview/WhiteBalance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUTO_jfieldId);
				// TransferLocalRef gives the local reference to the returned wrapper, so it is
				// released there and not left in the JNI local table.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CLOUDY_jfieldId;

		[Register ("CLOUDY")]
		public static global::Com.Telvavo.Cameraview.WhiteBalance Cloudy {
			get {
				if (CLOUDY_jfieldId == IntPtr.Zero)
					CLOUDY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CLOUDY", "Lcom/telvavo/cameraview/WhiteBalance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CLOUDY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DAYLIGHT_jfieldId;

		[Register ("DAYLIGHT")]
		public static global::Com.Telvavo.Cameraview.WhiteBalance Daylight {
			get {
				if (DAYLIGHT_jfieldId == IntPtr.Zero)
					DAYLIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DAYLIGHT", "Lcom/telvavo/cameraview/WhiteBalance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DAYLIGHT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr FLUORESCENT_jfieldId;

		[Register ("FLUORESCENT")]
		public static global::Com.Telvavo.Cameraview.WhiteBalance Fluorescent {
			get {
				if (FLUORESCENT_jfieldId == IntPtr.Zero)
					FLUORESCENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLUORESCENT", "Lcom/telvavo/cameraview/WhiteBalance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLUORESCENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr INCANDESCENT_jfieldId;

		[Register ("INCANDESCENT")]
		public static global::Com.Telvavo.Cameraview.WhiteBalance Incandescent {
			get {
				if (INCANDESCENT_jfieldId == IntPtr.Zero)
					INCANDESCENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INCANDESCENT", "Lcom/telvavo/cameraview/WhiteBalance;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INCANDESCENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Filled in by FindClass on first use of class_ref and reused afterwards.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/WhiteBalance", ref java_class_handle);
			}
		}

		/// <summary>
		/// Report this binding's Java class and managed type to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WhiteBalance); }
		}

		/// <summary>
		/// Used by GetObject to wrap an existing Java reference; transfer states who owns that
		/// reference.
		/// </summary>
		internal WhiteBalance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='WhiteBalance']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/WhiteBalance;", "")]
		public static unsafe global::Com.Telvavo.Cameraview.WhiteBalance ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/WhiteBalance;");
			// NewString creates a Java string as a local reference; the finally block deletes it
			// whether or not the call throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// valueOf takes a single argument, so one stack slot suffices.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// A name that matches no constant makes Java's valueOf throw instead of returning
				// a value.
				global::Com.Telvavo.Cameraview.WhiteBalance __ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='WhiteBalance']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/telvavo/cameraview/WhiteBalance;", "")]
		public static unsafe global::Com.Telvavo.Cameraview.WhiteBalance[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/WhiteBalance;");
			try {
									// GetArray builds a managed array of WhiteBalance wrappers
									// from the returned Java array and takes ownership of that
									// array reference.
									return (global::Com.Telvavo.Cameraview.WhiteBalance[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telvavo.Cameraview.WhiteBalance));
			} finally {
			}
		}

	}
}
