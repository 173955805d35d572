/*
 * Binds the Java callback interface com.telvavo.cameraview.FrameProcessor in both directions. When
 * Java calls process on an object implemented in C#, the runtime uses the handler named in the
 * Register attribute to reach n_Process. That method wraps the arguments and calls the managed
 * Process. When C# holds a Java implementation, IFrameProcessorInvoker.Process looks up the Java
 * method on the object's own class and calls it through JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Telvavo.Cameraview {
	[global::Android.Runtime.Register ("com/telvavo/cameraview/FrameProcessor", "", "Com.Telvavo.Cameraview.IFrameProcessorInvoker")]
	public interface IFrameProcessor : IJavaObject {

		[Register ("process", "(Lcom/telvavo/cameraview/Frame;)V", "GetProcess_Lcom_telvavo_cameraview_Frame_Handler:Com.Telvavo.Cameraview.IFrameProcessorInvoker, CameraView")]
		void Process (Frame p0);
	}

	[global::Android.Runtime.Register ("com/telvavo/cameraview/FrameProcessor", DoNotGenerateAcw=true)]
	internal class IFrameProcessorInvoker : global::Java.Lang.Object, IFrameProcessor {

		IntPtr class_ref;

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/telvavo/cameraview/FrameProcessor");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IFrameProcessorInvoker); }
		}

		public static IFrameProcessor GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFrameProcessor> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle that is not a FrameProcessor before the base constructor keeps it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.telvavo.cameraview.FrameProcessor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference exactly once, then lets the base release the object
			// handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IFrameProcessorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// class_ref holds this object's runtime class, which may be a subclass, so method IDs
			// are resolved against the real implementation.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_process_Lcom_telvavo_cameraview_Frame_;
		static Delegate GetProcess_Lcom_telvavo_cameraview_Frame_Handler ()
		{
			// The delegate is created once and kept in a static, so every registration receives
			// the same instance.
			if (cb_process_Lcom_telvavo_cameraview_Frame_ == null)
				cb_process_Lcom_telvavo_cameraview_Frame_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Process_Lcom_telvavo_cameraview_Frame_);
			return cb_process_Lcom_telvavo_cameraview_Frame_;
		}

		static void n_Process_Lcom_telvavo_cameraview_Frame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both references belong to the Java caller, so DoNotTransfer stops the wrappers from
			// deleting them.
			IFrameProcessor __this = global::Java.Lang.Object.GetObject<IFrameProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Frame p0 = global::Java.Lang.Object.GetObject<Frame> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Process (p0);
		}

		IntPtr id_process_Lcom_telvavo_cameraview_Frame_;
		public unsafe void Process (Frame p0)
		{
			// The method ID is cached per instance, not statically, because it is looked up on
			// this object's own class_ref.
			if (id_process_Lcom_telvavo_cameraview_Frame_ == IntPtr.Zero)
				id_process_Lcom_telvavo_cameraview_Frame_ = JNIEnv.GetMethodID (class_ref, "process", "(Lcom/telvavo/cameraview/Frame;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_process_Lcom_telvavo_cameraview_Frame_, __args);
		}

	}
}
