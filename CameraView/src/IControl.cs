/*
 * Declares IControl, a marker interface with no members for the Java type
 * com.telvavo.cameraview.Control. Grid, Hdr and SessionType implement it. IControlInvoker wraps
 * any Java object of that type, but only after checking that the object really is one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Control", DoNotGenerateAcw=true)]
	public interface IControl : IJavaObject {
	}

	[global::Android.Runtime.Register ("com/telvavo/cameraview/Control", DoNotGenerateAcw=true)]
	internal class IControlInvoker : global::Java.Lang.Object, IControl {

		IntPtr class_ref;

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/telvavo/cameraview/Control");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IControlInvoker); }
		}

		public static IControl GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IControl> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs before the base constructor stores the handle. A wrong object
			// therefore fails with an InvalidCastException naming its Java class, instead of
			// producing a mistyped wrapper.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.telvavo.cameraview.Control"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is a global reference owned by this invoker. Zeroing it after deletion
			// stops a second Dispose from freeing it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps the object's runtime class as a global reference and releases the temporary
			// local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
