using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview {

	/// <summary>
	/// Error reported to CameraListener.OnCameraError when the camera cannot be opened or used.
	/// It is a Java RuntimeException, so the managed wrapper is also a System.Exception whose
	/// Message is the Java message.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraException']"
	[global::Android.Runtime.Register ("com/telvavo/cameraview/CameraException", DoNotGenerateAcw=true)]
	public class CameraException : global::Java.Lang.RuntimeException {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/CameraException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CameraException); }
		}

		protected CameraException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
