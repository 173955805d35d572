using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview {

	/// <summary>
	/// The surface that shows the camera stream inside a CameraView. Abstract and generic in Java;
	/// the type parameters are erased here, and objects coming from Java are wrapped by
	/// CameraPreviewInvoker.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraPreview']"
	[global::Android.Runtime.Register ("com/telvavo/cameraview/CameraPreview", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends android.view.View", "Output"})]
	public abstract class CameraPreview : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/CameraPreview", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CameraPreview); }
		}

		protected CameraPreview (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>
	/// Concrete wrapper for CameraPreview objects created on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/CameraPreview", DoNotGenerateAcw=true)]
	internal class CameraPreviewInvoker : CameraPreview {

		public CameraPreviewInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (CameraPreviewInvoker); }
		}
	}
}
