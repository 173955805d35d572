/*
 * Mirrors the Java enum com/telvavo/cameraview/VideoCodec, which also implements IControl. Each
 * static property reads the matching Java enum constant through a field ID that is cached on first
 * access. ValueOf and Values call the enum's own static methods. Every read crosses JNI and wraps
 * the returned reference, and the wrapper takes ownership of the local reference.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Telvavo.Cameraview {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoCodec']"
	[global::Android.Runtime.RegisterAttribute("com/telvavo/cameraview/VideoCodec", DoNotGenerateAcw=true)]
	public sealed class VideoCodec : global::Java.Lang.Enum, global::Com.Telvavo.Cameraview.IControl {
		/// <summary>
		/// Cached static field ID for DEVICE_DEFAULT; zero means it has not been looked up yet.
		/// </summary>
		static IntPtr DEVICE_DEFAULT_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoCodec']/field[@name='DEVICE_DEFAULT']"
		[Register ("DEVICE_DEFAULT")]
		public static global::Com.Telvavo.Cameraview.VideoCodec DeviceDefault {
			get {
				if (DEVICE_DEFAULT_jfieldId == System.IntPtr.Zero)
					DEVICE_DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_DEFAULT", "Lcom/telvavo/cameraview/VideoCodec;");
				// The field itself is read on every access, so the cache saves only the ID lookup.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEVICE_DEFAULT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr H_263_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoCodec']/field[@name='H_263']"
		[Register ("H_263")]
		public static global::Com.Telvavo.Cameraview.VideoCodec H263 {
			get {
				if (H_263_jfieldId == System.IntPtr.Zero)
					H_263_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "H_263", "Lcom/telvavo/cameraview/VideoCodec;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, H_263_jfieldId);
				// As with DeviceDefault, the wrapper takes over the local reference, so repeated
				// reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr H_264_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoCodec']/field[@name='H_264']"
		[Register ("H_264")]
		public static global::Com.Telvavo.Cameraview.VideoCodec H264 {
			get {
				if (H_264_jfieldId == System.IntPtr.Zero)
					H_264_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "H_264", "Lcom/telvavo/cameraview/VideoCodec;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, H_264_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Declared after the properties that use it; the order does not matter, because class_ref
		/// resolves through FindClass on each call.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/VideoCodec", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoCodec); }
		}

		/// <summary>
		/// Internal constructor: instances come only from wrapping existing Java enum constants.
		/// </summary>
		internal VideoCodec (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoCodec']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/VideoCodec;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.VideoCodec ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/telvavo/cameraview/VideoCodec;");
			// name becomes a Java string local reference, freed in finally even when valueOf
			// throws, as Java enums do for a name with no matching constant.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				global::Com.Telvavo.Cameraview.VideoCodec __ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_name)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='VideoCodec']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcom/telvavo/cameraview/VideoCodec;", "")]
		public static global::Com.Telvavo.Cameraview.VideoCodec[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/telvavo/cameraview/VideoCodec;");
			try {
				// GetArray builds a managed VideoCodec array from the returned Java array and
				// takes ownership of that array's local reference.
				return (global::Com.Telvavo.Cameraview.VideoCodec[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Telvavo.Cameraview.VideoCodec));
			} finally {
			}
		}
	}
}
