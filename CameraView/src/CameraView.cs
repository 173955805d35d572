/*
 * Wraps a Java camera view class so C# code can create it, read and change its settings, and start
 * or stop capture through JNI calls. Each Java member gets a cached method ID and a C# property or
 * method that calls Java. It also gets a static callback, an n_ method with a lazily built
 * delegate, through which Java reaches a C# override. Every call picks a plain virtual JNI call
 * when the object is exactly this class, or a nonvirtual call on the cached Java class when it is
 * a C# subclass. The class handle, method IDs and delegates are static and filled on first use, so
 * all instances share them.
 */
using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview
{
	/// <summary>
	/// <para>The main camera view.</para>
	/// <para>It provides a high level API to take pictures and videos, with modes and additional options.</para>
	/// <para>To take advantage of all the settings, see  CameraOptions.</para>
	/// </summary>
	[global::Android.Runtime.Register("com/telvavo/cameraview/CameraView", DoNotGenerateAcw=true)]
	public class CameraView : global::Android.Widget.FrameLayout
	{
		/// <summary>
		/// Cached handle to the Java class, written through the ref argument of JNIEnv.FindClass.
		/// It stays zero until class_ref is first read and is then shared by every instance.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup in this class goes through this property. The first member used
		/// on any instance triggers the class lookup, and later reads return the cached handle
		/// without searching again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The name is in JNI slash form and must match the Java class shipped with the app
				// exactly; if the lookup fails, no constructor or member here can obtain a method
				// ID.
				return JNIEnv.FindClass ("com/telvavo/cameraview/CameraView", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target class for the nonvirtual calls made when the C# object is a subclass. Pointing it
		/// at class_ref makes those calls run this Java class's own implementation rather than the
		/// subclass's.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this type; only an instance whose runtime type is
		/// exactly CameraView takes the plain virtual call path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CameraView); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one, so no Java constructor
		/// runs. The transfer value tells the base class whether this wrapper takes over, and later
		/// releases, the given reference.
		/// </summary>
		protected CameraView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for the exact-type path of the one-argument constructor. It is
		/// resolved on the first such construction and reused by all later ones.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/constructor[@name='CameraView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe CameraView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so a non-zero Handle here means the Java object
			// was made first and only its C# peer is being set up. Going on would create a second
			// Java object and leave one of the pair unbound.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The single constructor argument lives in a stack array that is valid only inside
				// this call, which is all the JNI create calls need.
				JValue* __args = stackalloc JValue [1];
				// Only the Java handle of context is copied into the argument slot, so the managed
				// wrapper is held alive in the finally block until the Java constructor has used
				// it.
				__args [0] = new JValue (context);
				// A C# subclass has its own Java counterpart class, so it must be created from
				// GetType(). Creating it from the cached CameraView class would give a Java object
				// whose overridable methods never call back into the subclass.
				if (GetType () != typeof (CameraView)) {
					// Allocation and construction are split. StartCreateInstance makes the object,
					// and SetHandle binds it to this wrapper, taking over the local reference.
					// Only then does the Java constructor run, so any call Java makes back into C#
					// during construction finds this instance.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Runs the (Context) constructor on the object already bound to this wrapper,
					// using the same signature string that chose it in the create call.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					// Returning here skips the exact-type path below, which would otherwise
					// allocate a second Java object for the same wrapper.
					return;
				}

				// The constructor ID is looked up against class_ref only on the first exact-type
				// construction; later constructions reuse the cached value.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// Exact CameraView: the object is allocated from the cached class with the cached
				// constructor ID, avoiding the by-name lookup the subclass path does on every
				// construction.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only after SetHandle has bound the object, for the
				// same ordering reason as in the subclass path.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			} finally {
				// Runs on every exit, including when a JNI call throws, so context cannot be
				// collected while Java still reads its handle.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Separate cached ID for the (Context, AttributeSet) constructor. It is independent of the
		/// one-argument ID, so either constructor can be the first one used.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/constructor[@name='CameraView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe CameraView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the one-argument constructor: an existing handle means the Java
			// object was built first and only its C# peer is being attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two stack slots in Java parameter order, context first and the attribute set
				// second; the order must match the signature strings used below.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				// The attribute set travels only as its raw Java handle, which is why it is also
				// kept alive in the finally block.
				__args [1] = new JValue (attrs);
				// Subclass instances are created from their own Java counterpart class so that
				// overridden members route back to C#, exactly as in the one-argument constructor.
				if (GetType () != typeof (CameraView)) {
					// Allocates the object and binds it to this wrapper before the two-argument
					// Java constructor runs, so callbacks during construction find the peer.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Now runs the (Context, AttributeSet) constructor on the already bound
					// object.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
					return;
				}

				// Resolves the two-argument constructor ID once; every later exact-type
				// construction with attributes reuses it.
				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
				// Exact-type path: allocation from the cached class with the cached two-argument
				// constructor ID.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args),
						JniHandleOwnership.TransferLocalRef);
				// The constructor runs last, after the handle is set, matching the order of the
				// subclass path.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
			} finally {
				// Both arguments were passed only as raw handles, so both wrappers stay alive
				// until the Java constructor has returned or thrown.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// The static field keeps the delegate reachable for the life of the process. Java holds
		/// only a native pointer to it, so if the delegate were collected the callback would break.
		/// </summary>
		static Delegate cb_getAudio;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third Register argument on the Audio getter. When a Java subclass is
		/// registered, the runtime calls this to obtain the entry point Java uses for getAudio,
		/// which is n_GetAudio.
		/// </summary>
		static Delegate GetGetAudioHandler ()
		{
			// Built only on the first request. CreateDelegate wraps n_GetAudio for calls from
			// Java. The Func shape is the JNIEnv pointer, the Java this, and the returned object
			// handle.
			if (cb_getAudio == null)
				cb_getAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAudio);
			return cb_getAudio;
		}

		/// <summary>
		/// Java-to-C# entry for getAudio. It finds the C# peer of the Java object and reads Audio
		/// through the virtual property, so a C# override answers the Java call.
		/// </summary>
		static IntPtr n_GetAudio (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling Java frame; the peer must
			// not release a reference it does not own.
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a reference it can own, so the result is handed back as a fresh local
			// reference instead of the wrapper's own handle.
			return JNIEnv.ToLocalJniHandle (__this.Audio);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setAudio callback, kept static for the same reachability reason
		/// as cb_getAudio.
		/// </summary>
		static Delegate cb_setAudio_Lcom_telvavo_cameraview_Audio_;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from the Register attribute on the Audio setter and called when a
		/// Java subclass registers its native methods.
		/// </summary>
		static Delegate GetSetAudio_Lcom_telvavo_cameraview_Audio_Handler ()
		{
			// The Action shape is the JNIEnv pointer, the Java this and the handle of the new
			// value; nothing is returned to Java.
			if (cb_setAudio_Lcom_telvavo_cameraview_Audio_ == null)
				cb_setAudio_Lcom_telvavo_cameraview_Audio_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAudio_Lcom_telvavo_cameraview_Audio_);
			return cb_setAudio_Lcom_telvavo_cameraview_Audio_;
		}

		/// <summary>
		/// Called by Java when setAudio runs on a Java subclass. It assigns through the virtual
		/// property, so a C# override receives the value.
		/// </summary>
		static void n_SetAudio_Lcom_telvavo_cameraview_Audio_ (IntPtr jnienv, IntPtr native__this, IntPtr native_audio)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Audio reference is also owned by the Java caller, so it is wrapped
			// without taking ownership.
			global::Com.Telvavo.Cameraview.Audio audio = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Audio> (native_audio, JniHandleOwnership.DoNotTransfer);
			// The assignment re-enters the setter below, which reaches either a C# override or the
			// nonvirtual Java call for subclasses.
			__this.Audio = audio;
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled from class_ref on the first read of Audio; zero means it has not been looked up
		/// yet.
		/// </summary>
		static IntPtr id_getAudio;
		/// <summary>
		/// Separate cache for the setter, so reading and writing Audio are each resolved on their
		/// own first use.
		/// </summary>
		static IntPtr id_setAudio_Lcom_telvavo_cameraview_Audio_;
		/// <summary>
		/// Reads and writes go straight to the Java object with nothing cached on the C# side, so
		/// each access is a JNI call that reflects the current Java state.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.Audio Audio {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getAudio' and count(parameter)=0]"
			[Register ("getAudio", "()Lcom/telvavo/cameraview/Audio;", "GetGetAudioHandler")]
			get {
				// Lookup happens once per process; reading class_ref here also resolves the class
				// if no other member has yet.
				if (id_getAudio == IntPtr.Zero)
					id_getAudio = JNIEnv.GetMethodID (class_ref, "getAudio", "()Lcom/telvavo/cameraview/Audio;");
				try {

					// An exact CameraView calls getAudio virtually. For a C# subclass, a virtual
					// call would reach the Java subclass, whose getAudio calls n_GetAudio and then
					// the C# override, so a base call from that override would loop. Calling
					// nonvirtually on ThresholdClass runs CameraView's Java code instead. That
					// branch looks the ID up again on each call. GetObject takes over the returned
					// local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Audio> (JNIEnv.CallObjectMethod  (Handle, id_getAudio), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Audio> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAudio", "()Lcom/telvavo/cameraview/Audio;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setAudio' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Audio']]"
			[Register ("setAudio", "(Lcom/telvavo/cameraview/Audio;)V", "GetSetAudio_Lcom_telvavo_cameraview_Audio_Handler")]
			set {
				// The setter's method ID is resolved on the first assignment only.
				if (id_setAudio_Lcom_telvavo_cameraview_Audio_ == IntPtr.Zero)
					id_setAudio_Lcom_telvavo_cameraview_Audio_ = JNIEnv.GetMethodID (class_ref, "setAudio", "(Lcom/telvavo/cameraview/Audio;)V");
				try {
					// The new Audio value is passed as its Java handle in a one-slot stack array.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Same exact-type versus subclass split as the getter, here with void calls
					// because setAudio returns nothing.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setAudio_Lcom_telvavo_cameraview_Audio_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudio", "(Lcom/telvavo/cameraview/Audio;)V"), __args);
				} finally {
					// Holds the value alive until setAudio has returned, since Java received only
					// its raw handle.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getCameraOptions callback; static so the delegate outlives any
		/// single instance.
		/// </summary>
		static Delegate cb_getCameraOptions;
#pragma warning disable 0169
		/// <summary>
		/// Named by the getter's Register attribute. CameraOptions has no setter, so this is its
		/// only callback.
		/// </summary>
		static Delegate GetGetCameraOptionsHandler ()
		{
			// Created on first use; the Func shape is the JNIEnv pointer, the Java this and the
			// returned object handle.
			if (cb_getCameraOptions == null)
				cb_getCameraOptions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCameraOptions);
			return cb_getCameraOptions;
		}

		/// <summary>
		/// Answers getCameraOptions when Java calls it on a Java subclass, by reading the C#
		/// property, which a subclass may override.
		/// </summary>
		static IntPtr n_GetCameraOptions (IntPtr jnienv, IntPtr native__this)
		{
			// The Java this is borrowed from the caller rather than adopted, as in every callback
			// in this class.
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result goes back to Java as a new local reference that Java owns.
			return JNIEnv.ToLocalJniHandle (__this.CameraOptions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getCameraOptions; with no setter, no second ID is needed.
		/// </summary>
		static IntPtr id_getCameraOptions;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getCameraOptions' and count(parameter)=0]"
		public virtual unsafe global::Com.Telvavo.Cameraview.CameraOptions CameraOptions {
			// The Register attribute sits on the getter, tying the Java getCameraOptions method
			// and its callback handler to this accessor.
			[Register ("getCameraOptions", "()Lcom/telvavo/cameraview/CameraOptions;", "GetGetCameraOptionsHandler")]
			get {
				// Resolved from class_ref on first read and reused afterwards.
				if (id_getCameraOptions == IntPtr.Zero)
					id_getCameraOptions = JNIEnv.GetMethodID (class_ref, "getCameraOptions", "()Lcom/telvavo/cameraview/CameraOptions;");
				try {

					// Exact type: virtual call with the cached ID. Subclass: nonvirtual call on
					// ThresholdClass with a fresh lookup. Either way GetObject takes over the
					// returned local reference and yields the C# wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraOptions> (JNIEnv.CallObjectMethod  (Handle, id_getCameraOptions), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraOptions> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCameraOptions", "()Lcom/telvavo/cameraview/CameraOptions;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getCaptureSize callback.
		/// </summary>
		static Delegate cb_getCaptureSize;
#pragma warning disable 0169
		/// <summary>
		/// Called through the getter's Register attribute when a Java subclass registers its native
		/// override.
		/// </summary>
		static Delegate GetGetCaptureSizeHandler ()
		{
			// Lazily wraps n_GetCaptureSize; the delegate returns an object handle to Java.
			if (cb_getCaptureSize == null)
				cb_getCaptureSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCaptureSize);
			return cb_getCaptureSize;
		}

		/// <summary>
		/// Java entry for getCaptureSize: it reads the possibly overridden C# property and returns
		/// its Java handle.
		/// </summary>
		static IntPtr n_GetCaptureSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A fresh local reference is returned so Java owns what it receives.
			return JNIEnv.ToLocalJniHandle (__this.CaptureSize);
		}
#pragma warning restore 0169

		/// <summary>
		/// Only a getter exists. The property carries Obsolete, so C# code that reads CaptureSize
		/// gets a warning, but the read still calls Java getCaptureSize.
		/// </summary>
		static IntPtr id_getCaptureSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getCaptureSize' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		public virtual unsafe global::Com.Telvavo.Cameraview.Size CaptureSize {
			// The Register attribute binds the getter to the Java method and names the callback
			// handler above.
			[Register ("getCaptureSize", "()Lcom/telvavo/cameraview/Size;", "GetGetCaptureSizeHandler")]
			get {
				// ID resolved once from class_ref.
				if (id_getCaptureSize == IntPtr.Zero)
					id_getCaptureSize = JNIEnv.GetMethodID (class_ref, "getCaptureSize", "()Lcom/telvavo/cameraview/Size;");
				try {

					// Same dispatch as the other object getters; the returned Size wrapper takes
					// over the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallObjectMethod  (Handle, id_getCaptureSize), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCaptureSize", "()Lcom/telvavo/cameraview/Size;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getCropOutput callback.
		/// </summary>
		static Delegate cb_getCropOutput;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the CropOutput getter.
		/// </summary>
		static Delegate GetGetCropOutputHandler ()
		{
			// The Func ends in bool: the Java boolean is returned by value, so no references are
			// created or released.
			if (cb_getCropOutput == null)
				cb_getCropOutput = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetCropOutput);
			return cb_getCropOutput;
		}

		/// <summary>
		/// Java entry for getCropOutput on a Java subclass; it returns the value of the virtual C#
		/// property.
		/// </summary>
		static bool n_GetCropOutput (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A primitive result goes back directly, with no local reference conversion, unlike
			// the object-returning callbacks.
			return __this.CropOutput;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setCropOutput callback; the _Z suffix is the JNI code for a
		/// boolean parameter.
		/// </summary>
		static Delegate cb_setCropOutput_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the CropOutput setter.
		/// </summary>
		static Delegate GetSetCropOutput_ZHandler ()
		{
			// The Action takes the bool as its third argument, matching the (Z)V signature.
			if (cb_setCropOutput_Z == null)
				cb_setCropOutput_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetCropOutput_Z);
			return cb_setCropOutput_Z;
		}

		/// <summary>
		/// Java calls this when setCropOutput runs on a subclass; the bool arrives by value and
		/// needs no conversion.
		/// </summary>
		static void n_SetCropOutput_Z (IntPtr jnienv, IntPtr native__this, bool cropOutput)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property lets a C# override see the value.
			__this.CropOutput = cropOutput;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for the ()Z signature.
		/// </summary>
		static IntPtr id_getCropOutput;
		/// <summary>
		/// Setter ID for the (Z)V signature.
		/// </summary>
		static IntPtr id_setCropOutput_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getCropOutput' and count(parameter)=0]"
		public virtual unsafe bool CropOutput {
			// The Register attribute sits on the getter, binding getCropOutput and its handler.
			[Register ("getCropOutput", "()Z", "GetGetCropOutputHandler")]
			get {
				// Resolved on first read.
				if (id_getCropOutput == IntPtr.Zero)
					id_getCropOutput = JNIEnv.GetMethodID (class_ref, "getCropOutput", "()Z");
				try {

					// CallBooleanMethod for an exact CameraView; CallNonvirtualBooleanMethod on
					// ThresholdClass for subclasses, so a base call from an override does not
					// loop.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getCropOutput);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCropOutput", "()Z"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setCropOutput' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setCropOutput", "(Z)V", "GetSetCropOutput_ZHandler")]
			set {
				// Setter ID resolved on first assignment.
				if (id_setCropOutput_Z == IntPtr.Zero)
					id_setCropOutput_Z = JNIEnv.GetMethodID (class_ref, "setCropOutput", "(Z)V");
				try {
					// The bool is stored directly in the JValue. No object handle is involved,
					// which is why this finally block has no KeepAlive.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Same dispatch rule as the getter, with void calls.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setCropOutput_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCropOutput", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getExposureCorrection callback.
		/// </summary>
		static Delegate cb_getExposureCorrection;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the ExposureCorrection getter.
		/// </summary>
		static Delegate GetGetExposureCorrectionHandler ()
		{
			// The Func returns a float, matching the ()F signature.
			if (cb_getExposureCorrection == null)
				cb_getExposureCorrection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetExposureCorrection);
			return cb_getExposureCorrection;
		}

		/// <summary>
		/// Java entry for getExposureCorrection; it returns the virtual property's value by value.
		/// </summary>
		static float n_GetExposureCorrection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The float goes back unconverted; there is no reference handling for primitives.
			return __this.ExposureCorrection;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setExposureCorrection callback; _F marks the float parameter.
		/// </summary>
		static Delegate cb_setExposureCorrection_F;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the setter.
		/// </summary>
		static Delegate GetSetExposureCorrection_FHandler ()
		{
			// The Action's third argument is the float from Java.
			if (cb_setExposureCorrection_F == null)
				cb_setExposureCorrection_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetExposureCorrection_F);
			return cb_setExposureCorrection_F;
		}

		/// <summary>
		/// The value is forwarded unchanged.
		/// </summary>
		static void n_SetExposureCorrection_F (IntPtr jnienv, IntPtr native__this, float EVvalue)
		{
			// The Java this is converted to its C# peer without adopting the reference, as in the
			// other callbacks.
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Going through the virtual setter means a C# override sees the value Java passed.
			__this.ExposureCorrection = EVvalue;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for ()F.
		/// </summary>
		static IntPtr id_getExposureCorrection;
		/// <summary>
		/// Setter ID for (F)V.
		/// </summary>
		static IntPtr id_setExposureCorrection_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getExposureCorrection' and count(parameter)=0]"
		public virtual unsafe float ExposureCorrection {
			// Binds the getter to getExposureCorrection and its handler.
			[Register ("getExposureCorrection", "()F", "GetGetExposureCorrectionHandler")]
			get {
				// Looked up once.
				if (id_getExposureCorrection == IntPtr.Zero)
					id_getExposureCorrection = JNIEnv.GetMethodID (class_ref, "getExposureCorrection", "()F");
				try {

					// Float getter dispatch: a virtual call for an exact CameraView, a nonvirtual
					// call on ThresholdClass for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getExposureCorrection);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExposureCorrection", "()F"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setExposureCorrection' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setExposureCorrection", "(F)V", "GetSetExposureCorrection_FHandler")]
			set {
				// No range or NaN check happens on this side; the float is passed exactly as
				// given, and any limits are left to the Java method.
				if (id_setExposureCorrection_F == IntPtr.Zero)
					id_setExposureCorrection_F = JNIEnv.GetMethodID (class_ref, "setExposureCorrection", "(F)V");
				try {
					// The value is stored directly in a one-slot JValue array.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch following the same exact-type test.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setExposureCorrection_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExposureCorrection", "(F)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getExtraProperties callback.
		/// </summary>
		static Delegate cb_getExtraProperties;
#pragma warning disable 0169
		/// <summary>
		/// Named by the getter's Register attribute; ExtraProperties has no setter, so there is no
		/// second handler.
		/// </summary>
		static Delegate GetGetExtraPropertiesHandler ()
		{
			// Created once and kept static so Java's pointer to it stays valid.
			if (cb_getExtraProperties == null)
				cb_getExtraProperties = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExtraProperties);
			return cb_getExtraProperties;
		}

		/// <summary>
		/// Java entry for getExtraProperties; it reads the virtual property on the C# peer.
		/// </summary>
		static IntPtr n_GetExtraProperties (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converted to a new local reference that Java owns.
			return JNIEnv.ToLocalJniHandle (__this.ExtraProperties);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getExtraProperties.
		/// </summary>
		static IntPtr id_getExtraProperties;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getExtraProperties' and count(parameter)=0]"
		public virtual unsafe global::Com.Telvavo.Cameraview.ExtraProperties ExtraProperties {
			// The Register attribute on the getter names both the Java method and its handler.
			[Register ("getExtraProperties", "()Lcom/telvavo/cameraview/ExtraProperties;", "GetGetExtraPropertiesHandler")]
			get {
				// First read resolves the ID from class_ref.
				if (id_getExtraProperties == IntPtr.Zero)
					id_getExtraProperties = JNIEnv.GetMethodID (class_ref, "getExtraProperties", "()Lcom/telvavo/cameraview/ExtraProperties;");
				try {

					// Object getter dispatch: GetObject adopts the returned local reference and
					// gives back an ExtraProperties wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ExtraProperties> (JNIEnv.CallObjectMethod  (Handle, id_getExtraProperties), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ExtraProperties> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExtraProperties", "()Lcom/telvavo/cameraview/ExtraProperties;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getFacing callback.
		/// </summary>
		static Delegate cb_getFacing;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the Facing getter.
		/// </summary>
		static Delegate GetGetFacingHandler ()
		{
			// Lazily wraps n_GetFacing; the delegate returns an object handle.
			if (cb_getFacing == null)
				cb_getFacing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFacing);
			return cb_getFacing;
		}

		/// <summary>
		/// Java entry for getFacing on a Java subclass; it reads the C# property, which an override
		/// may supply.
		/// </summary>
		static IntPtr n_GetFacing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Facing is returned to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.Facing);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setFacing callback.
		/// </summary>
		static Delegate cb_setFacing_Lcom_telvavo_cameraview_Facing_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the Facing setter.
		/// </summary>
		static Delegate GetSetFacing_Lcom_telvavo_cameraview_Facing_Handler ()
		{
			// The Action's third argument is the handle of the new Facing value.
			if (cb_setFacing_Lcom_telvavo_cameraview_Facing_ == null)
				cb_setFacing_Lcom_telvavo_cameraview_Facing_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFacing_Lcom_telvavo_cameraview_Facing_);
			return cb_setFacing_Lcom_telvavo_cameraview_Facing_;
		}

		/// <summary>
		/// Java entry for setFacing; it assigns through the virtual property so an override
		/// receives the value.
		/// </summary>
		static void n_SetFacing_Lcom_telvavo_cameraview_Facing_ (IntPtr jnienv, IntPtr native__this, IntPtr native_facing)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The value's reference belongs to the Java caller, so it is wrapped with
			// DoNotTransfer.
			global::Com.Telvavo.Cameraview.Facing facing = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Facing> (native_facing, JniHandleOwnership.DoNotTransfer);
			__this.Facing = facing;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID cache for getFacing.
		/// </summary>
		static IntPtr id_getFacing;
		/// <summary>
		/// Setter ID cache for setFacing.
		/// </summary>
		static IntPtr id_setFacing_Lcom_telvavo_cameraview_Facing_;
		/// <summary>
		/// Facing is read and written on the Java object on every access; ToggleFacing further down
		/// also returns a Facing, obtained through its own Java call.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.Facing Facing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getFacing' and count(parameter)=0]"
			[Register ("getFacing", "()Lcom/telvavo/cameraview/Facing;", "GetGetFacingHandler")]
			get {
				// Resolved once per process.
				if (id_getFacing == IntPtr.Zero)
					id_getFacing = JNIEnv.GetMethodID (class_ref, "getFacing", "()Lcom/telvavo/cameraview/Facing;");
				try {

					// Exact type calls getFacing virtually; subclasses call CameraView's Java
					// implementation nonvirtually to avoid re-entering their own override.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Facing> (JNIEnv.CallObjectMethod  (Handle, id_getFacing), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Facing> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFacing", "()Lcom/telvavo/cameraview/Facing;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setFacing' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Facing']]"
			[Register ("setFacing", "(Lcom/telvavo/cameraview/Facing;)V", "GetSetFacing_Lcom_telvavo_cameraview_Facing_Handler")]
			set {
				// Setter ID resolved on the first assignment.
				if (id_setFacing_Lcom_telvavo_cameraview_Facing_ == IntPtr.Zero)
					id_setFacing_Lcom_telvavo_cameraview_Facing_ = JNIEnv.GetMethodID (class_ref, "setFacing", "(Lcom/telvavo/cameraview/Facing;)V");
				try {
					// One stack slot holding the Facing handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch with the same exact-type test.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setFacing_Lcom_telvavo_cameraview_Facing_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFacing", "(Lcom/telvavo/cameraview/Facing;)V"), __args);
				} finally {
					// Keeps the Facing wrapper alive until Java has taken the handle.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getFlash callback.
		/// </summary>
		static Delegate cb_getFlash;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the Flash getter.
		/// </summary>
		static Delegate GetGetFlashHandler ()
		{
			// Built on first request; returns an object handle to Java.
			if (cb_getFlash == null)
				cb_getFlash = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFlash);
			return cb_getFlash;
		}

		/// <summary>
		/// Java entry for getFlash; it reads the virtual C# property.
		/// </summary>
		static IntPtr n_GetFlash (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned as a local reference that Java owns.
			return JNIEnv.ToLocalJniHandle (__this.Flash);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setFlash callback.
		/// </summary>
		static Delegate cb_setFlash_Lcom_telvavo_cameraview_Flash_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the setter's Register attribute.
		/// </summary>
		static Delegate GetSetFlash_Lcom_telvavo_cameraview_Flash_Handler ()
		{
			// The Action receives the handle of the Flash value as its third argument.
			if (cb_setFlash_Lcom_telvavo_cameraview_Flash_ == null)
				cb_setFlash_Lcom_telvavo_cameraview_Flash_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFlash_Lcom_telvavo_cameraview_Flash_);
			return cb_setFlash_Lcom_telvavo_cameraview_Flash_;
		}

		/// <summary>
		/// Java entry for setFlash; it assigns through the property so an override is honoured.
		/// </summary>
		static void n_SetFlash_Lcom_telvavo_cameraview_Flash_ (IntPtr jnienv, IntPtr native__this, IntPtr native_flash)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The caller keeps ownership of the Flash reference; the wrapper only borrows it.
			global::Com.Telvavo.Cameraview.Flash flash = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Flash> (native_flash, JniHandleOwnership.DoNotTransfer);
			__this.Flash = flash;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID cache for getFlash.
		/// </summary>
		static IntPtr id_getFlash;
		/// <summary>
		/// Setter ID cache for setFlash.
		/// </summary>
		static IntPtr id_setFlash_Lcom_telvavo_cameraview_Flash_;
		/// <summary>
		/// Flash is backed by Java getFlash and setFlash; the obsolete ToggleFlash below changes it
		/// through a separate Java call.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.Flash Flash {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getFlash' and count(parameter)=0]"
			[Register ("getFlash", "()Lcom/telvavo/cameraview/Flash;", "GetGetFlashHandler")]
			get {
				// Looked up on first read.
				if (id_getFlash == IntPtr.Zero)
					id_getFlash = JNIEnv.GetMethodID (class_ref, "getFlash", "()Lcom/telvavo/cameraview/Flash;");
				try {

					// The returned local reference is adopted into a Flash wrapper on both the
					// virtual and the nonvirtual path.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Flash> (JNIEnv.CallObjectMethod  (Handle, id_getFlash), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Flash> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFlash", "()Lcom/telvavo/cameraview/Flash;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setFlash' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Flash']]"
			[Register ("setFlash", "(Lcom/telvavo/cameraview/Flash;)V", "GetSetFlash_Lcom_telvavo_cameraview_Flash_Handler")]
			set {
				// Resolved on first write.
				if (id_setFlash_Lcom_telvavo_cameraview_Flash_ == IntPtr.Zero)
					id_setFlash_Lcom_telvavo_cameraview_Flash_ = JNIEnv.GetMethodID (class_ref, "setFlash", "(Lcom/telvavo/cameraview/Flash;)V");
				try {
					// The Flash value travels as its handle in a single stack slot.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Same dispatch split as the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setFlash_Lcom_telvavo_cameraview_Flash_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlash", "(Lcom/telvavo/cameraview/Flash;)V"), __args);
				} finally {
					// Holds the value alive for the duration of the JNI call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getGrid callback.
		/// </summary>
		static Delegate cb_getGrid;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Grid getter's Register attribute.
		/// </summary>
		static Delegate GetGetGridHandler ()
		{
			// Created lazily; the Func returns the Grid handle to Java.
			if (cb_getGrid == null)
				cb_getGrid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGrid);
			return cb_getGrid;
		}

		/// <summary>
		/// Java entry for getGrid on a Java subclass.
		/// </summary>
		static IntPtr n_GetGrid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference for Java to own.
			return JNIEnv.ToLocalJniHandle (__this.Grid);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setGrid callback.
		/// </summary>
		static Delegate cb_setGrid_Lcom_telvavo_cameraview_Grid_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Grid setter's Register attribute.
		/// </summary>
		static Delegate GetSetGrid_Lcom_telvavo_cameraview_Grid_Handler ()
		{
			// The third Action argument is the Grid value's handle.
			if (cb_setGrid_Lcom_telvavo_cameraview_Grid_ == null)
				cb_setGrid_Lcom_telvavo_cameraview_Grid_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetGrid_Lcom_telvavo_cameraview_Grid_);
			return cb_setGrid_Lcom_telvavo_cameraview_Grid_;
		}

		/// <summary>
		/// Java entry for setGrid; its value parameter is wrapped and assigned through the virtual
		/// property.
		/// </summary>
		static void n_SetGrid_Lcom_telvavo_cameraview_Grid_ (IntPtr jnienv, IntPtr native__this, IntPtr native_gridMode)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped with DoNotTransfer because the reference belongs to the Java caller.
			global::Com.Telvavo.Cameraview.Grid gridMode = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Grid> (native_gridMode, JniHandleOwnership.DoNotTransfer);
			__this.Grid = gridMode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getGrid.
		/// </summary>
		static IntPtr id_getGrid;
		/// <summary>
		/// Setter ID for setGrid.
		/// </summary>
		static IntPtr id_setGrid_Lcom_telvavo_cameraview_Grid_;
		/// <summary>
		/// Grid has no C# backing field; every access crosses into Java.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.Grid Grid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getGrid' and count(parameter)=0]"
			[Register ("getGrid", "()Lcom/telvavo/cameraview/Grid;", "GetGetGridHandler")]
			get {
				// First read resolves the ID.
				if (id_getGrid == IntPtr.Zero)
					id_getGrid = JNIEnv.GetMethodID (class_ref, "getGrid", "()Lcom/telvavo/cameraview/Grid;");
				try {

					// Virtual call for an exact CameraView, nonvirtual call on ThresholdClass for
					// subclasses; the result reference is adopted by the wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Grid> (JNIEnv.CallObjectMethod  (Handle, id_getGrid), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Grid> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGrid", "()Lcom/telvavo/cameraview/Grid;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setGrid' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Grid']]"
			[Register ("setGrid", "(Lcom/telvavo/cameraview/Grid;)V", "GetSetGrid_Lcom_telvavo_cameraview_Grid_Handler")]
			set {
				// First write resolves the setter ID.
				if (id_setGrid_Lcom_telvavo_cameraview_Grid_ == IntPtr.Zero)
					id_setGrid_Lcom_telvavo_cameraview_Grid_ = JNIEnv.GetMethodID (class_ref, "setGrid", "(Lcom/telvavo/cameraview/Grid;)V");
				try {
					// A one-slot argument array holding the Grid handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch on the same type test.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setGrid_Lcom_telvavo_cameraview_Grid_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGrid", "(Lcom/telvavo/cameraview/Grid;)V"), __args);
				} finally {
					// Keeps the Grid wrapper alive until setGrid returns.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getHdr callback.
		/// </summary>
		static Delegate cb_getHdr;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Hdr getter's Register attribute.
		/// </summary>
		static Delegate GetGetHdrHandler ()
		{
			// Built once; returns an object handle.
			if (cb_getHdr == null)
				cb_getHdr = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHdr);
			return cb_getHdr;
		}

		/// <summary>
		/// Java entry for getHdr; it answers from the possibly overridden C# property.
		/// </summary>
		static IntPtr n_GetHdr (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converted to a new local reference for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.Hdr);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setHdr callback.
		/// </summary>
		static Delegate cb_setHdr_Lcom_telvavo_cameraview_Hdr_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Hdr setter's Register attribute.
		/// </summary>
		static Delegate GetSetHdr_Lcom_telvavo_cameraview_Hdr_Handler ()
		{
			// The Action carries the Hdr value's handle as its third argument.
			if (cb_setHdr_Lcom_telvavo_cameraview_Hdr_ == null)
				cb_setHdr_Lcom_telvavo_cameraview_Hdr_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetHdr_Lcom_telvavo_cameraview_Hdr_);
			return cb_setHdr_Lcom_telvavo_cameraview_Hdr_;
		}

		/// <summary>
		/// Java entry for setHdr; the value is wrapped and assigned through the property.
		/// </summary>
		static void n_SetHdr_Lcom_telvavo_cameraview_Hdr_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hdr)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference: the Java caller keeps ownership.
			global::Com.Telvavo.Cameraview.Hdr hdr = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Hdr> (native_hdr, JniHandleOwnership.DoNotTransfer);
			__this.Hdr = hdr;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getHdr.
		/// </summary>
		static IntPtr id_getHdr;
		/// <summary>
		/// Setter ID for setHdr.
		/// </summary>
		static IntPtr id_setHdr_Lcom_telvavo_cameraview_Hdr_;
		/// <summary>
		/// Hdr reads and writes are forwarded to Java on each access.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.Hdr Hdr {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getHdr' and count(parameter)=0]"
			[Register ("getHdr", "()Lcom/telvavo/cameraview/Hdr;", "GetGetHdrHandler")]
			get {
				// Resolved once.
				if (id_getHdr == IntPtr.Zero)
					id_getHdr = JNIEnv.GetMethodID (class_ref, "getHdr", "()Lcom/telvavo/cameraview/Hdr;");
				try {

					// Exact-type virtual call or subclass nonvirtual call; GetObject adopts the
					// result.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Hdr> (JNIEnv.CallObjectMethod  (Handle, id_getHdr), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Hdr> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHdr", "()Lcom/telvavo/cameraview/Hdr;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setHdr' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Hdr']]"
			[Register ("setHdr", "(Lcom/telvavo/cameraview/Hdr;)V", "GetSetHdr_Lcom_telvavo_cameraview_Hdr_Handler")]
			set {
				// Setter ID resolved on first assignment.
				if (id_setHdr_Lcom_telvavo_cameraview_Hdr_ == IntPtr.Zero)
					id_setHdr_Lcom_telvavo_cameraview_Hdr_ = JNIEnv.GetMethodID (class_ref, "setHdr", "(Lcom/telvavo/cameraview/Hdr;)V");
				try {
					// The Hdr handle in a single stack slot.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Same dispatch split, with void calls.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setHdr_Lcom_telvavo_cameraview_Hdr_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHdr", "(Lcom/telvavo/cameraview/Hdr;)V"), __args);
				} finally {
					// Keeps the value alive until Java has finished with its handle.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the isCapturingVideo callback.
		/// </summary>
		static Delegate cb_isCapturingVideo;
#pragma warning disable 0169
		/// <summary>
		/// Named by the getter's Register attribute; IsCapturingVideo is read-only.
		/// </summary>
		static Delegate GetIsCapturingVideoHandler ()
		{
			// The Func returns bool, matching the ()Z signature.
			if (cb_isCapturingVideo == null)
				cb_isCapturingVideo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCapturingVideo);
			return cb_isCapturingVideo;
		}

		/// <summary>
		/// Java entry for isCapturingVideo; it returns the virtual property's value.
		/// </summary>
		static bool n_IsCapturingVideo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool is returned by value, with no reference handling.
			return __this.IsCapturingVideo;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for isCapturingVideo.
		/// </summary>
		static IntPtr id_isCapturingVideo;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='isCapturingVideo' and count(parameter)=0]"
		public virtual bool IsCapturingVideo {
			// The property is not marked unsafe because it builds no stack argument array; the
			// Register attribute sits on the getter.
			[Register ("isCapturingVideo", "()Z", "GetIsCapturingVideoHandler")]
			get {
				// Looked up once from class_ref.
				if (id_isCapturingVideo == IntPtr.Zero)
					id_isCapturingVideo = JNIEnv.GetMethodID (class_ref, "isCapturingVideo", "()Z");
				try {

					// Each read asks Java afresh, so the value can change between reads as capture
					// starts or stops on the Java side.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isCapturingVideo);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isCapturingVideo", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the isStarted callback.
		/// </summary>
		static Delegate cb_isStarted;
#pragma warning disable 0169
		/// <summary>
		/// Named by the IsStarted getter's Register attribute.
		/// </summary>
		static Delegate GetIsStartedHandler ()
		{
			// The Func returns bool for the ()Z signature.
			if (cb_isStarted == null)
				cb_isStarted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsStarted);
			return cb_isStarted;
		}

		/// <summary>
		/// Java entry for isStarted on a Java subclass.
		/// </summary>
		static bool n_IsStarted (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned by value; nothing to release.
			return __this.IsStarted;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for isStarted.
		/// </summary>
		static IntPtr id_isStarted;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='isStarted' and count(parameter)=0]"
		public virtual bool IsStarted {
			// Read-only, with no arguments, so the property needs no unsafe code.
			[Register ("isStarted", "()Z", "GetIsStartedHandler")]
			get {
				// Resolved on first read.
				if (id_isStarted == IntPtr.Zero)
					id_isStarted = JNIEnv.GetMethodID (class_ref, "isStarted", "()Z");
				try {

					// The state comes from Java on each read; it is not cached here, so it
					// reflects calls to Start and Stop made from either side.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isStarted);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isStarted", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getJpegQuality callback.
		/// </summary>
		static Delegate cb_getJpegQuality;
#pragma warning disable 0169
		/// <summary>
		/// Named by the JpegQuality getter's Register attribute.
		/// </summary>
		static Delegate GetGetJpegQualityHandler ()
		{
			// The Func returns int, matching ()I.
			if (cb_getJpegQuality == null)
				cb_getJpegQuality = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetJpegQuality);
			return cb_getJpegQuality;
		}

		/// <summary>
		/// Java entry for getJpegQuality; it returns the virtual property's value.
		/// </summary>
		static int n_GetJpegQuality (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned by value.
			return __this.JpegQuality;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setJpegQuality callback; _I marks the int parameter.
		/// </summary>
		static Delegate cb_setJpegQuality_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the JpegQuality setter's Register attribute.
		/// </summary>
		static Delegate GetSetJpegQuality_IHandler ()
		{
			// The Action's third argument is the Java int.
			if (cb_setJpegQuality_I == null)
				cb_setJpegQuality_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetJpegQuality_I);
			return cb_setJpegQuality_I;
		}

		/// <summary>
		/// Java entry for setJpegQuality; the int arrives by value and is assigned through the
		/// property.
		/// </summary>
		static void n_SetJpegQuality_I (IntPtr jnienv, IntPtr native__this, int jpegQuality)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.JpegQuality = jpegQuality;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for ()I.
		/// </summary>
		static IntPtr id_getJpegQuality;
		/// <summary>
		/// Setter ID for (I)V.
		/// </summary>
		static IntPtr id_setJpegQuality_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getJpegQuality' and count(parameter)=0]"
		public virtual unsafe int JpegQuality {
			// The Register attribute binds the getter to getJpegQuality.
			[Register ("getJpegQuality", "()I", "GetGetJpegQualityHandler")]
			get {
				// Looked up once.
				if (id_getJpegQuality == IntPtr.Zero)
					id_getJpegQuality = JNIEnv.GetMethodID (class_ref, "getJpegQuality", "()I");
				try {

					// Int getter dispatch: virtual for an exact CameraView, nonvirtual on
					// ThresholdClass for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getJpegQuality);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getJpegQuality", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setJpegQuality' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setJpegQuality", "(I)V", "GetSetJpegQuality_IHandler")]
			set {
				// Resolved on first write.
				if (id_setJpegQuality_I == IntPtr.Zero)
					id_setJpegQuality_I = JNIEnv.GetMethodID (class_ref, "setJpegQuality", "(I)V");
				try {
					// A Java int is 32 bits like a C# int, so every value passes unchanged; no
					// range check happens on this side.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch on the same type test.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setJpegQuality_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setJpegQuality", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getLocation callback.
		/// </summary>
		static Delegate cb_getLocation;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Location getter's Register attribute.
		/// </summary>
		static Delegate GetGetLocationHandler ()
		{
			// Lazily wraps n_GetLocation; the delegate returns an object handle.
			if (cb_getLocation == null)
				cb_getLocation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocation);
			return cb_getLocation;
		}

		/// <summary>
		/// Java entry for getLocation; it reads the virtual property on the peer.
		/// </summary>
		static IntPtr n_GetLocation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A fresh local reference is returned for Java to own.
			return JNIEnv.ToLocalJniHandle (__this.Location);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setLocation(Location) callback. It is separate from the
		/// setLocation(DD) callback further down because the two Java overloads differ in
		/// signature.
		/// </summary>
		static Delegate cb_setLocation_Landroid_location_Location_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Location setter's Register attribute.
		/// </summary>
		static Delegate GetSetLocation_Landroid_location_Location_Handler ()
		{
			// The Action's third argument is the Android Location handle.
			if (cb_setLocation_Landroid_location_Location_ == null)
				cb_setLocation_Landroid_location_Location_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLocation_Landroid_location_Location_);
			return cb_setLocation_Landroid_location_Location_;
		}

		/// <summary>
		/// Java entry for the object overload of setLocation.
		/// </summary>
		static void n_SetLocation_Landroid_location_Location_ (IntPtr jnienv, IntPtr native__this, IntPtr native_location)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Location reference belongs to the Java caller and is only borrowed here.
			global::Android.Locations.Location location = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_location, JniHandleOwnership.DoNotTransfer);
			__this.Location = location;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getLocation.
		/// </summary>
		static IntPtr id_getLocation;
		/// <summary>
		/// Setter ID for the (Landroid/location/Location;)V overload only; the two-double overload
		/// has its own cache.
		/// </summary>
		static IntPtr id_setLocation_Landroid_location_Location_;
		/// <summary>
		/// Location uses the Android platform type. SetLocation(double, double) below reaches a
		/// different Java overload of the same name.
		/// </summary>
		public virtual unsafe global::Android.Locations.Location Location {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getLocation' and count(parameter)=0]"
			[Register ("getLocation", "()Landroid/location/Location;", "GetGetLocationHandler")]
			get {
				// Looked up once.
				if (id_getLocation == IntPtr.Zero)
					id_getLocation = JNIEnv.GetMethodID (class_ref, "getLocation", "()Landroid/location/Location;");
				try {

					// Object getter dispatch; GetObject adopts the returned reference into an
					// Android Location wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (JNIEnv.CallObjectMethod  (Handle, id_getLocation), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLocation", "()Landroid/location/Location;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setLocation' and count(parameter)=1 and parameter[1][@type='android.location.Location']]"
			[Register ("setLocation", "(Landroid/location/Location;)V", "GetSetLocation_Landroid_location_Location_Handler")]
			set {
				// Resolved on first write, with the full signature so the right overload is
				// chosen.
				if (id_setLocation_Landroid_location_Location_ == IntPtr.Zero)
					id_setLocation_Landroid_location_Location_ = JNIEnv.GetMethodID (class_ref, "setLocation", "(Landroid/location/Location;)V");
				try {
					// A single stack slot holding the Location handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch on the exact-type test.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setLocation_Landroid_location_Location_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLocation", "(Landroid/location/Location;)V"), __args);
				} finally {
					// Keeps the Location wrapper alive during the call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getPictureSize callback.
		/// </summary>
		static Delegate cb_getPictureSize;
#pragma warning disable 0169
		/// <summary>
		/// Named by the PictureSize getter's Register attribute.
		/// </summary>
		static Delegate GetGetPictureSizeHandler ()
		{
			// Built once; returns an object handle.
			if (cb_getPictureSize == null)
				cb_getPictureSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPictureSize);
			return cb_getPictureSize;
		}

		/// <summary>
		/// Java entry for getPictureSize.
		/// </summary>
		static IntPtr n_GetPictureSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.PictureSize);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getPictureSize. The property has no setter because the Java setter,
		/// bound below as SetPictureSize, takes a size selector rather than a Size.
		/// </summary>
		static IntPtr id_getPictureSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getPictureSize' and count(parameter)=0]"
		public virtual unsafe global::Com.Telvavo.Cameraview.Size PictureSize {
			// The Register attribute on the getter binds getPictureSize and its handler.
			[Register ("getPictureSize", "()Lcom/telvavo/cameraview/Size;", "GetGetPictureSizeHandler")]
			get {
				// Looked up on first read.
				if (id_getPictureSize == IntPtr.Zero)
					id_getPictureSize = JNIEnv.GetMethodID (class_ref, "getPictureSize", "()Lcom/telvavo/cameraview/Size;");
				try {

					// Same object-getter dispatch; the Size wrapper takes over the returned local
					// reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallObjectMethod  (Handle, id_getPictureSize), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPictureSize", "()Lcom/telvavo/cameraview/Size;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getPlaySounds callback.
		/// </summary>
		static Delegate cb_getPlaySounds;
#pragma warning disable 0169
		/// <summary>
		/// Named by the PlaySounds getter's Register attribute.
		/// </summary>
		static Delegate GetGetPlaySoundsHandler ()
		{
			// The Func returns bool for ()Z.
			if (cb_getPlaySounds == null)
				cb_getPlaySounds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPlaySounds);
			return cb_getPlaySounds;
		}

		/// <summary>
		/// Java entry for getPlaySounds.
		/// </summary>
		static bool n_GetPlaySounds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool is returned directly.
			return __this.PlaySounds;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setPlaySounds callback.
		/// </summary>
		static Delegate cb_setPlaySounds_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named by the PlaySounds setter's Register attribute.
		/// </summary>
		static Delegate GetSetPlaySounds_ZHandler ()
		{
			// The bool arrives as the Action's third argument.
			if (cb_setPlaySounds_Z == null)
				cb_setPlaySounds_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPlaySounds_Z);
			return cb_setPlaySounds_Z;
		}

		/// <summary>
		/// Java entry for setPlaySounds; it assigns through the virtual property.
		/// </summary>
		static void n_SetPlaySounds_Z (IntPtr jnienv, IntPtr native__this, bool playSounds)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PlaySounds = playSounds;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for ()Z.
		/// </summary>
		static IntPtr id_getPlaySounds;
		/// <summary>
		/// Setter ID for (Z)V.
		/// </summary>
		static IntPtr id_setPlaySounds_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getPlaySounds' and count(parameter)=0]"
		public virtual unsafe bool PlaySounds {
			// Binds the getter to getPlaySounds.
			[Register ("getPlaySounds", "()Z", "GetGetPlaySoundsHandler")]
			get {
				// Resolved once.
				if (id_getPlaySounds == IntPtr.Zero)
					id_getPlaySounds = JNIEnv.GetMethodID (class_ref, "getPlaySounds", "()Z");
				try {

					// Boolean dispatch using the exact-type test.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getPlaySounds);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPlaySounds", "()Z"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setPlaySounds' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setPlaySounds", "(Z)V", "GetSetPlaySounds_ZHandler")]
			set {
				// Resolved on first write.
				if (id_setPlaySounds_Z == IntPtr.Zero)
					id_setPlaySounds_Z = JNIEnv.GetMethodID (class_ref, "setPlaySounds", "(Z)V");
				try {
					// The bool is packed straight into the argument; no KeepAlive is needed.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setPlaySounds_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPlaySounds", "(Z)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getPreviewSize callback.
		/// </summary>
		static Delegate cb_getPreviewSize;
#pragma warning disable 0169
		/// <summary>
		/// Named by the PreviewSize getter's Register attribute.
		/// </summary>
		static Delegate GetGetPreviewSizeHandler ()
		{
			// Built lazily; the delegate returns an object handle.
			if (cb_getPreviewSize == null)
				cb_getPreviewSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPreviewSize);
			return cb_getPreviewSize;
		}

		/// <summary>
		/// Java entry for getPreviewSize on a subclass.
		/// </summary>
		static IntPtr n_GetPreviewSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.PreviewSize);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getPreviewSize; the property is read-only.
		/// </summary>
		static IntPtr id_getPreviewSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getPreviewSize' and count(parameter)=0]"
		public virtual unsafe global::Com.Telvavo.Cameraview.Size PreviewSize {
			// The Register attribute on the getter names the Java method and its handler.
			[Register ("getPreviewSize", "()Lcom/telvavo/cameraview/Size;", "GetGetPreviewSizeHandler")]
			get {
				// First read resolves the ID.
				if (id_getPreviewSize == IntPtr.Zero)
					id_getPreviewSize = JNIEnv.GetMethodID (class_ref, "getPreviewSize", "()Lcom/telvavo/cameraview/Size;");
				try {

					// Object getter dispatch; the Size wrapper adopts the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallObjectMethod  (Handle, id_getPreviewSize), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPreviewSize", "()Lcom/telvavo/cameraview/Size;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getSessionType callback.
		/// </summary>
		static Delegate cb_getSessionType;
#pragma warning disable 0169
		/// <summary>
		/// Named by the SessionType getter's Register attribute.
		/// </summary>
		static Delegate GetGetSessionTypeHandler ()
		{
			// Created once; returns an object handle.
			if (cb_getSessionType == null)
				cb_getSessionType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionType);
			return cb_getSessionType;
		}

		/// <summary>
		/// Java entry for getSessionType.
		/// </summary>
		static IntPtr n_GetSessionType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Handed back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.SessionType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setSessionType callback.
		/// </summary>
		static Delegate cb_setSessionType_Lcom_telvavo_cameraview_SessionType_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the SessionType setter's Register attribute.
		/// </summary>
		static Delegate GetSetSessionType_Lcom_telvavo_cameraview_SessionType_Handler ()
		{
			// The third Action argument is the SessionType handle.
			if (cb_setSessionType_Lcom_telvavo_cameraview_SessionType_ == null)
				cb_setSessionType_Lcom_telvavo_cameraview_SessionType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSessionType_Lcom_telvavo_cameraview_SessionType_);
			return cb_setSessionType_Lcom_telvavo_cameraview_SessionType_;
		}

		/// <summary>
		/// Java entry for setSessionType; it assigns through the virtual property.
		/// </summary>
		static void n_SetSessionType_Lcom_telvavo_cameraview_SessionType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sessionType)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The reference is borrowed from the Java caller.
			global::Com.Telvavo.Cameraview.SessionType sessionType = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.SessionType> (native_sessionType, JniHandleOwnership.DoNotTransfer);
			__this.SessionType = sessionType;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getSessionType.
		/// </summary>
		static IntPtr id_getSessionType;
		/// <summary>
		/// Setter ID for setSessionType.
		/// </summary>
		static IntPtr id_setSessionType_Lcom_telvavo_cameraview_SessionType_;
		/// <summary>
		/// SessionType is also one of the two inputs of CheckPermissions, which receives it as an
		/// explicit argument rather than reading this property.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.SessionType SessionType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getSessionType' and count(parameter)=0]"
			[Register ("getSessionType", "()Lcom/telvavo/cameraview/SessionType;", "GetGetSessionTypeHandler")]
			get {
				// Looked up once.
				if (id_getSessionType == IntPtr.Zero)
					id_getSessionType = JNIEnv.GetMethodID (class_ref, "getSessionType", "()Lcom/telvavo/cameraview/SessionType;");
				try {

					// Exact-type virtual call or subclass nonvirtual call; the result is adopted
					// by GetObject.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.SessionType> (JNIEnv.CallObjectMethod  (Handle, id_getSessionType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.SessionType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSessionType", "()Lcom/telvavo/cameraview/SessionType;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setSessionType' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.SessionType']]"
			[Register ("setSessionType", "(Lcom/telvavo/cameraview/SessionType;)V", "GetSetSessionType_Lcom_telvavo_cameraview_SessionType_Handler")]
			set {
				// Resolved on first write.
				if (id_setSessionType_Lcom_telvavo_cameraview_SessionType_ == IntPtr.Zero)
					id_setSessionType_Lcom_telvavo_cameraview_SessionType_ = JNIEnv.GetMethodID (class_ref, "setSessionType", "(Lcom/telvavo/cameraview/SessionType;)V");
				try {
					// One stack slot for the SessionType handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSessionType_Lcom_telvavo_cameraview_SessionType_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSessionType", "(Lcom/telvavo/cameraview/SessionType;)V"), __args);
				} finally {
					// Keeps the wrapper alive until Java returns.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getSnapshotSize callback.
		/// </summary>
		static Delegate cb_getSnapshotSize;
#pragma warning disable 0169
		/// <summary>
		/// Named by the SnapshotSize getter's Register attribute.
		/// </summary>
		static Delegate GetGetSnapshotSizeHandler ()
		{
			// Created once; returns an object handle.
			if (cb_getSnapshotSize == null)
				cb_getSnapshotSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSnapshotSize);
			return cb_getSnapshotSize;
		}

		/// <summary>
		/// Java entry for getSnapshotSize.
		/// </summary>
		static IntPtr n_GetSnapshotSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.SnapshotSize);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getSnapshotSize; the property is read-only.
		/// </summary>
		static IntPtr id_getSnapshotSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getSnapshotSize' and count(parameter)=0]"
		public virtual unsafe global::Com.Telvavo.Cameraview.Size SnapshotSize {
			// Binds the getter to getSnapshotSize and its handler.
			[Register ("getSnapshotSize", "()Lcom/telvavo/cameraview/Size;", "GetGetSnapshotSizeHandler")]
			get {
				// First read resolves the ID.
				if (id_getSnapshotSize == IntPtr.Zero)
					id_getSnapshotSize = JNIEnv.GetMethodID (class_ref, "getSnapshotSize", "()Lcom/telvavo/cameraview/Size;");
				try {

					// Same object getter dispatch, yielding a Size wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallObjectMethod  (Handle, id_getSnapshotSize), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSnapshotSize", "()Lcom/telvavo/cameraview/Size;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getVideoCodec callback.
		/// </summary>
		static Delegate cb_getVideoCodec;
#pragma warning disable 0169
		/// <summary>
		/// Named by the VideoCodec getter's Register attribute.
		/// </summary>
		static Delegate GetGetVideoCodecHandler ()
		{
			// Built once; returns an object handle.
			if (cb_getVideoCodec == null)
				cb_getVideoCodec = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVideoCodec);
			return cb_getVideoCodec;
		}

		/// <summary>
		/// Java entry for getVideoCodec.
		/// </summary>
		static IntPtr n_GetVideoCodec (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converted to a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.VideoCodec);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setVideoCodec callback.
		/// </summary>
		static Delegate cb_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the VideoCodec setter's Register attribute.
		/// </summary>
		static Delegate GetSetVideoCodec_Lcom_telvavo_cameraview_VideoCodec_Handler ()
		{
			// The Action receives the codec handle as its third argument.
			if (cb_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_ == null)
				cb_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVideoCodec_Lcom_telvavo_cameraview_VideoCodec_);
			return cb_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_;
		}

		/// <summary>
		/// Java entry for setVideoCodec; the value is wrapped and assigned through the property.
		/// </summary>
		static void n_SetVideoCodec_Lcom_telvavo_cameraview_VideoCodec_ (IntPtr jnienv, IntPtr native__this, IntPtr native_codec)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference, wrapped with DoNotTransfer.
			global::Com.Telvavo.Cameraview.VideoCodec codec = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (native_codec, JniHandleOwnership.DoNotTransfer);
			__this.VideoCodec = codec;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getVideoCodec.
		/// </summary>
		static IntPtr id_getVideoCodec;
		/// <summary>
		/// Setter ID for setVideoCodec.
		/// </summary>
		static IntPtr id_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_;
		/// <summary>
		/// VideoCodec reads and writes are forwarded to Java on every access.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.VideoCodec VideoCodec {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getVideoCodec' and count(parameter)=0]"
			[Register ("getVideoCodec", "()Lcom/telvavo/cameraview/VideoCodec;", "GetGetVideoCodecHandler")]
			get {
				// Resolved once.
				if (id_getVideoCodec == IntPtr.Zero)
					id_getVideoCodec = JNIEnv.GetMethodID (class_ref, "getVideoCodec", "()Lcom/telvavo/cameraview/VideoCodec;");
				try {

					// Object getter dispatch on the exact-type test.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (JNIEnv.CallObjectMethod  (Handle, id_getVideoCodec), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoCodec> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVideoCodec", "()Lcom/telvavo/cameraview/VideoCodec;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setVideoCodec' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.VideoCodec']]"
			[Register ("setVideoCodec", "(Lcom/telvavo/cameraview/VideoCodec;)V", "GetSetVideoCodec_Lcom_telvavo_cameraview_VideoCodec_Handler")]
			set {
				// Resolved on first write.
				if (id_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_ == IntPtr.Zero)
					id_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_ = JNIEnv.GetMethodID (class_ref, "setVideoCodec", "(Lcom/telvavo/cameraview/VideoCodec;)V");
				try {
					// One stack slot holding the codec handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setVideoCodec_Lcom_telvavo_cameraview_VideoCodec_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVideoCodec", "(Lcom/telvavo/cameraview/VideoCodec;)V"), __args);
				} finally {
					// Keeps the wrapper alive for the JNI call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getVideoMaxDuration callback.
		/// </summary>
		static Delegate cb_getVideoMaxDuration;
#pragma warning disable 0169
		/// <summary>
		/// Named by the VideoMaxDuration getter's Register attribute.
		/// </summary>
		static Delegate GetGetVideoMaxDurationHandler ()
		{
			// The Func returns int for ()I.
			if (cb_getVideoMaxDuration == null)
				cb_getVideoMaxDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVideoMaxDuration);
			return cb_getVideoMaxDuration;
		}

		/// <summary>
		/// Java entry for getVideoMaxDuration.
		/// </summary>
		static int n_GetVideoMaxDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned by value.
			return __this.VideoMaxDuration;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setVideoMaxDuration callback.
		/// </summary>
		static Delegate cb_setVideoMaxDuration_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the setter's Register attribute.
		/// </summary>
		static Delegate GetSetVideoMaxDuration_IHandler ()
		{
			// The int arrives as the Action's third argument.
			if (cb_setVideoMaxDuration_I == null)
				cb_setVideoMaxDuration_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetVideoMaxDuration_I);
			return cb_setVideoMaxDuration_I;
		}

		/// <summary>
		/// Java entry for setVideoMaxDuration; the int is assigned through the virtual property
		/// unchanged.
		/// </summary>
		static void n_SetVideoMaxDuration_I (IntPtr jnienv, IntPtr native__this, int videoMaxDurationMillis)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.VideoMaxDuration = videoMaxDurationMillis;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for ()I.
		/// </summary>
		static IntPtr id_getVideoMaxDuration;
		/// <summary>
		/// Setter ID for (I)V.
		/// </summary>
		static IntPtr id_setVideoMaxDuration_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getVideoMaxDuration' and count(parameter)=0]"
		public virtual unsafe int VideoMaxDuration {
			// Binds the getter to getVideoMaxDuration.
			[Register ("getVideoMaxDuration", "()I", "GetGetVideoMaxDurationHandler")]
			get {
				// Looked up once.
				if (id_getVideoMaxDuration == IntPtr.Zero)
					id_getVideoMaxDuration = JNIEnv.GetMethodID (class_ref, "getVideoMaxDuration", "()I");
				try {

					// Int getter dispatch on the exact-type test.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getVideoMaxDuration);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVideoMaxDuration", "()I"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setVideoMaxDuration' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setVideoMaxDuration", "(I)V", "GetSetVideoMaxDuration_IHandler")]
			set {
				// Resolved on first write.
				if (id_setVideoMaxDuration_I == IntPtr.Zero)
					id_setVideoMaxDuration_I = JNIEnv.GetMethodID (class_ref, "setVideoMaxDuration", "(I)V");
				try {
					// The value is a 32-bit Java int and is not checked here; zero and negative
					// values go to Java as given.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setVideoMaxDuration_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVideoMaxDuration", "(I)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getVideoMaxSize callback.
		/// </summary>
		static Delegate cb_getVideoMaxSize;
#pragma warning disable 0169
		/// <summary>
		/// Named by the VideoMaxSize getter's Register attribute.
		/// </summary>
		static Delegate GetGetVideoMaxSizeHandler ()
		{
			// The Func returns long, matching the ()J signature.
			if (cb_getVideoMaxSize == null)
				cb_getVideoMaxSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetVideoMaxSize);
			return cb_getVideoMaxSize;
		}

		/// <summary>
		/// Java entry for getVideoMaxSize.
		/// </summary>
		static long n_GetVideoMaxSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned by value.
			return __this.VideoMaxSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setVideoMaxSize callback; _J is the JNI code for long.
		/// </summary>
		static Delegate cb_setVideoMaxSize_J;
#pragma warning disable 0169
		/// <summary>
		/// Named by the setter's Register attribute.
		/// </summary>
		static Delegate GetSetVideoMaxSize_JHandler ()
		{
			// The Action's third argument is the 64-bit value.
			if (cb_setVideoMaxSize_J == null)
				cb_setVideoMaxSize_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetVideoMaxSize_J);
			return cb_setVideoMaxSize_J;
		}

		/// <summary>
		/// Java entry for setVideoMaxSize; it assigns through the virtual property.
		/// </summary>
		static void n_SetVideoMaxSize_J (IntPtr jnienv, IntPtr native__this, long videoMaxSizeInBytes)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.VideoMaxSize = videoMaxSizeInBytes;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for ()J.
		/// </summary>
		static IntPtr id_getVideoMaxSize;
		/// <summary>
		/// Setter ID for (J)V.
		/// </summary>
		static IntPtr id_setVideoMaxSize_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getVideoMaxSize' and count(parameter)=0]"
		public virtual unsafe long VideoMaxSize {
			// Binds the getter to getVideoMaxSize.
			[Register ("getVideoMaxSize", "()J", "GetGetVideoMaxSizeHandler")]
			get {
				// Resolved once.
				if (id_getVideoMaxSize == IntPtr.Zero)
					id_getVideoMaxSize = JNIEnv.GetMethodID (class_ref, "getVideoMaxSize", "()J");
				try {

					// Long getter dispatch: CallLongMethod or its nonvirtual form for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getVideoMaxSize);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVideoMaxSize", "()J"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setVideoMaxSize' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setVideoMaxSize", "(J)V", "GetSetVideoMaxSize_JHandler")]
			set {
				// Resolved on first write.
				if (id_setVideoMaxSize_J == IntPtr.Zero)
					id_setVideoMaxSize_J = JNIEnv.GetMethodID (class_ref, "setVideoMaxSize", "(J)V");
				try {
					// Java long and C# long are both 64-bit, so the full range passes unchanged;
					// there is no validation on this side.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setVideoMaxSize_J, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVideoMaxSize", "(J)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getVideoQuality callback.
		/// </summary>
		static Delegate cb_getVideoQuality;
#pragma warning disable 0169
		/// <summary>
		/// Named by the VideoQuality getter's Register attribute.
		/// </summary>
		static Delegate GetGetVideoQualityHandler ()
		{
			// Built lazily; returns an object handle.
			if (cb_getVideoQuality == null)
				cb_getVideoQuality = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVideoQuality);
			return cb_getVideoQuality;
		}

		/// <summary>
		/// Java entry for getVideoQuality.
		/// </summary>
		static IntPtr n_GetVideoQuality (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.VideoQuality);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setVideoQuality callback.
		/// </summary>
		static Delegate cb_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the VideoQuality setter's Register attribute.
		/// </summary>
		static Delegate GetSetVideoQuality_Lcom_telvavo_cameraview_VideoQuality_Handler ()
		{
			// The third Action argument is the VideoQuality handle.
			if (cb_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_ == null)
				cb_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVideoQuality_Lcom_telvavo_cameraview_VideoQuality_);
			return cb_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_;
		}

		/// <summary>
		/// Java entry for setVideoQuality; it assigns through the virtual property.
		/// </summary>
		static void n_SetVideoQuality_Lcom_telvavo_cameraview_VideoQuality_ (IntPtr jnienv, IntPtr native__this, IntPtr native_videoQuality)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed from the Java caller.
			global::Com.Telvavo.Cameraview.VideoQuality videoQuality = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (native_videoQuality, JniHandleOwnership.DoNotTransfer);
			__this.VideoQuality = videoQuality;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getVideoQuality.
		/// </summary>
		static IntPtr id_getVideoQuality;
		/// <summary>
		/// Setter ID for setVideoQuality.
		/// </summary>
		static IntPtr id_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_;
		/// <summary>
		/// VideoQuality is forwarded to Java on each access.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.VideoQuality VideoQuality {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getVideoQuality' and count(parameter)=0]"
			[Register ("getVideoQuality", "()Lcom/telvavo/cameraview/VideoQuality;", "GetGetVideoQualityHandler")]
			get {
				// Resolved once.
				if (id_getVideoQuality == IntPtr.Zero)
					id_getVideoQuality = JNIEnv.GetMethodID (class_ref, "getVideoQuality", "()Lcom/telvavo/cameraview/VideoQuality;");
				try {

					// Object getter dispatch on the exact-type test.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (JNIEnv.CallObjectMethod  (Handle, id_getVideoQuality), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.VideoQuality> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVideoQuality", "()Lcom/telvavo/cameraview/VideoQuality;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setVideoQuality' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.VideoQuality']]"
			[Register ("setVideoQuality", "(Lcom/telvavo/cameraview/VideoQuality;)V", "GetSetVideoQuality_Lcom_telvavo_cameraview_VideoQuality_Handler")]
			set {
				// Resolved on first write.
				if (id_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_ == IntPtr.Zero)
					id_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_ = JNIEnv.GetMethodID (class_ref, "setVideoQuality", "(Lcom/telvavo/cameraview/VideoQuality;)V");
				try {
					// One stack slot holding the VideoQuality handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setVideoQuality_Lcom_telvavo_cameraview_VideoQuality_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVideoQuality", "(Lcom/telvavo/cameraview/VideoQuality;)V"), __args);
				} finally {
					// Keeps the wrapper alive during the call.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getWhiteBalance callback.
		/// </summary>
		static Delegate cb_getWhiteBalance;
#pragma warning disable 0169
		/// <summary>
		/// Named by the WhiteBalance getter's Register attribute.
		/// </summary>
		static Delegate GetGetWhiteBalanceHandler ()
		{
			// Built once; returns an object handle.
			if (cb_getWhiteBalance == null)
				cb_getWhiteBalance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWhiteBalance);
			return cb_getWhiteBalance;
		}

		/// <summary>
		/// Java entry for getWhiteBalance.
		/// </summary>
		static IntPtr n_GetWhiteBalance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.WhiteBalance);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setWhiteBalance callback.
		/// </summary>
		static Delegate cb_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the WhiteBalance setter's Register attribute.
		/// </summary>
		static Delegate GetSetWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_Handler ()
		{
			// The Action's third argument is the WhiteBalance handle.
			if (cb_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_ == null)
				cb_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_);
			return cb_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_;
		}

		/// <summary>
		/// Java entry for setWhiteBalance; it assigns through the virtual property.
		/// </summary>
		static void n_SetWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_ (IntPtr jnienv, IntPtr native__this, IntPtr native_whiteBalance)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The caller keeps ownership of the reference.
			global::Com.Telvavo.Cameraview.WhiteBalance whiteBalance = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (native_whiteBalance, JniHandleOwnership.DoNotTransfer);
			__this.WhiteBalance = whiteBalance;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getWhiteBalance.
		/// </summary>
		static IntPtr id_getWhiteBalance;
		/// <summary>
		/// Setter ID for setWhiteBalance.
		/// </summary>
		static IntPtr id_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_;
		/// <summary>
		/// WhiteBalance is read and written on the Java object each time.
		/// </summary>
		public virtual unsafe global::Com.Telvavo.Cameraview.WhiteBalance WhiteBalance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getWhiteBalance' and count(parameter)=0]"
			[Register ("getWhiteBalance", "()Lcom/telvavo/cameraview/WhiteBalance;", "GetGetWhiteBalanceHandler")]
			get {
				// Looked up once.
				if (id_getWhiteBalance == IntPtr.Zero)
					id_getWhiteBalance = JNIEnv.GetMethodID (class_ref, "getWhiteBalance", "()Lcom/telvavo/cameraview/WhiteBalance;");
				try {

					// Object getter dispatch on the exact-type test.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (JNIEnv.CallObjectMethod  (Handle, id_getWhiteBalance), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.WhiteBalance> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWhiteBalance", "()Lcom/telvavo/cameraview/WhiteBalance;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setWhiteBalance' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.WhiteBalance']]"
			[Register ("setWhiteBalance", "(Lcom/telvavo/cameraview/WhiteBalance;)V", "GetSetWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_Handler")]
			set {
				// Resolved on first write.
				if (id_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_ == IntPtr.Zero)
					id_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_ = JNIEnv.GetMethodID (class_ref, "setWhiteBalance", "(Lcom/telvavo/cameraview/WhiteBalance;)V");
				try {
					// One stack slot for the handle.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setWhiteBalance_Lcom_telvavo_cameraview_WhiteBalance_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWhiteBalance", "(Lcom/telvavo/cameraview/WhiteBalance;)V"), __args);
				} finally {
					// Keeps the wrapper alive until setWhiteBalance returns.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getZoom callback.
		/// </summary>
		static Delegate cb_getZoom;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Zoom getter's Register attribute.
		/// </summary>
		static Delegate GetGetZoomHandler ()
		{
			// The Func returns float for ()F.
			if (cb_getZoom == null)
				cb_getZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetZoom);
			return cb_getZoom;
		}

		/// <summary>
		/// Java entry for getZoom.
		/// </summary>
		static float n_GetZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned by value.
			return __this.Zoom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setZoom callback.
		/// </summary>
		static Delegate cb_setZoom_F;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Zoom setter's Register attribute.
		/// </summary>
		static Delegate GetSetZoom_FHandler ()
		{
			// The float arrives as the Action's third argument.
			if (cb_setZoom_F == null)
				cb_setZoom_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetZoom_F);
			return cb_setZoom_F;
		}

		/// <summary>
		/// Java entry for setZoom; it assigns through the virtual property.
		/// </summary>
		static void n_SetZoom_F (IntPtr jnienv, IntPtr native__this, float zoom)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Zoom = zoom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for ()F.
		/// </summary>
		static IntPtr id_getZoom;
		/// <summary>
		/// Setter ID for (F)V.
		/// </summary>
		static IntPtr id_setZoom_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getZoom' and count(parameter)=0]"
		public virtual unsafe float Zoom {
			// Binds the getter to getZoom.
			[Register ("getZoom", "()F", "GetGetZoomHandler")]
			get {
				// Resolved once.
				if (id_getZoom == IntPtr.Zero)
					id_getZoom = JNIEnv.GetMethodID (class_ref, "getZoom", "()F");
				try {

					// Float getter dispatch on the exact-type test.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getZoom);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getZoom", "()F"));
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setZoom' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setZoom", "(F)V", "GetSetZoom_FHandler")]
			set {
				// Resolved on first write.
				if (id_setZoom_F == IntPtr.Zero)
					id_setZoom_F = JNIEnv.GetMethodID (class_ref, "setZoom", "(F)V");
				try {
					// The float is passed as given, with no clamping or range check on this side.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					// Void dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setZoom_F, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setZoom", "(F)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the addCameraListener callback.
		/// </summary>
		static Delegate cb_addCameraListener_Lcom_telvavo_cameraview_CameraListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on AddCameraListener.
		/// </summary>
		static Delegate GetAddCameraListener_Lcom_telvavo_cameraview_CameraListener_Handler ()
		{
			// The Action's third argument is the listener handle.
			if (cb_addCameraListener_Lcom_telvavo_cameraview_CameraListener_ == null)
				cb_addCameraListener_Lcom_telvavo_cameraview_CameraListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCameraListener_Lcom_telvavo_cameraview_CameraListener_);
			return cb_addCameraListener_Lcom_telvavo_cameraview_CameraListener_;
		}

		/// <summary>
		/// Java entry for addCameraListener on a Java subclass; it calls the virtual C# method so
		/// an override can intercept the registration.
		/// </summary>
		static void n_AddCameraListener_Lcom_telvavo_cameraview_CameraListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cameraListener)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener reference is borrowed from the Java caller.
			global::Com.Telvavo.Cameraview.CameraListener cameraListener = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (native_cameraListener, JniHandleOwnership.DoNotTransfer);
			__this.AddCameraListener (cameraListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for addCameraListener.
		/// </summary>
		static IntPtr id_addCameraListener_Lcom_telvavo_cameraview_CameraListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='addCameraListener' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.CameraListener']]"
		[Register ("addCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V", "GetAddCameraListener_Lcom_telvavo_cameraview_CameraListener_Handler")]
		public virtual unsafe void AddCameraListener (global::Com.Telvavo.Cameraview.CameraListener cameraListener)
		{
			// Resolved on the first call.
			if (id_addCameraListener_Lcom_telvavo_cameraview_CameraListener_ == IntPtr.Zero)
				id_addCameraListener_Lcom_telvavo_cameraview_CameraListener_ = JNIEnv.GetMethodID (class_ref, "addCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V");
			try {
				// The listener is passed only as its Java handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (cameraListener);

				// An exact CameraView calls addCameraListener virtually; a subclass calls
				// CameraView's Java method nonvirtually so a base call from an override does not
				// re-enter it.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_addCameraListener_Lcom_telvavo_cameraview_CameraListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V"), __args);
			} finally {
				// Keeps the listener wrapper alive until Java has received its handle.
				GC.KeepAlive (cameraListener);
			}
		}

		/// <summary>
		/// Delegate cache for the addFrameProcessor callback.
		/// </summary>
		static Delegate cb_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on AddFrameProcessor.
		/// </summary>
		static Delegate GetAddFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_Handler ()
		{
			// The Action's third argument is the processor handle.
			if (cb_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ == null)
				cb_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_);
			return cb_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_;
		}

		/// <summary>
		/// Java entry for addFrameProcessor; it forwards to the virtual C# method.
		/// </summary>
		static void n_AddFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_processor)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject is asked for the IFrameProcessor interface type, so the Java object is
			// exposed through that interface.
			global::Com.Telvavo.Cameraview.IFrameProcessor processor = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.IFrameProcessor> (native_processor, JniHandleOwnership.DoNotTransfer);
			__this.AddFrameProcessor (processor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for addFrameProcessor; the Java parameter type is FrameProcessor while
		/// the C# one is IFrameProcessor.
		/// </summary>
		static IntPtr id_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='addFrameProcessor' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.FrameProcessor']]"
		[Register ("addFrameProcessor", "(Lcom/telvavo/cameraview/FrameProcessor;)V", "GetAddFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_Handler")]
		public virtual unsafe void AddFrameProcessor (global::Com.Telvavo.Cameraview.IFrameProcessor processor)
		{
			// Resolved once.
			if (id_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ == IntPtr.Zero)
				id_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ = JNIEnv.GetMethodID (class_ref, "addFrameProcessor", "(Lcom/telvavo/cameraview/FrameProcessor;)V");
			try {
				// The processor's Java handle goes into a single stack slot.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (processor);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_addFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFrameProcessor", "(Lcom/telvavo/cameraview/FrameProcessor;)V"), __args);
			} finally {
				// Keeps the processor wrapper alive during the call.
				GC.KeepAlive (processor);
			}
		}

		/// <summary>
		/// Delegate cache for the capturePicture callback.
		/// </summary>
		static Delegate cb_capturePicture;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on CapturePicture.
		/// </summary>
		static Delegate GetCapturePictureHandler ()
		{
			// The Action has no extra arguments, matching ()V.
			if (cb_capturePicture == null)
				cb_capturePicture = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CapturePicture);
			return cb_capturePicture;
		}

		/// <summary>
		/// Java entry for capturePicture on a Java subclass; it calls the virtual C# method.
		/// </summary>
		static void n_CapturePicture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CapturePicture ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for capturePicture.
		/// </summary>
		static IntPtr id_capturePicture;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='capturePicture' and count(parameter)=0]"
		[Register ("capturePicture", "()V", "GetCapturePictureHandler")]
		public virtual void CapturePicture ()
		{
			// Resolved on first call; the method needs no argument array and is therefore not
			// unsafe.
			if (id_capturePicture == IntPtr.Zero)
				id_capturePicture = JNIEnv.GetMethodID (class_ref, "capturePicture", "()V");
			try {

				// Virtual call for an exact CameraView, nonvirtual call on ThresholdClass for
				// subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_capturePicture);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "capturePicture", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the captureSnapshot callback.
		/// </summary>
		static Delegate cb_captureSnapshot;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on CaptureSnapshot.
		/// </summary>
		static Delegate GetCaptureSnapshotHandler ()
		{
			// No-argument Action for ()V.
			if (cb_captureSnapshot == null)
				cb_captureSnapshot = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CaptureSnapshot);
			return cb_captureSnapshot;
		}

		/// <summary>
		/// Java entry for captureSnapshot; it calls the virtual C# method.
		/// </summary>
		static void n_CaptureSnapshot (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CaptureSnapshot ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for captureSnapshot, separate from capturePicture.
		/// </summary>
		static IntPtr id_captureSnapshot;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='captureSnapshot' and count(parameter)=0]"
		[Register ("captureSnapshot", "()V", "GetCaptureSnapshotHandler")]
		public virtual void CaptureSnapshot ()
		{
			// Resolved once.
			if (id_captureSnapshot == IntPtr.Zero)
				id_captureSnapshot = JNIEnv.GetMethodID (class_ref, "captureSnapshot", "()V");
			try {

				// Same dispatch rule as CapturePicture.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_captureSnapshot);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "captureSnapshot", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the checkPermissions callback.
		/// </summary>
		static Delegate cb_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on CheckPermissions; this is how a protected C# override
		/// can answer Java.
		/// </summary>
		static Delegate GetCheckPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_Handler ()
		{
			// The Func takes two object handles and returns bool, matching the two-argument Z
			// signature.
			if (cb_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_ == null)
				cb_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_CheckPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_);
			return cb_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_;
		}

		/// <summary>
		/// Java entry for checkPermissions. It wraps both arguments, calls the virtual C# method
		/// and returns its bool.
		/// </summary>
		static bool n_CheckPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sessionType, IntPtr native_audio)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both argument references are borrowed from the Java caller.
			global::Com.Telvavo.Cameraview.SessionType sessionType = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.SessionType> (native_sessionType, JniHandleOwnership.DoNotTransfer);
			global::Com.Telvavo.Cameraview.Audio audio = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Audio> (native_audio, JniHandleOwnership.DoNotTransfer);
			// The result is captured before returning so Java receives exactly what the C# method
			// produced.
			bool __ret = __this.CheckPermissions (sessionType, audio);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the two-argument checkPermissions.
		/// </summary>
		static IntPtr id_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='checkPermissions' and count(parameter)=2 and parameter[1][@type='com.telvavo.cameraview.SessionType'] and parameter[2][@type='com.telvavo.cameraview.Audio']]"
		[Register ("checkPermissions", "(Lcom/telvavo/cameraview/SessionType;Lcom/telvavo/cameraview/Audio;)Z", "GetCheckPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_Handler")]
		protected virtual unsafe bool CheckPermissions (global::Com.Telvavo.Cameraview.SessionType sessionType, global::Com.Telvavo.Cameraview.Audio audio)
		{
			// Resolved on first call.
			if (id_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_ == IntPtr.Zero)
				id_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_ = JNIEnv.GetMethodID (class_ref, "checkPermissions", "(Lcom/telvavo/cameraview/SessionType;Lcom/telvavo/cameraview/Audio;)Z");
			try {
				// Two stack slots in Java parameter order: session type, then audio.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (sessionType);
				__args [1] = new JValue (audio);

				// Declared outside the branches so both dispatch paths fill the same result.
				bool __ret;
				// Virtual boolean call for an exact CameraView; nonvirtual on ThresholdClass for
				// subclasses, so an override calling base does not loop.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_checkPermissions_Lcom_telvavo_cameraview_SessionType_Lcom_telvavo_cameraview_Audio_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkPermissions", "(Lcom/telvavo/cameraview/SessionType;Lcom/telvavo/cameraview/Audio;)Z"), __args);
				// Returned from inside try so the finally block still keeps both arguments alive
				// until after the JNI call.
				return __ret;
			} finally {
				// Both wrappers were passed only as raw handles and stay alive until Java returns.
				GC.KeepAlive (sessionType);
				GC.KeepAlive (audio);
			}
		}

		/// <summary>
		/// Delegate cache for the clearCameraListeners callback.
		/// </summary>
		static Delegate cb_clearCameraListeners;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ClearCameraListeners.
		/// </summary>
		static Delegate GetClearCameraListenersHandler ()
		{
			// No-argument Action for ()V.
			if (cb_clearCameraListeners == null)
				cb_clearCameraListeners = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearCameraListeners);
			return cb_clearCameraListeners;
		}

		/// <summary>
		/// Java entry for clearCameraListeners; it calls the virtual C# method.
		/// </summary>
		static void n_ClearCameraListeners (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearCameraListeners ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for clearCameraListeners.
		/// </summary>
		static IntPtr id_clearCameraListeners;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='clearCameraListeners' and count(parameter)=0]"
		[Register ("clearCameraListeners", "()V", "GetClearCameraListenersHandler")]
		public virtual void ClearCameraListeners ()
		{
			// Resolved once.
			if (id_clearCameraListeners == IntPtr.Zero)
				id_clearCameraListeners = JNIEnv.GetMethodID (class_ref, "clearCameraListeners", "()V");
			try {

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearCameraListeners);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearCameraListeners", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the clearFrameProcessors callback.
		/// </summary>
		static Delegate cb_clearFrameProcessors;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ClearFrameProcessors.
		/// </summary>
		static Delegate GetClearFrameProcessorsHandler ()
		{
			// No-argument Action.
			if (cb_clearFrameProcessors == null)
				cb_clearFrameProcessors = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearFrameProcessors);
			return cb_clearFrameProcessors;
		}

		/// <summary>
		/// Java entry for clearFrameProcessors.
		/// </summary>
		static void n_ClearFrameProcessors (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearFrameProcessors ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for clearFrameProcessors.
		/// </summary>
		static IntPtr id_clearFrameProcessors;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='clearFrameProcessors' and count(parameter)=0]"
		[Register ("clearFrameProcessors", "()V", "GetClearFrameProcessorsHandler")]
		public virtual void ClearFrameProcessors ()
		{
			// Resolved on first call.
			if (id_clearFrameProcessors == IntPtr.Zero)
				id_clearFrameProcessors = JNIEnv.GetMethodID (class_ref, "clearFrameProcessors", "()V");
			try {

				// Same void dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearFrameProcessors);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearFrameProcessors", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the clearGesture callback.
		/// </summary>
		static Delegate cb_clearGesture_Lcom_telvavo_cameraview_Gesture_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ClearGesture.
		/// </summary>
		static Delegate GetClearGesture_Lcom_telvavo_cameraview_Gesture_Handler ()
		{
			// The Action's third argument is the Gesture handle.
			if (cb_clearGesture_Lcom_telvavo_cameraview_Gesture_ == null)
				cb_clearGesture_Lcom_telvavo_cameraview_Gesture_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ClearGesture_Lcom_telvavo_cameraview_Gesture_);
			return cb_clearGesture_Lcom_telvavo_cameraview_Gesture_;
		}

		/// <summary>
		/// Java entry for clearGesture; it forwards the wrapped gesture to the virtual C# method.
		/// </summary>
		static void n_ClearGesture_Lcom_telvavo_cameraview_Gesture_ (IntPtr jnienv, IntPtr native__this, IntPtr native_gesture)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference, wrapped with DoNotTransfer.
			global::Com.Telvavo.Cameraview.Gesture gesture = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Gesture> (native_gesture, JniHandleOwnership.DoNotTransfer);
			__this.ClearGesture (gesture);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for clearGesture.
		/// </summary>
		static IntPtr id_clearGesture_Lcom_telvavo_cameraview_Gesture_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='clearGesture' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Gesture']]"
		[Register ("clearGesture", "(Lcom/telvavo/cameraview/Gesture;)V", "GetClearGesture_Lcom_telvavo_cameraview_Gesture_Handler")]
		public virtual unsafe void ClearGesture (global::Com.Telvavo.Cameraview.Gesture gesture)
		{
			// Resolved once.
			if (id_clearGesture_Lcom_telvavo_cameraview_Gesture_ == IntPtr.Zero)
				id_clearGesture_Lcom_telvavo_cameraview_Gesture_ = JNIEnv.GetMethodID (class_ref, "clearGesture", "(Lcom/telvavo/cameraview/Gesture;)V");
			try {
				// One stack slot holding the gesture handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (gesture);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_clearGesture_Lcom_telvavo_cameraview_Gesture_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearGesture", "(Lcom/telvavo/cameraview/Gesture;)V"), __args);
			} finally {
				// Keeps the gesture wrapper alive for the call.
				GC.KeepAlive (gesture);
			}
		}

		/// <summary>
		/// Delegate cache for the destroy callback.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Destroy.
		/// </summary>
		static Delegate GetDestroyHandler ()
		{
			// No-argument Action.
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Java entry for destroy; it calls the virtual C# method so an override runs.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for destroy.
		/// </summary>
		static IntPtr id_destroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual void Destroy ()
		{
			// Resolved once; the C# wrapper itself is not disposed by this call, only the Java
			// method runs.
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			try {

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_destroy);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroy", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the getGestureAction callback.
		/// </summary>
		static Delegate cb_getGestureAction_Lcom_telvavo_cameraview_Gesture_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on GetGestureAction.
		/// </summary>
		static Delegate GetGetGestureAction_Lcom_telvavo_cameraview_Gesture_Handler ()
		{
			// The Func takes the gesture handle and returns the action handle.
			if (cb_getGestureAction_Lcom_telvavo_cameraview_Gesture_ == null)
				cb_getGestureAction_Lcom_telvavo_cameraview_Gesture_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetGestureAction_Lcom_telvavo_cameraview_Gesture_);
			return cb_getGestureAction_Lcom_telvavo_cameraview_Gesture_;
		}

		/// <summary>
		/// Java entry for getGestureAction; it wraps the gesture, calls the virtual C# method and
		/// returns the result to Java.
		/// </summary>
		static IntPtr n_GetGestureAction_Lcom_telvavo_cameraview_Gesture_ (IntPtr jnienv, IntPtr native__this, IntPtr native_gesture)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The gesture reference is borrowed from the caller.
			global::Com.Telvavo.Cameraview.Gesture gesture = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Gesture> (native_gesture, JniHandleOwnership.DoNotTransfer);
			global::Com.Telvavo.Cameraview.GestureAction __ret = __this.GetGestureAction (gesture);
			// The returned action goes back as a fresh local reference for Java to own.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getGestureAction.
		/// </summary>
		static IntPtr id_getGestureAction_Lcom_telvavo_cameraview_Gesture_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='getGestureAction' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Gesture']]"
		[Register ("getGestureAction", "(Lcom/telvavo/cameraview/Gesture;)Lcom/telvavo/cameraview/GestureAction;", "GetGetGestureAction_Lcom_telvavo_cameraview_Gesture_Handler")]
		public virtual unsafe global::Com.Telvavo.Cameraview.GestureAction GetGestureAction (global::Com.Telvavo.Cameraview.Gesture gesture)
		{
			// Resolved once.
			if (id_getGestureAction_Lcom_telvavo_cameraview_Gesture_ == IntPtr.Zero)
				id_getGestureAction_Lcom_telvavo_cameraview_Gesture_ = JNIEnv.GetMethodID (class_ref, "getGestureAction", "(Lcom/telvavo/cameraview/Gesture;)Lcom/telvavo/cameraview/GestureAction;");
			try {
				// One stack slot for the gesture handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (gesture);

				// Virtual or nonvirtual object call depending on the exact-type test; GetObject
				// adopts the returned reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.GestureAction> (JNIEnv.CallObjectMethod  (Handle, id_getGestureAction_Lcom_telvavo_cameraview_Gesture_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.GestureAction> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGestureAction", "(Lcom/telvavo/cameraview/Gesture;)Lcom/telvavo/cameraview/GestureAction;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the gesture wrapper alive until the result has come back.
				GC.KeepAlive (gesture);
			}
		}

		/// <summary>
		/// Delegate cache for the instantiatePreview callback.
		/// </summary>
		static Delegate cb_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on InstantiatePreview; this lets a protected C# override
		/// supply the preview when Java asks for it.
		/// </summary>
		static Delegate GetInstantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_Handler ()
		{
			// The Func takes the context and container handles and returns the preview handle.
			if (cb_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_ == null)
				cb_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_InstantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_);
			return cb_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// Java entry for instantiatePreview. It wraps both arguments, calls the virtual C# method
		/// and returns its CameraPreview to Java.
		/// </summary>
		static IntPtr n_InstantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_container)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The container reference is also borrowed, not adopted.
			global::Android.Views.ViewGroup container = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_container, JniHandleOwnership.DoNotTransfer);
			global::Com.Telvavo.Cameraview.CameraPreview __ret = __this.InstantiatePreview (context, container);
			// The preview is returned as a new local reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for instantiatePreview.
		/// </summary>
		static IntPtr id_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='instantiatePreview' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.view.ViewGroup']]"
		[Register ("instantiatePreview", "(Landroid/content/Context;Landroid/view/ViewGroup;)Lcom/telvavo/cameraview/CameraPreview;", "GetInstantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_Handler")]
		protected virtual unsafe global::Com.Telvavo.Cameraview.CameraPreview InstantiatePreview (global::Android.Content.Context context, global::Android.Views.ViewGroup container)
		{
			// Resolved on first call.
			if (id_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_ == IntPtr.Zero)
				id_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_ = JNIEnv.GetMethodID (class_ref, "instantiatePreview", "(Landroid/content/Context;Landroid/view/ViewGroup;)Lcom/telvavo/cameraview/CameraPreview;");
			try {
				// Two stack slots in Java order: context, then container.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (container);

				// Object call dispatch on the exact-type test; the returned reference is adopted
				// into a CameraPreview wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraPreview> (JNIEnv.CallObjectMethod  (Handle, id_instantiatePreview_Landroid_content_Context_Landroid_view_ViewGroup_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraPreview> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "instantiatePreview", "(Landroid/content/Context;Landroid/view/ViewGroup;)Lcom/telvavo/cameraview/CameraPreview;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments stay alive until Java has returned the preview.
				GC.KeepAlive (context);
				GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Delegate cache for the mapGesture callback.
		/// </summary>
		static Delegate cb_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on MapGesture.
		/// </summary>
		static Delegate GetMapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_Handler ()
		{
			// The Func takes gesture and action handles and returns bool.
			if (cb_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_ == null)
				cb_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_MapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_);
			return cb_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_;
		}

		/// <summary>
		/// Java entry for mapGesture; it calls the virtual C# method and returns its bool.
		/// </summary>
		static bool n_MapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_gesture, IntPtr native_action)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telvavo.Cameraview.Gesture gesture = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Gesture> (native_gesture, JniHandleOwnership.DoNotTransfer);
			// The action reference is borrowed from the Java caller, like the gesture.
			global::Com.Telvavo.Cameraview.GestureAction action = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.GestureAction> (native_action, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.MapGesture (gesture, action);
			// Returned by value; no reference conversion.
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for mapGesture.
		/// </summary>
		static IntPtr id_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='mapGesture' and count(parameter)=2 and parameter[1][@type='com.telvavo.cameraview.Gesture'] and parameter[2][@type='com.telvavo.cameraview.GestureAction']]"
		[Register ("mapGesture", "(Lcom/telvavo/cameraview/Gesture;Lcom/telvavo/cameraview/GestureAction;)Z", "GetMapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_Handler")]
		public virtual unsafe bool MapGesture (global::Com.Telvavo.Cameraview.Gesture gesture, global::Com.Telvavo.Cameraview.GestureAction action)
		{
			// Resolved once.
			if (id_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_ == IntPtr.Zero)
				id_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_ = JNIEnv.GetMethodID (class_ref, "mapGesture", "(Lcom/telvavo/cameraview/Gesture;Lcom/telvavo/cameraview/GestureAction;)Z");
			try {
				// Two stack slots: gesture first, then action, in signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (gesture);
				__args [1] = new JValue (action);

				// Filled by whichever dispatch branch runs.
				bool __ret;
				// Virtual boolean call for an exact CameraView; nonvirtual on ThresholdClass for
				// subclasses.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_mapGesture_Lcom_telvavo_cameraview_Gesture_Lcom_telvavo_cameraview_GestureAction_, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "mapGesture", "(Lcom/telvavo/cameraview/Gesture;Lcom/telvavo/cameraview/GestureAction;)Z"), __args);
				// Returned inside try so the KeepAlive calls still run after the JNI call.
				return __ret;
			} finally {
				// Both wrappers stay alive until Java returns.
				GC.KeepAlive (gesture);
				GC.KeepAlive (action);
			}
		}

		/// <summary>
		/// Delegate cache for the removeCameraListener callback.
		/// </summary>
		static Delegate cb_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on RemoveCameraListener.
		/// </summary>
		static Delegate GetRemoveCameraListener_Lcom_telvavo_cameraview_CameraListener_Handler ()
		{
			// The Action's third argument is the listener handle.
			if (cb_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_ == null)
				cb_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveCameraListener_Lcom_telvavo_cameraview_CameraListener_);
			return cb_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_;
		}

		/// <summary>
		/// Java entry for removeCameraListener; it calls the virtual C# method.
		/// </summary>
		static void n_RemoveCameraListener_Lcom_telvavo_cameraview_CameraListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cameraListener)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed listener reference.
			global::Com.Telvavo.Cameraview.CameraListener cameraListener = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (native_cameraListener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveCameraListener (cameraListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for removeCameraListener.
		/// </summary>
		static IntPtr id_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='removeCameraListener' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.CameraListener']]"
		[Register ("removeCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V", "GetRemoveCameraListener_Lcom_telvavo_cameraview_CameraListener_Handler")]
		public virtual unsafe void RemoveCameraListener (global::Com.Telvavo.Cameraview.CameraListener cameraListener)
		{
			// Resolved once.
			if (id_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_ == IntPtr.Zero)
				id_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_ = JNIEnv.GetMethodID (class_ref, "removeCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V");
			try {
				// The listener is passed as its Java handle, so Java matches it against registered
				// listeners by Java identity, not by the C# wrapper.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (cameraListener);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_removeCameraListener_Lcom_telvavo_cameraview_CameraListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V"), __args);
			} finally {
				// Keeps the listener wrapper alive for the call.
				GC.KeepAlive (cameraListener);
			}
		}

		/// <summary>
		/// Delegate cache for the removeFrameProcessor callback.
		/// </summary>
		static Delegate cb_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on RemoveFrameProcessor.
		/// </summary>
		static Delegate GetRemoveFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_Handler ()
		{
			// The Action's third argument is the processor handle.
			if (cb_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ == null)
				cb_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_);
			return cb_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_;
		}

		/// <summary>
		/// Java entry for removeFrameProcessor.
		/// </summary>
		static void n_RemoveFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_processor)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The processor is exposed through the IFrameProcessor interface, as in the add
			// callback.
			global::Com.Telvavo.Cameraview.IFrameProcessor processor = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.IFrameProcessor> (native_processor, JniHandleOwnership.DoNotTransfer);
			__this.RemoveFrameProcessor (processor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for removeFrameProcessor.
		/// </summary>
		static IntPtr id_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='removeFrameProcessor' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.FrameProcessor']]"
		[Register ("removeFrameProcessor", "(Lcom/telvavo/cameraview/FrameProcessor;)V", "GetRemoveFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_Handler")]
		public virtual unsafe void RemoveFrameProcessor (global::Com.Telvavo.Cameraview.IFrameProcessor processor)
		{
			// Resolved once.
			if (id_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ == IntPtr.Zero)
				id_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_ = JNIEnv.GetMethodID (class_ref, "removeFrameProcessor", "(Lcom/telvavo/cameraview/FrameProcessor;)V");
			try {
				// One stack slot for the processor handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (processor);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_removeFrameProcessor_Lcom_telvavo_cameraview_FrameProcessor_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeFrameProcessor", "(Lcom/telvavo/cameraview/FrameProcessor;)V"), __args);
			} finally {
				// Keeps the processor wrapper alive for the call.
				GC.KeepAlive (processor);
			}
		}

		/// <summary>
		/// Delegate cache for the set(Control) callback.
		/// </summary>
		static Delegate cb_set_Lcom_telvavo_cameraview_Control_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Set.
		/// </summary>
		static Delegate GetSet_Lcom_telvavo_cameraview_Control_Handler ()
		{
			// The Action's third argument is the control handle.
			if (cb_set_Lcom_telvavo_cameraview_Control_ == null)
				cb_set_Lcom_telvavo_cameraview_Control_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Set_Lcom_telvavo_cameraview_Control_);
			return cb_set_Lcom_telvavo_cameraview_Control_;
		}

		/// <summary>
		/// Java entry for set; the control is wrapped through the IControl interface and passed to
		/// the virtual C# method.
		/// </summary>
		static void n_Set_Lcom_telvavo_cameraview_Control_ (IntPtr jnienv, IntPtr native__this, IntPtr native_control)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference from the Java caller.
			global::Com.Telvavo.Cameraview.IControl control = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.IControl> (native_control, JniHandleOwnership.DoNotTransfer);
			__this.Set (control);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the single-argument set; the Java parameter type is Control while
		/// the C# one is IControl.
		/// </summary>
		static IntPtr id_set_Lcom_telvavo_cameraview_Control_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='set' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Control']]"
		[Register ("set", "(Lcom/telvavo/cameraview/Control;)V", "GetSet_Lcom_telvavo_cameraview_Control_Handler")]
		public virtual unsafe void Set (global::Com.Telvavo.Cameraview.IControl control)
		{
			// Resolved once.
			if (id_set_Lcom_telvavo_cameraview_Control_ == IntPtr.Zero)
				id_set_Lcom_telvavo_cameraview_Control_ = JNIEnv.GetMethodID (class_ref, "set", "(Lcom/telvavo/cameraview/Control;)V");
			try {
				// One stack slot for the control handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (control);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_set_Lcom_telvavo_cameraview_Control_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "set", "(Lcom/telvavo/cameraview/Control;)V"), __args);
			} finally {
				// Keeps the control wrapper alive for the call.
				GC.KeepAlive (control);
			}
		}

		/// <summary>
		/// Delegate cache for the setCameraListener callback.
		/// </summary>
		static Delegate cb_setCameraListener_Lcom_telvavo_cameraview_CameraListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetCameraListener.
		/// </summary>
		static Delegate GetSetCameraListener_Lcom_telvavo_cameraview_CameraListener_Handler ()
		{
			// The Action's third argument is the listener handle.
			if (cb_setCameraListener_Lcom_telvavo_cameraview_CameraListener_ == null)
				cb_setCameraListener_Lcom_telvavo_cameraview_CameraListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraListener_Lcom_telvavo_cameraview_CameraListener_);
			return cb_setCameraListener_Lcom_telvavo_cameraview_CameraListener_;
		}

		/// <summary>
		/// Java entry for setCameraListener; it calls the virtual C# method even though that method
		/// is marked Obsolete.
		/// </summary>
		static void n_SetCameraListener_Lcom_telvavo_cameraview_CameraListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cameraListener)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed listener reference.
			global::Com.Telvavo.Cameraview.CameraListener cameraListener = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraListener> (native_cameraListener, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraListener (cameraListener);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setCameraListener. The method is marked Obsolete, so C# callers get
		/// a warning while the Java call still happens.
		/// </summary>
		static IntPtr id_setCameraListener_Lcom_telvavo_cameraview_CameraListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setCameraListener' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.CameraListener']]"
		[Obsolete ("deprecated")]
		[Register ("setCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V", "GetSetCameraListener_Lcom_telvavo_cameraview_CameraListener_Handler")]
		public virtual unsafe void SetCameraListener (global::Com.Telvavo.Cameraview.CameraListener cameraListener)
		{
			// Resolved once.
			if (id_setCameraListener_Lcom_telvavo_cameraview_CameraListener_ == IntPtr.Zero)
				id_setCameraListener_Lcom_telvavo_cameraview_CameraListener_ = JNIEnv.GetMethodID (class_ref, "setCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V");
			try {
				// One stack slot for the listener handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (cameraListener);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCameraListener_Lcom_telvavo_cameraview_CameraListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraListener", "(Lcom/telvavo/cameraview/CameraListener;)V"), __args);
			} finally {
				// Keeps the listener wrapper alive for the call.
				GC.KeepAlive (cameraListener);
			}
		}

		/// <summary>
		/// Delegate cache for the setLocation(DD) callback, separate from the Location property's
		/// setter callback.
		/// </summary>
		static Delegate cb_setLocation_DD;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetLocation(double, double).
		/// </summary>
		static Delegate GetSetLocation_DDHandler ()
		{
			// The Action takes two doubles after the JNIEnv pointer and Java this.
			if (cb_setLocation_DD == null)
				cb_setLocation_DD = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double, double>) n_SetLocation_DD);
			return cb_setLocation_DD;
		}

		/// <summary>
		/// Java entry for the two-double setLocation overload; it calls the virtual C# method.
		/// </summary>
		static void n_SetLocation_DD (IntPtr jnienv, IntPtr native__this, double latitude, double longitude)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLocation (latitude, longitude);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for the (DD)V overload; the full signature keeps it apart from
		/// setLocation(Location).
		/// </summary>
		static IntPtr id_setLocation_DD;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setLocation' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[Register ("setLocation", "(DD)V", "GetSetLocation_DDHandler")]
		public virtual unsafe void SetLocation (double latitude, double longitude)
		{
			// Resolved once.
			if (id_setLocation_DD == IntPtr.Zero)
				id_setLocation_DD = JNIEnv.GetMethodID (class_ref, "setLocation", "(DD)V");
			try {
				// Two stack slots: latitude first, then longitude, in signature order; swapping
				// them would pass the values to the wrong parameters.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (latitude);
				__args [1] = new JValue (longitude);

				// Void dispatch; neither value is checked on this side.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setLocation_DD, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLocation", "(DD)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the setPictureSize callback.
		/// </summary>
		static Delegate cb_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetPictureSize.
		/// </summary>
		static Delegate GetSetPictureSize_Lcom_telvavo_cameraview_SizeSelector_Handler ()
		{
			// The Action's third argument is the selector handle.
			if (cb_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_ == null)
				cb_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPictureSize_Lcom_telvavo_cameraview_SizeSelector_);
			return cb_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_;
		}

		/// <summary>
		/// Java entry for setPictureSize; the selector is exposed through ISizeSelector.
		/// </summary>
		static void n_SetPictureSize_Lcom_telvavo_cameraview_SizeSelector_ (IntPtr jnienv, IntPtr native__this, IntPtr native_selector)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed selector reference.
			global::Com.Telvavo.Cameraview.ISizeSelector selector = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (native_selector, JniHandleOwnership.DoNotTransfer);
			__this.SetPictureSize (selector);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setPictureSize; the Java parameter type is SizeSelector.
		/// </summary>
		static IntPtr id_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='setPictureSize' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.SizeSelector']]"
		[Register ("setPictureSize", "(Lcom/telvavo/cameraview/SizeSelector;)V", "GetSetPictureSize_Lcom_telvavo_cameraview_SizeSelector_Handler")]
		public virtual unsafe void SetPictureSize (global::Com.Telvavo.Cameraview.ISizeSelector selector)
		{
			// Resolved once.
			if (id_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_ == IntPtr.Zero)
				id_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_ = JNIEnv.GetMethodID (class_ref, "setPictureSize", "(Lcom/telvavo/cameraview/SizeSelector;)V");
			try {
				// One stack slot for the selector handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (selector);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPictureSize_Lcom_telvavo_cameraview_SizeSelector_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPictureSize", "(Lcom/telvavo/cameraview/SizeSelector;)V"), __args);
			} finally {
				// Keeps the selector wrapper alive for the call.
				GC.KeepAlive (selector);
			}
		}

		/// <summary>
		/// Delegate cache for the start callback.
		/// </summary>
		static Delegate cb_start;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Start.
		/// </summary>
		static Delegate GetStartHandler ()
		{
			// No-argument Action.
			if (cb_start == null)
				cb_start = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Start);
			return cb_start;
		}

		/// <summary>
		/// Java entry for start; it calls the virtual C# method so an override runs.
		/// </summary>
		static void n_Start (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Start ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for start.
		/// </summary>
		static IntPtr id_start;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='start' and count(parameter)=0]"
		[Register ("start", "()V", "GetStartHandler")]
		public virtual void Start ()
		{
			// Resolved once.
			if (id_start == IntPtr.Zero)
				id_start = JNIEnv.GetMethodID (class_ref, "start", "()V");
			try {

				// Void dispatch on the exact-type test; IsStarted reads the resulting state back
				// from Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_start);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "start", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the startAutoFocus callback.
		/// </summary>
		static Delegate cb_startAutoFocus_FF;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on StartAutoFocus.
		/// </summary>
		static Delegate GetStartAutoFocus_FFHandler ()
		{
			// The Action takes two floats after the JNIEnv pointer and Java this.
			if (cb_startAutoFocus_FF == null)
				cb_startAutoFocus_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_StartAutoFocus_FF);
			return cb_startAutoFocus_FF;
		}

		/// <summary>
		/// Java entry for startAutoFocus; it passes x and y to the virtual C# method.
		/// </summary>
		static void n_StartAutoFocus_FF (IntPtr jnienv, IntPtr native__this, float x, float y)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartAutoFocus (x, y);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for startAutoFocus.
		/// </summary>
		static IntPtr id_startAutoFocus_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='startAutoFocus' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("startAutoFocus", "(FF)V", "GetStartAutoFocus_FFHandler")]
		public virtual unsafe void StartAutoFocus (float x, float y)
		{
			// Resolved once.
			if (id_startAutoFocus_FF == IntPtr.Zero)
				id_startAutoFocus_FF = JNIEnv.GetMethodID (class_ref, "startAutoFocus", "(FF)V");
			try {
				// Two stack slots, x then y; no range check happens on this side.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (x);
				__args [1] = new JValue (y);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_startAutoFocus_FF, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startAutoFocus", "(FF)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the no-argument startCapturingVideo callback. Each of the three Java
		/// overloads has its own delegate and ID.
		/// </summary>
		static Delegate cb_startCapturingVideo;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on StartCapturingVideo().
		/// </summary>
		static Delegate GetStartCapturingVideoHandler ()
		{
			// No-argument Action.
			if (cb_startCapturingVideo == null)
				cb_startCapturingVideo = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartCapturingVideo);
			return cb_startCapturingVideo;
		}

		/// <summary>
		/// Java entry for the no-argument overload.
		/// </summary>
		static void n_StartCapturingVideo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartCapturingVideo ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for startCapturingVideo(File).
		/// </summary>
		static Delegate cb_startCapturingVideo_Ljava_io_File_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on StartCapturingVideo(File).
		/// </summary>
		static Delegate GetStartCapturingVideo_Ljava_io_File_Handler ()
		{
			// The Action's third argument is the file handle.
			if (cb_startCapturingVideo_Ljava_io_File_ == null)
				cb_startCapturingVideo_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartCapturingVideo_Ljava_io_File_);
			return cb_startCapturingVideo_Ljava_io_File_;
		}

		/// <summary>
		/// Java entry for the file overload.
		/// </summary>
		static void n_StartCapturingVideo_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_file)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The File reference is borrowed from the caller.
			global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			__this.StartCapturingVideo (file);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for startCapturingVideo(File, long).
		/// </summary>
		static Delegate cb_startCapturingVideo_Ljava_io_File_J;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the two-argument overload.
		/// </summary>
		static Delegate GetStartCapturingVideo_Ljava_io_File_JHandler ()
		{
			// The Action takes the file handle and a long.
			if (cb_startCapturingVideo_Ljava_io_File_J == null)
				cb_startCapturingVideo_Ljava_io_File_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long>) n_StartCapturingVideo_Ljava_io_File_J);
			return cb_startCapturingVideo_Ljava_io_File_J;
		}

		/// <summary>
		/// Java entry for the file-and-duration overload.
		/// </summary>
		static void n_StartCapturingVideo_Ljava_io_File_J (IntPtr jnienv, IntPtr native__this, IntPtr native_file, long durationMillis)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File file = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_file, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual two-argument C# method with the long unchanged.
			__this.StartCapturingVideo (file, durationMillis);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the ()V overload.
		/// </summary>
		static IntPtr id_startCapturingVideo;
		/// <summary>
		/// Method ID for the (Ljava/io/File;)V overload.
		/// </summary>
		static IntPtr id_startCapturingVideo_Ljava_io_File_;
		/// <summary>
		/// Method ID for the (Ljava/io/File;J)V overload.
		/// </summary>
		static IntPtr id_startCapturingVideo_Ljava_io_File_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='startCapturingVideo' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("startCapturingVideo", "()V", "GetStartCapturingVideoHandler")]
		public virtual void StartCapturingVideo ()
		{
			// Resolved once. This overload is marked Obsolete, so C# callers get a warning.
			if (id_startCapturingVideo == IntPtr.Zero)
				id_startCapturingVideo = JNIEnv.GetMethodID (class_ref, "startCapturingVideo", "()V");
			try {

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_startCapturingVideo);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startCapturingVideo", "()V"));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='startCapturingVideo' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("startCapturingVideo", "(Ljava/io/File;)V", "GetStartCapturingVideo_Ljava_io_File_Handler")]
		public virtual unsafe void StartCapturingVideo (global::Java.IO.File file)
		{
			// The only overload of the three that is not marked Obsolete; its ID is resolved on
			// first call.
			if (id_startCapturingVideo_Ljava_io_File_ == IntPtr.Zero)
				id_startCapturingVideo_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "startCapturingVideo", "(Ljava/io/File;)V");
			try {
				// One stack slot for the file handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (file);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_startCapturingVideo_Ljava_io_File_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startCapturingVideo", "(Ljava/io/File;)V"), __args);
			} finally {
				// Keeps the File wrapper alive for the call.
				GC.KeepAlive (file);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='startCapturingVideo' and count(parameter)=2 and parameter[1][@type='java.io.File'] and parameter[2][@type='long']]"
		[Obsolete ("deprecated")]
		[Register ("startCapturingVideo", "(Ljava/io/File;J)V", "GetStartCapturingVideo_Ljava_io_File_JHandler")]
		public virtual unsafe void StartCapturingVideo (global::Java.IO.File file, long durationMillis)
		{
			// Resolved once; this overload is marked Obsolete as well.
			if (id_startCapturingVideo_Ljava_io_File_J == IntPtr.Zero)
				id_startCapturingVideo_Ljava_io_File_J = JNIEnv.GetMethodID (class_ref, "startCapturingVideo", "(Ljava/io/File;J)V");
			try {
				// Two stack slots: the file handle, then the 64-bit duration.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (file);
				// The long passes unchanged, since Java long and C# long are both 64-bit.
				__args [1] = new JValue (durationMillis);

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_startCapturingVideo_Ljava_io_File_J, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startCapturingVideo", "(Ljava/io/File;J)V"), __args);
			} finally {
				// Only the file needs KeepAlive; the duration is a primitive.
				GC.KeepAlive (file);
			}
		}

		/// <summary>
		/// Delegate cache for the stop callback.
		/// </summary>
		static Delegate cb_stop;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Stop.
		/// </summary>
		static Delegate GetStopHandler ()
		{
			// No-argument Action.
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
			return cb_stop;
		}

		/// <summary>
		/// Java entry for stop; it calls the virtual C# method.
		/// </summary>
		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for stop.
		/// </summary>
		static IntPtr id_stop;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual void Stop ()
		{
			// Resolved once.
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");
			try {

				// Void dispatch on the exact-type test.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stop);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stop", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the stopCapturingVideo callback.
		/// </summary>
		static Delegate cb_stopCapturingVideo;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on StopCapturingVideo.
		/// </summary>
		static Delegate GetStopCapturingVideoHandler ()
		{
			// No-argument Action.
			if (cb_stopCapturingVideo == null)
				cb_stopCapturingVideo = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopCapturingVideo);
			return cb_stopCapturingVideo;
		}

		/// <summary>
		/// Java entry for stopCapturingVideo.
		/// </summary>
		static void n_StopCapturingVideo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopCapturingVideo ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for stopCapturingVideo.
		/// </summary>
		static IntPtr id_stopCapturingVideo;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='stopCapturingVideo' and count(parameter)=0]"
		[Register ("stopCapturingVideo", "()V", "GetStopCapturingVideoHandler")]
		public virtual void StopCapturingVideo ()
		{
			// Resolved once.
			if (id_stopCapturingVideo == IntPtr.Zero)
				id_stopCapturingVideo = JNIEnv.GetMethodID (class_ref, "stopCapturingVideo", "()V");
			try {

				// Void dispatch; IsCapturingVideo reads the resulting state from Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stopCapturingVideo);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopCapturingVideo", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the toggleFacing callback.
		/// </summary>
		static Delegate cb_toggleFacing;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ToggleFacing.
		/// </summary>
		static Delegate GetToggleFacingHandler ()
		{
			// The Func returns the new Facing handle.
			if (cb_toggleFacing == null)
				cb_toggleFacing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToggleFacing);
			return cb_toggleFacing;
		}

		/// <summary>
		/// Java entry for toggleFacing; it calls the virtual C# method and hands the result back.
		/// </summary>
		static IntPtr n_ToggleFacing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned Facing is converted to a new local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.ToggleFacing ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for toggleFacing.
		/// </summary>
		static IntPtr id_toggleFacing;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='toggleFacing' and count(parameter)=0]"
		[Register ("toggleFacing", "()Lcom/telvavo/cameraview/Facing;", "GetToggleFacingHandler")]
		public virtual global::Com.Telvavo.Cameraview.Facing ToggleFacing ()
		{
			// Resolved once; no arguments, so the method is not unsafe.
			if (id_toggleFacing == IntPtr.Zero)
				id_toggleFacing = JNIEnv.GetMethodID (class_ref, "toggleFacing", "()Lcom/telvavo/cameraview/Facing;");
			try {

				// Object call dispatch on the exact-type test; GetObject adopts the returned
				// reference into a Facing wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Facing> (JNIEnv.CallObjectMethod  (Handle, id_toggleFacing), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Facing> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toggleFacing", "()Lcom/telvavo/cameraview/Facing;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the toggleFlash callback.
		/// </summary>
		static Delegate cb_toggleFlash;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on ToggleFlash.
		/// </summary>
		static Delegate GetToggleFlashHandler ()
		{
			// The Func returns the Flash handle.
			if (cb_toggleFlash == null)
				cb_toggleFlash = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToggleFlash);
			return cb_toggleFlash;
		}

		/// <summary>
		/// Java entry for toggleFlash; it calls the virtual C# method even though that method is
		/// marked Obsolete.
		/// </summary>
		static IntPtr n_ToggleFlash (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Telvavo.Cameraview.CameraView __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.CameraView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result goes back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.ToggleFlash ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for toggleFlash. The method is marked Obsolete, so C# callers get a
		/// warning.
		/// </summary>
		static IntPtr id_toggleFlash;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraView']/method[@name='toggleFlash' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("toggleFlash", "()Lcom/telvavo/cameraview/Flash;", "GetToggleFlashHandler")]
		public virtual global::Com.Telvavo.Cameraview.Flash ToggleFlash ()
		{
			// Resolved once.
			if (id_toggleFlash == IntPtr.Zero)
				id_toggleFlash = JNIEnv.GetMethodID (class_ref, "toggleFlash", "()Lcom/telvavo/cameraview/Flash;");
			try {

				// Object call dispatch; the returned local reference becomes a Flash wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Flash> (JNIEnv.CallObjectMethod  (Handle, id_toggleFlash), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Flash> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toggleFlash", "()Lcom/telvavo/cameraview/Flash;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Java field PERMISSION_REQUEST_CODE
		[Register ("PERMISSION_REQUEST_CODE")]
		public const int PermissionRequestCode = (int) 16;
	}
}
