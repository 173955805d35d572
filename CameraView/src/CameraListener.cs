/*
 * Lets .NET code work with a Java camera-event callback class in both directions: C# subclasses
 * receive events raised in Java, and C# callers can invoke the Java implementations. Each event
 * has a public virtual method that looks up a JNI method ID once, packs its arguments into a
 * JValue buffer and calls into Java. Each event also has a static n_ handler that Java calls to
 * reach the C# override; the handler is returned through a lazily created delegate named in the
 * Register attribute. Handlers find the managed peer with GetObject and borrow handles without
 * taking ownership, and array-typed events copy elements back after the call so that edits on the
 * callee side reach the caller. CameraListenerInvoker supplies a concrete type with its own
 * ThresholdType for wrapping existing Java instances of the abstract class.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Telvavo.Cameraview
{
	/// <summary>
	/// Binds this type to an existing Java class; DoNotGenerateAcw keeps a separate Java wrapper
	/// class from being produced for the abstract type itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/CameraListener", DoNotGenerateAcw=true)]
	public abstract class CameraListener : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it; passing it by ref lets
		/// later reads of class_ref reuse the cached value.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/CameraListener", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType drive each event method's choice between a virtual and
		/// a nonvirtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CameraListener); }
		}

		/// <summary>
		/// Wraps an already existing Java object; transfer states whether this wrapper takes over
		/// the reference it is given.
		/// </summary>
		protected CameraListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI ID of the no-argument Java constructor after the first lookup.
		/// </summary>
		static IntPtr id_ctor;
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CameraListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and is only getting its
			// managed peer, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a subclass, the Java instance is built from the subclass's own registered
				// Java type, so its Java overrides forward events back into C#.
				if (GetType () != typeof (CameraListener)) {
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// Allocation and the constructor call are split so that SetHandle binds this
					// managed object to the Java instance before the Java constructor body runs.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The ID is resolved on first use and reused for every later construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Keeps the wrapped delegate alive and lets it be created only once.
		/// </summary>
		static Delegate cb_onCameraClosed;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on OnCameraClosed, so the runtime
		/// calls it to obtain the native entry point when a C# subclass overrides that method.
		/// </summary>
		static Delegate GetOnCameraClosedHandler ()
		{
			if (cb_onCameraClosed == null)
				cb_onCameraClosed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCameraClosed);
			return cb_onCameraClosed;
		}

		/// <summary>
		/// Entry point from Java: it resolves the managed peer of native__this with DoNotTransfer,
		/// leaving the reference with the caller, and then dispatches virtually to the C# override.
		/// </summary>
		static void n_OnCameraClosed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraClosed ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the method ID from class_ref on first use; the nonvirtual path below looks up its
		/// own ID on every call.
		/// </summary>
		static IntPtr id_onCameraClosed;
		/// <summary>
		/// When the runtime type equals ThresholdType, a normal virtual call lets Java pick the
		/// implementation. A C# subclass instead gets a nonvirtual call to the ThresholdClass body,
		/// because a virtual call would dispatch to the subclass's Java override, which forwards
		/// straight back to this override and would loop when it calls base.
		/// </summary>
		[global::Android.Runtime.Register ("onCameraClosed", "()V", "GetOnCameraClosedHandler")]
		public virtual unsafe void OnCameraClosed ()
		{
			if (id_onCameraClosed == IntPtr.Zero)
				id_onCameraClosed = JNIEnv.GetMethodID (class_ref, "onCameraClosed", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onCameraClosed);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCameraClosed", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the error callback so it is built only once.
		/// </summary>
		static Delegate cb_onCameraError_Lcom_telvavo_cameraview_CameraException_;
#pragma warning disable 0169
		static Delegate GetOnCameraError_Lcom_telvavo_cameraview_CameraException_Handler ()
		{
			if (cb_onCameraError_Lcom_telvavo_cameraview_CameraException_ == null)
				cb_onCameraError_Lcom_telvavo_cameraview_CameraException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraError_Lcom_telvavo_cameraview_CameraException_);
			return cb_onCameraError_Lcom_telvavo_cameraview_CameraException_;
		}

		/// <summary>
		/// The exception argument is turned into its managed wrapper without taking ownership
		/// before the override is invoked.
		/// </summary>
		static void n_OnCameraError_Lcom_telvavo_cameraview_CameraException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telvavo.Cameraview.CameraException exception = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraException> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraError (exception);
		}
#pragma warning restore 0169

		/// <summary>
		/// The JNI signature passes a single CameraException object and returns void.
		/// </summary>
		static IntPtr id_onCameraError_Lcom_telvavo_cameraview_CameraException_;
		[global::Android.Runtime.Register ("onCameraError", "(Lcom/telvavo/cameraview/CameraException;)V", "GetOnCameraError_Lcom_telvavo_cameraview_CameraException_Handler")]
		public virtual unsafe void OnCameraError (global::Com.Telvavo.Cameraview.CameraException exception)
		{
			if (id_onCameraError_Lcom_telvavo_cameraview_CameraException_ == IntPtr.Zero)
				id_onCameraError_Lcom_telvavo_cameraview_CameraException_ = JNIEnv.GetMethodID (class_ref, "onCameraError", "(Lcom/telvavo/cameraview/CameraException;)V");
			try {
				// One JValue slot holds the exception handle; the stack buffer lives only until
				// this method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (exception);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onCameraError_Lcom_telvavo_cameraview_CameraException_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCameraError", "(Lcom/telvavo/cameraview/CameraException;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the camera-opened callback.
		/// </summary>
		static Delegate cb_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_;
#pragma warning disable 0169
		static Delegate GetOnCameraOpened_Lcom_telvavo_cameraview_CameraOptions_Handler ()
		{
			if (cb_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_ == null)
				cb_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraOpened_Lcom_telvavo_cameraview_CameraOptions_);
			return cb_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_;
		}

		/// <summary>
		/// Resolves both the listener and the options object from borrowed handles, then calls the
		/// override.
		/// </summary>
		static void n_OnCameraOpened_Lcom_telvavo_cameraview_CameraOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_options)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telvavo.Cameraview.CameraOptions options = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraOptions> (native_options, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraOpened (options);
		}
#pragma warning restore 0169

		static IntPtr id_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_;
		/// <summary>
		/// Uses the same virtual versus nonvirtual split as OnCameraClosed, with the options handle
		/// as the only argument.
		/// </summary>
		[global::Android.Runtime.Register ("onCameraOpened", "(Lcom/telvavo/cameraview/CameraOptions;)V", "GetOnCameraOpened_Lcom_telvavo_cameraview_CameraOptions_Handler")]
		public virtual unsafe void OnCameraOpened (global::Com.Telvavo.Cameraview.CameraOptions options)
		{
			if (id_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_ == IntPtr.Zero)
				id_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_ = JNIEnv.GetMethodID (class_ref, "onCameraOpened", "(Lcom/telvavo/cameraview/CameraOptions;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (options);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onCameraOpened_Lcom_telvavo_cameraview_CameraOptions_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCameraOpened", "(Lcom/telvavo/cameraview/CameraOptions;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the exposure-correction callback, whose signature has a float, a
		/// float array and a PointF array.
		/// </summary>
		static Delegate cb_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_;
#pragma warning disable 0169
		static Delegate GetOnExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_Handler ()
		{
			if (cb_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_ == null)
				cb_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, IntPtr, IntPtr>) n_OnExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_);
			return cb_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_;
		}

		/// <summary>
		/// The Java arrays are copied into new managed arrays before the override runs. Afterwards
		/// CopyArray writes the managed elements back, so if the override sets bounds[0] to -2,
		/// element 0 of the Java array reads -2 once this handler returns. The null checks skip the
		/// copy-back wherever no managed array was produced.
		/// </summary>
		static void n_OnExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, float newValue, IntPtr native_bounds, IntPtr native_fingers)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			float[] bounds = (float[]) JNIEnv.GetArray (native_bounds, JniHandleOwnership.DoNotTransfer, typeof (float));
			global::Android.Graphics.PointF[] fingers = (global::Android.Graphics.PointF[]) JNIEnv.GetArray (native_fingers, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.PointF));
			__this.OnExposureCorrectionChanged (newValue, bounds, fingers);
			if (bounds != null)
				JNIEnv.CopyArray (bounds, native_bounds);
			if (fingers != null)
				JNIEnv.CopyArray (fingers, native_fingers);
		}
#pragma warning restore 0169

		static IntPtr id_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_;
		/// <summary>
		/// The managed arrays are copied into new Java arrays first, and the results are copied
		/// back in the finally block, so changes made by the Java implementation show up in the
		/// caller's arrays.
		/// </summary>
		[global::Android.Runtime.Register ("onExposureCorrectionChanged", "(F[F[Landroid/graphics/PointF;)V", "GetOnExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_Handler")]
		public virtual unsafe void OnExposureCorrectionChanged (float newValue, float[] bounds, global::Android.Graphics.PointF[] fingers)
		{
			if (id_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_ == IntPtr.Zero)
				id_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "onExposureCorrectionChanged", "(F[F[Landroid/graphics/PointF;)V");
			IntPtr native_bounds = JNIEnv.NewArray (bounds);
			IntPtr native_fingers = JNIEnv.NewArray (fingers);
			try {
				// The three slots follow the order in the signature: the float value, the bounds
				// array and then the fingers array.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (newValue);
				__args [1] = new JValue (native_bounds);
				__args [2] = new JValue (native_fingers);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onExposureCorrectionChanged_FarrayFarrayLandroid_graphics_PointF_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onExposureCorrectionChanged", "(F[F[Landroid/graphics/PointF;)V"), __args);
			} finally {
				// Copy-back and the release of the local references run in finally, so they also
				// happen when the Java call throws; each local reference is only released when its
				// managed array was non-null.
				if (bounds != null) {
					JNIEnv.CopyArray (native_bounds, bounds);
					JNIEnv.DeleteLocalRef (native_bounds);
				}
				if (fingers != null) {
					JNIEnv.CopyArray (native_fingers, fingers);
					JNIEnv.DeleteLocalRef (native_fingers);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for the focus-end callback, which takes a boolean and a point.
		/// </summary>
		static Delegate cb_onFocusEnd_ZLandroid_graphics_PointF_;
#pragma warning disable 0169
		static Delegate GetOnFocusEnd_ZLandroid_graphics_PointF_Handler ()
		{
			if (cb_onFocusEnd_ZLandroid_graphics_PointF_ == null)
				cb_onFocusEnd_ZLandroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_OnFocusEnd_ZLandroid_graphics_PointF_);
			return cb_onFocusEnd_ZLandroid_graphics_PointF_;
		}

		/// <summary>
		/// The boolean arrives as a plain value; only the point handle needs conversion into a
		/// managed wrapper.
		/// </summary>
		static void n_OnFocusEnd_ZLandroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, bool successful, IntPtr native_point)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_point, JniHandleOwnership.DoNotTransfer);
			__this.OnFocusEnd (successful, point);
		}
#pragma warning restore 0169

		static IntPtr id_onFocusEnd_ZLandroid_graphics_PointF_;
		[global::Android.Runtime.Register ("onFocusEnd", "(ZLandroid/graphics/PointF;)V", "GetOnFocusEnd_ZLandroid_graphics_PointF_Handler")]
		public virtual unsafe void OnFocusEnd (bool successful, global::Android.Graphics.PointF point)
		{
			if (id_onFocusEnd_ZLandroid_graphics_PointF_ == IntPtr.Zero)
				id_onFocusEnd_ZLandroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "onFocusEnd", "(ZLandroid/graphics/PointF;)V");
			try {
				// Slot 0 carries the Z (boolean) argument and slot 1 the PointF handle, matching
				// the signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (successful);
				__args [1] = new JValue (point);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onFocusEnd_ZLandroid_graphics_PointF_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onFocusEnd", "(ZLandroid/graphics/PointF;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the focus-start callback.
		/// </summary>
		static Delegate cb_onFocusStart_Landroid_graphics_PointF_;
#pragma warning disable 0169
		static Delegate GetOnFocusStart_Landroid_graphics_PointF_Handler ()
		{
			if (cb_onFocusStart_Landroid_graphics_PointF_ == null)
				cb_onFocusStart_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnFocusStart_Landroid_graphics_PointF_);
			return cb_onFocusStart_Landroid_graphics_PointF_;
		}

		/// <summary>
		/// Converts the borrowed point handle, then forwards it to the override.
		/// </summary>
		static void n_OnFocusStart_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_point)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.PointF point = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_point, JniHandleOwnership.DoNotTransfer);
			__this.OnFocusStart (point);
		}
#pragma warning restore 0169

		static IntPtr id_onFocusStart_Landroid_graphics_PointF_;
		/// <summary>
		/// Passes the point as the only argument, using the same dispatch rule as the other event
		/// methods.
		/// </summary>
		[global::Android.Runtime.Register ("onFocusStart", "(Landroid/graphics/PointF;)V", "GetOnFocusStart_Landroid_graphics_PointF_Handler")]
		public virtual unsafe void OnFocusStart (global::Android.Graphics.PointF point)
		{
			if (id_onFocusStart_Landroid_graphics_PointF_ == IntPtr.Zero)
				id_onFocusStart_Landroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "onFocusStart", "(Landroid/graphics/PointF;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (point);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onFocusStart_Landroid_graphics_PointF_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onFocusStart", "(Landroid/graphics/PointF;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the orientation callback, whose only argument is an int.
		/// </summary>
		static Delegate cb_onOrientationChanged_I;
#pragma warning disable 0169
		static Delegate GetOnOrientationChanged_IHandler ()
		{
			if (cb_onOrientationChanged_I == null)
				cb_onOrientationChanged_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnOrientationChanged_I);
			return cb_onOrientationChanged_I;
		}

		/// <summary>
		/// The int argument needs no conversion and is handed straight to the override.
		/// </summary>
		static void n_OnOrientationChanged_I (IntPtr jnienv, IntPtr native__this, int orientation)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnOrientationChanged (orientation);
		}
#pragma warning restore 0169

		static IntPtr id_onOrientationChanged_I;
		[global::Android.Runtime.Register ("onOrientationChanged", "(I)V", "GetOnOrientationChanged_IHandler")]
		public virtual unsafe void OnOrientationChanged (int orientation)
		{
			if (id_onOrientationChanged_I == IntPtr.Zero)
				id_onOrientationChanged_I = JNIEnv.GetMethodID (class_ref, "onOrientationChanged", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (orientation);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onOrientationChanged_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onOrientationChanged", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the picture callback, whose argument is a Java byte array.
		/// </summary>
		static Delegate cb_onPictureTaken_arrayB;
#pragma warning disable 0169
		static Delegate GetOnPictureTaken_arrayBHandler ()
		{
			if (cb_onPictureTaken_arrayB == null)
				cb_onPictureTaken_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPictureTaken_arrayB);
			return cb_onPictureTaken_arrayB;
		}

		/// <summary>
		/// The whole Java byte array is copied into a managed array for the override and written
		/// back afterwards. For a 500,000-byte image, that means 500,000 bytes are copied in each
		/// direction on every call.
		/// </summary>
		static void n_OnPictureTaken_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_jpeg)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] jpeg = (byte[]) JNIEnv.GetArray (native_jpeg, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnPictureTaken (jpeg);
			if (jpeg != null)
				JNIEnv.CopyArray (jpeg, native_jpeg);
		}
#pragma warning restore 0169

		static IntPtr id_onPictureTaken_arrayB;
		/// <summary>
		/// Copies the managed bytes into a new Java array, makes the call, and in finally copies
		/// any Java-side edits back before the local reference is released.
		/// </summary>
		[global::Android.Runtime.Register ("onPictureTaken", "([B)V", "GetOnPictureTaken_arrayBHandler")]
		public virtual unsafe void OnPictureTaken (byte[] jpeg)
		{
			if (id_onPictureTaken_arrayB == IntPtr.Zero)
				id_onPictureTaken_arrayB = JNIEnv.GetMethodID (class_ref, "onPictureTaken", "([B)V");
			IntPtr native_jpeg = JNIEnv.NewArray (jpeg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_jpeg);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onPictureTaken_arrayB, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPictureTaken", "([B)V"), __args);
			} finally {
				if (jpeg != null) {
					JNIEnv.CopyArray (native_jpeg, jpeg);
					JNIEnv.DeleteLocalRef (native_jpeg);
				}
			}
		}

		/// <summary>
		/// Caches the delegate for the video callback, which receives a Java File.
		/// </summary>
		static Delegate cb_onVideoTaken_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetOnVideoTaken_Ljava_io_File_Handler ()
		{
			if (cb_onVideoTaken_Ljava_io_File_ == null)
				cb_onVideoTaken_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVideoTaken_Ljava_io_File_);
			return cb_onVideoTaken_Ljava_io_File_;
		}

		/// <summary>
		/// The File handle is wrapped without taking ownership, so the Java caller keeps its
		/// reference.
		/// </summary>
		static void n_OnVideoTaken_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_video)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File video = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_video, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoTaken (video);
		}
#pragma warning restore 0169

		static IntPtr id_onVideoTaken_Ljava_io_File_;
		/// <summary>
		/// Passes the File object handle as the single argument.
		/// </summary>
		[global::Android.Runtime.Register ("onVideoTaken", "(Ljava/io/File;)V", "GetOnVideoTaken_Ljava_io_File_Handler")]
		public virtual unsafe void OnVideoTaken (global::Java.IO.File video)
		{
			if (id_onVideoTaken_Ljava_io_File_ == IntPtr.Zero)
				id_onVideoTaken_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "onVideoTaken", "(Ljava/io/File;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (video);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onVideoTaken_Ljava_io_File_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onVideoTaken", "(Ljava/io/File;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate for the zoom callback, which has the same argument shape as the
		/// exposure-correction callback.
		/// </summary>
		static Delegate cb_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_;
#pragma warning disable 0169
		static Delegate GetOnZoomChanged_FarrayFarrayLandroid_graphics_PointF_Handler ()
		{
			if (cb_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_ == null)
				cb_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, IntPtr, IntPtr>) n_OnZoomChanged_FarrayFarrayLandroid_graphics_PointF_);
			return cb_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_;
		}

		/// <summary>
		/// Like the exposure handler, it copies both arrays into managed form and writes any
		/// changes made by the override back into the Java arrays.
		/// </summary>
		static void n_OnZoomChanged_FarrayFarrayLandroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, float newValue, IntPtr native_bounds, IntPtr native_fingers)
		{
			global::Com.Telvavo.Cameraview.CameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			float[] bounds = (float[]) JNIEnv.GetArray (native_bounds, JniHandleOwnership.DoNotTransfer, typeof (float));
			global::Android.Graphics.PointF[] fingers = (global::Android.Graphics.PointF[]) JNIEnv.GetArray (native_fingers, JniHandleOwnership.DoNotTransfer, typeof (global::Android.Graphics.PointF));
			__this.OnZoomChanged (newValue, bounds, fingers);
			if (bounds != null)
				JNIEnv.CopyArray (bounds, native_bounds);
			if (fingers != null)
				JNIEnv.CopyArray (fingers, native_fingers);
		}
#pragma warning restore 0169

		static IntPtr id_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_;
		/// <summary>
		/// Marshals the float, bounds and fingers arguments in signature order, and copies
		/// Java-side edits back into the managed arrays in finally.
		/// </summary>
		[global::Android.Runtime.Register ("onZoomChanged", "(F[F[Landroid/graphics/PointF;)V", "GetOnZoomChanged_FarrayFarrayLandroid_graphics_PointF_Handler")]
		public virtual unsafe void OnZoomChanged (float newValue, float[] bounds, global::Android.Graphics.PointF[] fingers)
		{
			if (id_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_ == IntPtr.Zero)
				id_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_ = JNIEnv.GetMethodID (class_ref, "onZoomChanged", "(F[F[Landroid/graphics/PointF;)V");
			IntPtr native_bounds = JNIEnv.NewArray (bounds);
			IntPtr native_fingers = JNIEnv.NewArray (fingers);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (newValue);
				__args [1] = new JValue (native_bounds);
				__args [2] = new JValue (native_fingers);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onZoomChanged_FarrayFarrayLandroid_graphics_PointF_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onZoomChanged", "(F[F[Landroid/graphics/PointF;)V"), __args);
			} finally {
				// The bounds and fingers arrays are handled independently, so a null fingers array
				// does not stop bounds from being copied back and released.
				if (bounds != null) {
					JNIEnv.CopyArray (native_bounds, bounds);
					JNIEnv.DeleteLocalRef (native_bounds);
				}
				if (fingers != null) {
					JNIEnv.CopyArray (native_fingers, fingers);
					JNIEnv.DeleteLocalRef (native_fingers);
				}
			}
		}

	}

	/// <summary>
	/// Registered to the same Java class, this concrete subclass can wrap Java instances whose real
	/// class has no C# counterpart.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/CameraListener", DoNotGenerateAcw=true)]
	internal class CameraListenerInvoker : CameraListener {

		/// <summary>
		/// Only wraps an existing handle; no new Java object is created here.
		/// </summary>
		public CameraListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returning its own type makes GetType() equal ThresholdType, so event calls through an
		/// invoker use the normal virtual JNI call and reach the Java object's actual
		/// implementation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CameraListenerInvoker); }
		}
	}

}
