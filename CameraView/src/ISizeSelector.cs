/*
 * Binds the Java interface com.telvavo.cameraview.SizeSelector, whose select method takes a
 * java.util.List of Size and returns another list. n_Select serves Java calls into a C#
 * implementation. It turns the incoming list into a JavaList and turns the result back into a JNI
 * handle. ISizeSelectorInvoker.Select does the reverse when C# calls a Java implementation. Before
 * wrapping a Java object, the invoker checks its type and resolves select on the object's runtime
 * class.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;

namespace Com.Telvavo.Cameraview {

	[global::Android.Runtime.Register ("com/telvavo/cameraview/SizeSelector", "", "Com.Telvavo.Cameraview.ISizeSelectorInvoker")]
	public interface ISizeSelector : IJavaObject {

		[Register ("select", "(Ljava/util/List;)Ljava/util/List;", "GetSelect_Ljava_util_List_Handler:Com.Telvavo.Cameraview.ISizeSelectorInvoker, CameraView")]
		global::System.Collections.Generic.IList<global::Com.Telvavo.Cameraview.Size> Select (global::System.Collections.Generic.IList<global::Com.Telvavo.Cameraview.Size>  p0);
	}

	[global::Android.Runtime.Register ("com/telvavo/cameraview/SizeSelector", DoNotGenerateAcw=true)]
	internal class ISizeSelectorInvoker : global::Java.Lang.Object, ISizeSelector {

		IntPtr class_ref;

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/telvavo/cameraview/SizeSelector");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISizeSelectorInvoker); }
		}

		public static ISizeSelector GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISizeSelector> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException naming the actual Java class when the handle is not a
			// SizeSelector.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.telvavo.cameraview.SizeSelector"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releasing the global class reference and zeroing the field makes a repeated Dispose
			// harmless.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISizeSelectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the object's class to a global reference for later method lookups and
			// deletes the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_select_Ljava_util_List_;
		static Delegate GetSelect_Ljava_util_List_Handler ()
		{
			// Created once on first request and reused for every later registration of select.
			if (cb_select_Ljava_util_List_ == null)
				cb_select_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Select_Ljava_util_List_);
			return cb_select_Ljava_util_List_;
		}

		static IntPtr n_Select_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISizeSelector __this = global::Java.Lang.Object.GetObject<ISizeSelector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming list handle still belongs to the Java caller, so it is wrapped with
			// DoNotTransfer.
			global::System.Collections.Generic.IList<global::Com.Telvavo.Cameraview.Size> p0 = global::Android.Runtime.JavaList<global::Com.Telvavo.Cameraview.Size>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed result into a local reference, and that reference
			// becomes the value returned to Java.
			IntPtr __ret = JavaList<global::Com.Telvavo.Cameraview.Size>.ToLocalJniHandle (__this.Select (p0));
			return __ret;
		}

		IntPtr id_select_Ljava_util_List_;
		public unsafe global::System.Collections.Generic.IList<global::Com.Telvavo.Cameraview.Size> Select (global::System.Collections.Generic.IList<global::Com.Telvavo.Cameraview.Size>  p0)
		{
			if (id_select_Ljava_util_List_ == IntPtr.Zero)
				id_select_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "select", "(Ljava/util/List;)Ljava/util/List;");
			// The argument becomes a local reference that must stay valid for the duration of the
			// call. It is deleted only after CallObjectMethod returns, while the returned list is
			// wrapped with TransferLocalRef so the wrapper owns that reference.
			IntPtr native_p0 = JavaList<global::Com.Telvavo.Cameraview.Size>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::System.Collections.Generic.IList<global::Com.Telvavo.Cameraview.Size> __ret = JavaList<global::Com.Telvavo.Cameraview.Size>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_select_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
