/*
 * Mirrors the Java enum com/telvavo/cameraview/VideoQuality, which also implements IControl. It
 * has seven static properties, one per Java constant. Each reads its constant through a field ID
 * that is looked up on first access and stored in its own static field. ValueOf and Values forward
 * to the enum's static methods through the shared class_ref. No value is cached on the managed
 * side, so every read makes a JNI call and returns a wrapper around a fresh local reference.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Telvavo.Cameraview {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']"
	[global::Android.Runtime.RegisterAttribute("com/telvavo/cameraview/VideoQuality", DoNotGenerateAcw=true)]
	public sealed class VideoQuality : global::Java.Lang.Enum, global::Com.Telvavo.Cameraview.IControl {
		/// <summary>
		/// Cached field ID for HIGHEST; each constant property keeps its own ID, which stays zero
		/// until the property is first read.
		/// </summary>
		static IntPtr HIGHEST_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='HIGHEST']"
		[Register ("HIGHEST")]
		public static global::Com.Telvavo.Cameraview.VideoQuality Highest {
			get {
				if (HIGHEST_jfieldId == System.IntPtr.Zero)
					HIGHEST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIGHEST", "Lcom/telvavo/cameraview/VideoQuality;");
				// GetStaticObjectField returns a new local reference on every read; passing
				// TransferLocalRef hands it to the wrapper so that it is released with the
				// wrapper.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HIGHEST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LOWEST_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='LOWEST']"
		[Register ("LOWEST")]
		public static global::Com.Telvavo.Cameraview.VideoQuality Lowest {
			get {
				if (LOWEST_jfieldId == System.IntPtr.Zero)
					LOWEST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOWEST", "Lcom/telvavo/cameraview/VideoQuality;");
				// Same read-and-wrap step as Highest, against the LOWEST field.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOWEST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MAX_1080P_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='MAX_1080P']"
		[Register ("MAX_1080P")]
		public static global::Com.Telvavo.Cameraview.VideoQuality Max1080p {
			get {
				// The MAX_ constants use the same lazy lookup; the signature string must match the
				// enum's type descriptor, or GetStaticFieldID finds no field.
				if (MAX_1080P_jfieldId == System.IntPtr.Zero)
					MAX_1080P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_1080P", "Lcom/telvavo/cameraview/VideoQuality;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_1080P_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MAX_2160P_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='MAX_2160P']"
		[Register ("MAX_2160P")]
		public static global::Com.Telvavo.Cameraview.VideoQuality Max2160p {
			get {
				if (MAX_2160P_jfieldId == System.IntPtr.Zero)
					MAX_2160P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_2160P", "Lcom/telvavo/cameraview/VideoQuality;");
				// Each access reads the Java field afresh, so the cached ID is the only state kept
				// between calls.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_2160P_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MAX_480P_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='MAX_480P']"
		[Register ("MAX_480P")]
		public static global::Com.Telvavo.Cameraview.VideoQuality Max480p {
			get {
				if (MAX_480P_jfieldId == System.IntPtr.Zero)
					MAX_480P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_480P", "Lcom/telvavo/cameraview/VideoQuality;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_480P_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MAX_720P_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='MAX_720P']"
		[Register ("MAX_720P")]
		public static global::Com.Telvavo.Cameraview.VideoQuality Max720p {
			get {
				if (MAX_720P_jfieldId == System.IntPtr.Zero)
					MAX_720P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_720P", "Lcom/telvavo/cameraview/VideoQuality;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_720P_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MAX_QVGA_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/field[@name='MAX_QVGA']"
		[Register ("MAX_QVGA")]
		public static global::Com.Telvavo.Cameraview.VideoQuality MaxQvga {
			get {
				if (MAX_QVGA_jfieldId == System.IntPtr.Zero)
					MAX_QVGA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_QVGA", "Lcom/telvavo/cameraview/VideoQuality;");
				// MaxQvga ends the constant properties; it follows the same pattern as Max480p and
				// Max720p above it.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_QVGA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the class handle that FindClass fills on first use; all field and method lookups
		/// in this type go through class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/VideoQuality", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class and the managed type this wrapper stands for to the
		/// Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoQuality); }
		}

		/// <summary>
		/// Internal constructor: instances come only from wrapping existing Java enum constants.
		/// </summary>
		internal VideoQuality (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/VideoQuality;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.VideoQuality ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/VideoQuality;");
			// name becomes a Java string local reference, deleted in finally whether valueOf
			// returns a constant or throws for an unknown name.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Com.Telvavo.Cameraview.VideoQuality __ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoQuality']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/telvavo/cameraview/VideoQuality;", "")]
		public static global::Com.Telvavo.Cameraview.VideoQuality[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/VideoQuality;");
			try {
				// GetArray converts the returned Java array into a managed VideoQuality array,
				// with each element wrapped, and takes ownership of the array's local reference.
				return (global::Com.Telvavo.Cameraview.VideoQuality[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telvavo.Cameraview.VideoQuality));
			} finally {
			}
		}
	}
}
