/*
 * Exposes a Java camera-options object to managed code as read-only properties and methods, each
 * forwarding over JNI to the Java method of the same name. Every member follows one pattern: a
 * lazily cached class handle and method ID, a type check that picks virtual dispatch for plain
 * instances or nonvirtual dispatch for managed subclasses, and a conversion of the JNI result into
 * a float, bool or collection wrapper. For calls going the other way, each member also has a
 * cached delegate and a static n_ callback. Java invokes that callback when a managed subclass
 * overrides the member, and the callback finds the managed instance and reads its override. The
 * class handle, method IDs and delegates are static and shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']"
	[global::Android.Runtime.Register ("com/telvavo/cameraview/CameraOptions", DoNotGenerateAcw=true)]
	public class CameraOptions : global::Java.Lang.Object {


		/// <summary>
		/// Cached JNI class reference, zero until class_ref first resolves it; the 'new' hides the
		/// base field of the same name so this type keeps its own handle.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle through the ref argument on the first read and
				// returns the stored handle after that, so every method-ID lookup below reuses one
				// class reference instead of searching for the class each time.
				return JNIEnv.FindClass ("com/telvavo/cameraview/CameraOptions", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java class used for the nonvirtual calls made when the managed instance is a subclass;
		/// it pins those calls to this class's own Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member: equality means the object is exactly
		/// CameraOptions, so the Java call may dispatch virtually.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CameraOptions); }
		}

		/// <summary>
		/// Wraps an existing Java object handle rather than creating a new Java instance; transfer
		/// tells the runtime whether to take over the caller's reference (TransferLocalRef) or
		/// leave it alone (DoNotTransfer).
		/// </summary>
		protected CameraOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate cache for the Java-to-managed callback, built on first request and reused
		/// afterwards so one delegate serves every registration.
		/// </summary>
		static Delegate cb_getExposureCorrectionMaxValue;
#pragma warning disable 0169
		static Delegate GetGetExposureCorrectionMaxValueHandler ()
		{
			// CreateDelegate wraps n_GetExposureCorrectionMaxValue so a managed exception thrown
			// inside it is handled at the JNI boundary instead of unwinding through native frames.
			if (cb_getExposureCorrectionMaxValue == null)
				cb_getExposureCorrectionMaxValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetExposureCorrectionMaxValue);
			return cb_getExposureCorrectionMaxValue;
		}

		/// <summary>
		/// Runs when Java calls getExposureCorrectionMaxValue on an object backed by a managed
		/// subclass; jnienv and native__this are the JNI environment and the Java object, and the
		/// float goes straight back to Java.
		/// </summary>
		static float n_GetExposureCorrectionMaxValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the JNI caller; the lookup returns the
			// managed peer bound to that Java object and must not release the caller's reference.
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the property virtually, so the subclass override runs; if that override calls
			// base, the getter below takes its nonvirtual branch and does not come back here.
			return __this.ExposureCorrectionMaxValue;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual call, zero until first use; it is looked up against class_ref,
		/// not against the instance's runtime class.
		/// </summary>
		static IntPtr id_getExposureCorrectionMaxValue;
		/// <summary>
		/// Float read from Java on every access; nothing is stored on the managed side, so two
		/// reads can differ if the Java object's answer changes.
		/// </summary>
		public virtual unsafe float ExposureCorrectionMaxValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getExposureCorrectionMaxValue' and count(parameter)=0]"
			[Register ("getExposureCorrectionMaxValue", "()F", "GetGetExposureCorrectionMaxValueHandler")]
			get {
				// Lazy lookup without a lock; racing threads resolve the same method of the same
				// class and store the same ID, so it does not matter which write lands last.
				if (id_getExposureCorrectionMaxValue == IntPtr.Zero)
					id_getExposureCorrectionMaxValue = JNIEnv.GetMethodID (class_ref, "getExposureCorrectionMaxValue", "()F");
				// The finally block is empty because this getter passes no managed arguments that
				// would need GC.KeepAlive, unlike the methods with parameters at the end of the
				// class.
				try {

					// Exact type: a virtual call through the cached ID, so a Java subclass
					// override still runs. Managed subclass: a nonvirtual call to the
					// CameraOptions implementation, because a virtual call would route through
					// n_GetExposureCorrectionMaxValue back into the managed override and recurse
					// without end when that override calls base.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getExposureCorrectionMaxValue);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExposureCorrectionMaxValue", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_getExposureCorrectionMinValue;
#pragma warning disable 0169
		static Delegate GetGetExposureCorrectionMinValueHandler ()
		{
			if (cb_getExposureCorrectionMinValue == null)
				cb_getExposureCorrectionMinValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetExposureCorrectionMinValue);
			return cb_getExposureCorrectionMinValue;
		}

		/// <summary>
		/// Mirror of n_GetExposureCorrectionMaxValue for the lower bound; the Func&lt;IntPtr,
		/// IntPtr, float&gt; shape matches a no-argument Java method returning float.
		/// </summary>
		static float n_GetExposureCorrectionMinValue (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ExposureCorrectionMinValue;
		}
#pragma warning restore 0169

		static IntPtr id_getExposureCorrectionMinValue;
		/// <summary>
		/// Lower end of the exposure-correction range; it and ExposureCorrectionMaxValue are
		/// separate JNI calls, so checking a value against both bounds costs two round trips, read
		/// at different moments.
		/// </summary>
		public virtual unsafe float ExposureCorrectionMinValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getExposureCorrectionMinValue' and count(parameter)=0]"
			[Register ("getExposureCorrectionMinValue", "()F", "GetGetExposureCorrectionMinValueHandler")]
			get {
				// The nonvirtual branch below resolves its method ID against ThresholdClass on
				// every call rather than caching it, so subclass instances do one extra lookup per
				// read.
				if (id_getExposureCorrectionMinValue == IntPtr.Zero)
					id_getExposureCorrectionMinValue = JNIEnv.GetMethodID (class_ref, "getExposureCorrectionMinValue", "()F");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getExposureCorrectionMinValue);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExposureCorrectionMinValue", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_isAutoFocusSupported;
#pragma warning disable 0169
		/// <summary>
		/// Reached through the name in the Register attribute on IsAutoFocusSupported; the delegate
		/// returns bool so it matches the ()Z boolean signature.
		/// </summary>
		static Delegate GetIsAutoFocusSupportedHandler ()
		{
			if (cb_isAutoFocusSupported == null)
				cb_isAutoFocusSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoFocusSupported);
			return cb_isAutoFocusSupported;
		}

		static bool n_IsAutoFocusSupported (IntPtr jnienv, IntPtr native__this)
		{
			// Wraps the calling Java object without taking its reference, then reads the possibly
			// overridden property.
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAutoFocusSupported;
		}
#pragma warning restore 0169

		static IntPtr id_isAutoFocusSupported;
		/// <summary>
		/// Bool mapped from Java's isAutoFocusSupported; the Z in the signature marks a boolean
		/// return, and CallBooleanMethod turns the jboolean into a C# bool.
		/// </summary>
		public virtual unsafe bool IsAutoFocusSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='isAutoFocusSupported' and count(parameter)=0]"
			[Register ("isAutoFocusSupported", "()Z", "GetIsAutoFocusSupportedHandler")]
			get {
				if (id_isAutoFocusSupported == IntPtr.Zero)
					id_isAutoFocusSupported = JNIEnv.GetMethodID (class_ref, "isAutoFocusSupported", "()Z");
				try {

					// Same dispatch rule as the float getters, using the boolean variants of the
					// JNI call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isAutoFocusSupported);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAutoFocusSupported", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isExposureCorrectionSupported;
#pragma warning disable 0169
		static Delegate GetIsExposureCorrectionSupportedHandler ()
		{
			if (cb_isExposureCorrectionSupported == null)
				cb_isExposureCorrectionSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExposureCorrectionSupported);
			return cb_isExposureCorrectionSupported;
		}

		static bool n_IsExposureCorrectionSupported (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsExposureCorrectionSupported;
		}
#pragma warning restore 0169

		static IntPtr id_isExposureCorrectionSupported;
		/// <summary>
		/// Capability flag taken from the Java object as is; the managed side adds no default and
		/// no caching, and each read is a new JNI call.
		/// </summary>
		public virtual unsafe bool IsExposureCorrectionSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='isExposureCorrectionSupported' and count(parameter)=0]"
			[Register ("isExposureCorrectionSupported", "()Z", "GetIsExposureCorrectionSupportedHandler")]
			get {
				if (id_isExposureCorrectionSupported == IntPtr.Zero)
					id_isExposureCorrectionSupported = JNIEnv.GetMethodID (class_ref, "isExposureCorrectionSupported", "()Z");
				try {

					// On the nonvirtual branch the method ID comes from ThresholdClass, the same
					// class that class_ref resolves, so both branches reach the CameraOptions
					// implementation when no subclass is involved.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isExposureCorrectionSupported);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isExposureCorrectionSupported", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isVideoSnapshotSupported;
#pragma warning disable 0169
		static Delegate GetIsVideoSnapshotSupportedHandler ()
		{
			if (cb_isVideoSnapshotSupported == null)
				cb_isVideoSnapshotSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsVideoSnapshotSupported);
			return cb_isVideoSnapshotSupported;
		}

		static bool n_IsVideoSnapshotSupported (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsVideoSnapshotSupported;
		}
#pragma warning restore 0169

		static IntPtr id_isVideoSnapshotSupported;
		/// <summary>
		/// Another capability flag with the same ()Z signature and the same callback for managed
		/// overrides.
		/// </summary>
		public virtual unsafe bool IsVideoSnapshotSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='isVideoSnapshotSupported' and count(parameter)=0]"
			[Register ("isVideoSnapshotSupported", "()Z", "GetIsVideoSnapshotSupportedHandler")]
			get {
				if (id_isVideoSnapshotSupported == IntPtr.Zero)
					id_isVideoSnapshotSupported = JNIEnv.GetMethodID (class_ref, "isVideoSnapshotSupported", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isVideoSnapshotSupported);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isVideoSnapshotSupported", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isZoomSupported;
#pragma warning disable 0169
		static Delegate GetIsZoomSupportedHandler ()
		{
			if (cb_isZoomSupported == null)
				cb_isZoomSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsZoomSupported);
			return cb_isZoomSupported;
		}

		static bool n_IsZoomSupported (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsZoomSupported;
		}
#pragma warning restore 0169

		static IntPtr id_isZoomSupported;
		/// <summary>
		/// Zoom capability flag; like the others it is only read here, and no setter exists on the
		/// managed side.
		/// </summary>
		public virtual unsafe bool IsZoomSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='isZoomSupported' and count(parameter)=0]"
			[Register ("isZoomSupported", "()Z", "GetIsZoomSupportedHandler")]
			get {
				if (id_isZoomSupported == IntPtr.Zero)
					id_isZoomSupported = JNIEnv.GetMethodID (class_ref, "isZoomSupported", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isZoomSupported);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isZoomSupported", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedFacing;
#pragma warning disable 0169
		static Delegate GetGetSupportedFacingHandler ()
		{
			// Delegate of shape Func<IntPtr, IntPtr, IntPtr>: the result is a JNI object handle,
			// not a primitive, because the Java method returns a Set.
			if (cb_getSupportedFacing == null)
				cb_getSupportedFacing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedFacing);
			return cb_getSupportedFacing;
		}

		static IntPtr n_GetSupportedFacing (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed collection returned by the override into a Java
			// Set and hands back a local reference, which the JVM frees when the native call
			// returns.
			return JavaSet<global::Com.Telvavo.Cameraview.Facing>.ToLocalJniHandle (__this.SupportedFacing);
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedFacing;
		/// <summary>
		/// The ()Ljava/util/Set; signature says Java returns a Set, surfaced here as
		/// ICollection&lt;Facing&gt;; every read makes a fresh JNI call.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Telvavo.Cameraview.Facing> SupportedFacing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getSupportedFacing' and count(parameter)=0]"
			[Register ("getSupportedFacing", "()Ljava/util/Set;", "GetGetSupportedFacingHandler")]
			get {
				if (id_getSupportedFacing == IntPtr.Zero)
					id_getSupportedFacing = JNIEnv.GetMethodID (class_ref, "getSupportedFacing", "()Ljava/util/Set;");
				try {

					// TransferLocalRef gives the wrapper ownership of the local reference returned
					// by the call, so the getter itself never deletes it.
					if (GetType () == ThresholdType)
						return JavaSet<global::Com.Telvavo.Cameraview.Facing>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSupportedFacing), JniHandleOwnership.TransferLocalRef);
					else
						return JavaSet<global::Com.Telvavo.Cameraview.Facing>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedFacing", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedFlash;
#pragma warning disable 0169
		static Delegate GetGetSupportedFlashHandler ()
		{
			if (cb_getSupportedFlash == null)
				cb_getSupportedFlash = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedFlash);
			return cb_getSupportedFlash;
		}

		static IntPtr n_GetSupportedFlash (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversion as for facing values, with the Set typed by Flash instead.
			return JavaSet<global::Com.Telvavo.Cameraview.Flash>.ToLocalJniHandle (__this.SupportedFlash);
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedFlash;
		/// <summary>
		/// Flash modes as a collection, using the same Set-to-ICollection conversion and ownership
		/// transfer as SupportedFacing.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Telvavo.Cameraview.Flash> SupportedFlash {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getSupportedFlash' and count(parameter)=0]"
			[Register ("getSupportedFlash", "()Ljava/util/Set;", "GetGetSupportedFlashHandler")]
			get {
				if (id_getSupportedFlash == IntPtr.Zero)
					id_getSupportedFlash = JNIEnv.GetMethodID (class_ref, "getSupportedFlash", "()Ljava/util/Set;");
				try {

					if (GetType () == ThresholdType)
						return JavaSet<global::Com.Telvavo.Cameraview.Flash>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSupportedFlash), JniHandleOwnership.TransferLocalRef);
					else
						return JavaSet<global::Com.Telvavo.Cameraview.Flash>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedFlash", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedHdr;
#pragma warning disable 0169
		static Delegate GetGetSupportedHdrHandler ()
		{
			if (cb_getSupportedHdr == null)
				cb_getSupportedHdr = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedHdr);
			return cb_getSupportedHdr;
		}

		static IntPtr n_GetSupportedHdr (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<global::Com.Telvavo.Cameraview.Hdr>.ToLocalJniHandle (__this.SupportedHdr);
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedHdr;
		/// <summary>
		/// HDR values supported, fetched and wrapped exactly like the other Set-valued getters.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Telvavo.Cameraview.Hdr> SupportedHdr {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getSupportedHdr' and count(parameter)=0]"
			[Register ("getSupportedHdr", "()Ljava/util/Set;", "GetGetSupportedHdrHandler")]
			get {
				if (id_getSupportedHdr == IntPtr.Zero)
					id_getSupportedHdr = JNIEnv.GetMethodID (class_ref, "getSupportedHdr", "()Ljava/util/Set;");
				try {

					if (GetType () == ThresholdType)
						return JavaSet<global::Com.Telvavo.Cameraview.Hdr>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSupportedHdr), JniHandleOwnership.TransferLocalRef);
					else
						return JavaSet<global::Com.Telvavo.Cameraview.Hdr>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedHdr", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedPictureAspectRatios;
#pragma warning disable 0169
		static Delegate GetGetSupportedPictureAspectRatiosHandler ()
		{
			if (cb_getSupportedPictureAspectRatios == null)
				cb_getSupportedPictureAspectRatios = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedPictureAspectRatios);
			return cb_getSupportedPictureAspectRatios;
		}

		static IntPtr n_GetSupportedPictureAspectRatios (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<global::Com.Telvavo.Cameraview.AspectRatio>.ToLocalJniHandle (__this.SupportedPictureAspectRatios);
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedPictureAspectRatios;
		/// <summary>
		/// Picture aspect ratios as a Set of AspectRatio; each element is a Java-backed object, not
		/// a managed value type.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Telvavo.Cameraview.AspectRatio> SupportedPictureAspectRatios {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getSupportedPictureAspectRatios' and count(parameter)=0]"
			[Register ("getSupportedPictureAspectRatios", "()Ljava/util/Set;", "GetGetSupportedPictureAspectRatiosHandler")]
			get {
				if (id_getSupportedPictureAspectRatios == IntPtr.Zero)
					id_getSupportedPictureAspectRatios = JNIEnv.GetMethodID (class_ref, "getSupportedPictureAspectRatios", "()Ljava/util/Set;");
				try {

					if (GetType () == ThresholdType)
						return JavaSet<global::Com.Telvavo.Cameraview.AspectRatio>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSupportedPictureAspectRatios), JniHandleOwnership.TransferLocalRef);
					else
						return JavaSet<global::Com.Telvavo.Cameraview.AspectRatio>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedPictureAspectRatios", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedPictureSizes;
#pragma warning disable 0169
		static Delegate GetGetSupportedPictureSizesHandler ()
		{
			if (cb_getSupportedPictureSizes == null)
				cb_getSupportedPictureSizes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedPictureSizes);
			return cb_getSupportedPictureSizes;
		}

		static IntPtr n_GetSupportedPictureSizes (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<global::Com.Telvavo.Cameraview.Size>.ToLocalJniHandle (__this.SupportedPictureSizes);
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedPictureSizes;
		/// <summary>
		/// Picture sizes as a Set of Size objects, one JNI call per read, with the returned local
		/// reference owned by the wrapper.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Telvavo.Cameraview.Size> SupportedPictureSizes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getSupportedPictureSizes' and count(parameter)=0]"
			[Register ("getSupportedPictureSizes", "()Ljava/util/Set;", "GetGetSupportedPictureSizesHandler")]
			get {
				if (id_getSupportedPictureSizes == IntPtr.Zero)
					id_getSupportedPictureSizes = JNIEnv.GetMethodID (class_ref, "getSupportedPictureSizes", "()Ljava/util/Set;");
				try {

					if (GetType () == ThresholdType)
						return JavaSet<global::Com.Telvavo.Cameraview.Size>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSupportedPictureSizes), JniHandleOwnership.TransferLocalRef);
					else
						return JavaSet<global::Com.Telvavo.Cameraview.Size>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedPictureSizes", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedWhiteBalance;
#pragma warning disable 0169
		static Delegate GetGetSupportedWhiteBalanceHandler ()
		{
			if (cb_getSupportedWhiteBalance == null)
				cb_getSupportedWhiteBalance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSupportedWhiteBalance);
			return cb_getSupportedWhiteBalance;
		}

		static IntPtr n_GetSupportedWhiteBalance (IntPtr jnienv, IntPtr native__this)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaSet<global::Com.Telvavo.Cameraview.WhiteBalance>.ToLocalJniHandle (__this.SupportedWhiteBalance);
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedWhiteBalance;
		/// <summary>
		/// White-balance values; the last of the Set-valued getters, all of which share one shape
		/// and differ only in element type and Java method name.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Telvavo.Cameraview.WhiteBalance> SupportedWhiteBalance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='CameraOptions']/method[@name='getSupportedWhiteBalance' and count(parameter)=0]"
			[Register ("getSupportedWhiteBalance", "()Ljava/util/Set;", "GetGetSupportedWhiteBalanceHandler")]
			get {
				if (id_getSupportedWhiteBalance == IntPtr.Zero)
					id_getSupportedWhiteBalance = JNIEnv.GetMethodID (class_ref, "getSupportedWhiteBalance", "()Ljava/util/Set;");
				try {

					if (GetType () == ThresholdType)
						return JavaSet<global::Com.Telvavo.Cameraview.WhiteBalance>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSupportedWhiteBalance), JniHandleOwnership.TransferLocalRef);
					else
						return JavaSet<global::Com.Telvavo.Cameraview.WhiteBalance>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedWhiteBalance", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSupportedControls_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetGetSupportedControls_Ljava_lang_Class_Handler ()
		{
			// The delegate takes a third IntPtr because the Java method has one parameter, the
			// Class object.
			if (cb_getSupportedControls_Ljava_lang_Class_ == null)
				cb_getSupportedControls_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSupportedControls_Ljava_lang_Class_);
			return cb_getSupportedControls_Ljava_lang_Class_;
		}

		static IntPtr n_GetSupportedControls_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_controlClass)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// controlClass arrives as a java.lang.Class handle and is wrapped without taking
			// ownership, like native__this.
			global::Java.Lang.Class controlClass = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_controlClass, JniHandleOwnership.DoNotTransfer);
			// The override's non-generic ICollection is converted back into a java.util.Collection
			// local reference for Java.
			IntPtr __ret = JavaCollection.ToLocalJniHandle (__this.GetSupportedControls (controlClass));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getSupportedControls_Ljava_lang_Class_;

		/// <summary>
		/// The Java method takes a Class and returns a Collection; JavaTypeParameters records its
		/// type parameter T bounded by the Control type, which this signature does not carry over,
		/// so the result is a non-generic ICollection whose elements callers cast themselves.
		/// </summary>
		[Register ("getSupportedControls", "(Ljava/lang/Class;)Ljava/util/Collection;", "GetGetSupportedControls_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.telvavo.cameraview.Control"})]
		public virtual unsafe global::System.Collections.ICollection GetSupportedControls (global::Java.Lang.Class controlClass)
		{
			if (id_getSupportedControls_Ljava_lang_Class_ == IntPtr.Zero)
				id_getSupportedControls_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "getSupportedControls", "(Ljava/lang/Class;)Ljava/util/Collection;");
			try {
				// One-element argument array on the stack holding the JNI value for controlClass;
				// stackalloc is why the method is marked unsafe.
				JValue* __args = stackalloc JValue [1];
				// JValue stores the Java handle of the managed wrapper, so the wrapper must stay
				// reachable until the JNI call returns.
				__args [0] = new JValue (controlClass);
			// Same dispatch rule as the getters; both branches pass the same argument array.
			if (GetType () == ThresholdType)
				return JavaCollection.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSupportedControls_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
			else
				return JavaCollection.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSupportedControls", "(Ljava/lang/Class;)Ljava/util/Collection;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive holds controlClass reachable until after the JNI call; without it the
				// GC could collect the wrapper and release its Java reference while the raw handle
				// in __args is still in use.
				global::System.GC.KeepAlive (controlClass);
			}
		}

		static Delegate cb_supports_Lcom_telvavo_cameraview_Control_;
#pragma warning disable 0169
		static Delegate GetSupports_Lcom_telvavo_cameraview_Control_Handler ()
		{
			// Separate delegate cache for the Control overload; the GestureAction overload has its
			// own, since the two are registered under different signatures.
			if (cb_supports_Lcom_telvavo_cameraview_Control_ == null)
				cb_supports_Lcom_telvavo_cameraview_Control_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Supports_Lcom_telvavo_cameraview_Control_);
			return cb_supports_Lcom_telvavo_cameraview_Control_;
		}

		static bool n_Supports_Lcom_telvavo_cameraview_Control_ (IntPtr jnienv, IntPtr native__this, IntPtr native_control)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the incoming handle as the IControl interface, so any Java object of the
			// Control type is accepted, not only one created from managed code.
			global::Com.Telvavo.Cameraview.IControl control = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.IControl> (native_control, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Supports (control);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_supports_Lcom_telvavo_cameraview_Control_;
		/// <summary>
		/// One of two Java overloads named supports; the JNI signature, not the name, tells them
		/// apart, so each overload keeps its own method ID, delegate and callback.
		/// </summary>
		[Register ("supports", "(Lcom/telvavo/cameraview/Control;)Z", "GetSupports_Lcom_telvavo_cameraview_Control_Handler")]
		public virtual unsafe bool Supports (global::Com.Telvavo.Cameraview.IControl control)
		{
			if (id_supports_Lcom_telvavo_cameraview_Control_ == IntPtr.Zero)
				id_supports_Lcom_telvavo_cameraview_Control_ = JNIEnv.GetMethodID (class_ref, "supports", "(Lcom/telvavo/cameraview/Control;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				// The control's Java handle is the single argument; the Control parameter in the
				// signature must match the Java method exactly or GetMethodID fails.
				__args [0] = new JValue (control);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_supports_Lcom_telvavo_cameraview_Control_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "supports", "(Lcom/telvavo/cameraview/Control;)Z"), __args);
			} finally {
				// Keeps control reachable until the JNI call has finished reading its handle from
				// __args.
				global::System.GC.KeepAlive (control);
			}
		}

		static Delegate cb_supports_Lcom_telvavo_cameraview_GestureAction_;
#pragma warning disable 0169
		static Delegate GetSupports_Lcom_telvavo_cameraview_GestureAction_Handler ()
		{
			if (cb_supports_Lcom_telvavo_cameraview_GestureAction_ == null)
				cb_supports_Lcom_telvavo_cameraview_GestureAction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Supports_Lcom_telvavo_cameraview_GestureAction_);
			return cb_supports_Lcom_telvavo_cameraview_GestureAction_;
		}

		static bool n_Supports_Lcom_telvavo_cameraview_GestureAction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action)
		{
			Com.Telvavo.Cameraview.CameraOptions __this = global::Java.Lang.Object.GetObject<Com.Telvavo.Cameraview.CameraOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the incoming handle as the GestureAction wrapper type, which selects the
			// GestureAction overload of Supports on the managed side.
			global::Com.Telvavo.Cameraview.GestureAction action = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.GestureAction> (native_action, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Supports (action);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_supports_Lcom_telvavo_cameraview_GestureAction_;
		/// <summary>
		/// Overload for gesture actions; signature (Lcom/telvavo/cameraview/GestureAction;)Z picks
		/// the matching Java method among the two named supports.
		/// </summary>
		[Register ("supports", "(Lcom/telvavo/cameraview/GestureAction;)Z", "GetSupports_Lcom_telvavo_cameraview_GestureAction_Handler")]
		public virtual unsafe bool Supports (global::Com.Telvavo.Cameraview.GestureAction action)
		{
			if (id_supports_Lcom_telvavo_cameraview_GestureAction_ == IntPtr.Zero)
				id_supports_Lcom_telvavo_cameraview_GestureAction_ = JNIEnv.GetMethodID (class_ref, "supports", "(Lcom/telvavo/cameraview/GestureAction;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				// The single argument is the action's Java handle, placed on the stack like the
				// other one-argument calls.
				__args [0] = new JValue (action);
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_supports_Lcom_telvavo_cameraview_GestureAction_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "supports", "(Lcom/telvavo/cameraview/GestureAction;)Z"), __args);
			} finally {
				// Keeps action reachable until after the JNI call, for the same reason as in the
				// Control overload.
				global::System.GC.KeepAlive (action);
			}
		}

	}
}
