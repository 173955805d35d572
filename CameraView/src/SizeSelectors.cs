/*
 * Exposes the Java class com/telvavo/cameraview/SizeSelectors to managed code. Each static method
 * looks up its JNI method ID on first use, caches it, calls the Java static method through
 * class_ref, and wraps the returned Java object as an ISizeSelector. Selectors built here can be
 * passed back into And or Or, which marshal them as a Java array. The nested IFilter interface
 * carries the accepts callback both ways. Java objects seen as IFilter are called through
 * IFilterInvoker, and Java calls into a managed IFilter arrive through
 * n_Accepts_Lcom_telvavo_cameraview_Size_.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Telvavo.Cameraview {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']"
	[global::Android.Runtime.RegisterAttribute("com/telvavo/cameraview/SizeSelectors", DoNotGenerateAcw=true)]
	public class SizeSelectors : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass resolves the class only while java_class_handle is still zero, then
				// stores the handle there and returns the cached value on later calls.
				return JNIEnv.FindClass ("com/telvavo/cameraview/SizeSelectors", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SizeSelectors); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped; transfer says whether the wrapper takes
		/// over the given reference.
		/// </summary>
		protected SizeSelectors (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID of the no-argument Java constructor, looked up on the first direct
		/// construction of SizeSelectors itself.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/constructor[@name='SizeSelectors' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public SizeSelectors () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java instance is already bound to this object, so no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass must be created from its own registered Java type, found
				// through GetType(), so that Java-side calls reach the subclass; the cached
				// id_ctor would build a plain SizeSelectors instead.
				if (GetType () != typeof (SizeSelectors)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance allocates the object and FinishCreateInstance runs the
					// "()V" constructor; the handle is set between them so the managed wrapper is
					// bound before the Java constructor body runs.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the new local reference to this wrapper, which manages it
				// from here on.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_and_arrayLcom_telvavo_cameraview_SizeSelector_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='and' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.SizeSelector...']]"
		[global::Android.Runtime.RegisterAttribute ("and", "([Lcom/telvavo/cameraview/SizeSelector;)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector And (params global::Com.Telvavo.Cameraview.ISizeSelector[] selectors)
		{
			if (id_and_arrayLcom_telvavo_cameraview_SizeSelector_ == IntPtr.Zero)
				id_and_arrayLcom_telvavo_cameraview_SizeSelector_ = JNIEnv.GetStaticMethodID (class_ref, "and", "([Lcom/telvavo/cameraview/SizeSelector;)Lcom/telvavo/cameraview/SizeSelector;");
			// Copies the managed selectors into a new Java array, which is passed as the single
			// varargs parameter of and.
			IntPtr native_selectors = JNIEnv.NewArray (selectors);
			global::Com.Telvavo.Cameraview.ISizeSelector __ret;
			try {
				// TransferLocalRef lets the returned wrapper own the local reference produced by
				// the call, so the result needs no separate DeleteLocalRef.
				__ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_and_arrayLcom_telvavo_cameraview_SizeSelector_, new JValue (native_selectors)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the call throws: copies the Java array contents back into the
				// managed array, then frees the array's local reference. Both steps are skipped
				// when selectors is null.
				if (selectors != null) {
					JNIEnv.CopyArray (native_selectors, selectors);
					JNIEnv.DeleteLocalRef (native_selectors);
				}
			}
			// Keeps the managed array and its selectors reachable until after the Java call has
			// used their handles.
			GC.KeepAlive (selectors);
			return __ret;
		}

		static IntPtr id_aspectRatio_Lcom_telvavo_cameraview_AspectRatio_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='aspectRatio' and count(parameter)=2 and parameter[1][@type='com.telvavo.cameraview.AspectRatio'] and parameter[2][@type='float']]"
		[global::Android.Runtime.RegisterAttribute ("aspectRatio", "(Lcom/telvavo/cameraview/AspectRatio;F)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector AspectRatio (global::Com.Telvavo.Cameraview.AspectRatio ratio, float delta)
		{
			if (id_aspectRatio_Lcom_telvavo_cameraview_AspectRatio_F == IntPtr.Zero)
				id_aspectRatio_Lcom_telvavo_cameraview_AspectRatio_F = JNIEnv.GetStaticMethodID (class_ref, "aspectRatio", "(Lcom/telvavo/cameraview/AspectRatio;F)Lcom/telvavo/cameraview/SizeSelector;");
			// ratio is passed as its Java handle and delta as a JNI float.
			global::Com.Telvavo.Cameraview.ISizeSelector __ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_aspectRatio_Lcom_telvavo_cameraview_AspectRatio_F, new JValue (ratio), new JValue (delta)), JniHandleOwnership.TransferLocalRef);
			// Prevents ratio, and with it the Java peer whose handle was passed, from being
			// collected before the native call completes.
			GC.KeepAlive (ratio);
			return __ret;
		}

		static IntPtr id_biggest;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='biggest' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("biggest", "()Lcom/telvavo/cameraview/SizeSelector;", "")]
		public static global::Com.Telvavo.Cameraview.ISizeSelector Biggest ()
		{
			// The first caller looks up and stores the ID and later callers reuse it; if two
			// threads race here, both look up the same method, so the stored value is the same
			// either way.
			if (id_biggest == IntPtr.Zero)
				id_biggest = JNIEnv.GetStaticMethodID (class_ref, "biggest", "()Lcom/telvavo/cameraview/SizeSelector;");
			try {
				// Returns the ISizeSelector wrapper that GetObject builds around the Java result.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_biggest), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_maxArea_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='maxArea' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("maxArea", "(I)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector MaxArea (int area)
		{
			// MaxArea through MinWidth share one shape: cache the ID of a static method taking one
			// int, pass the int as a JValue, and wrap the result.
			if (id_maxArea_I == IntPtr.Zero)
				id_maxArea_I = JNIEnv.GetStaticMethodID (class_ref, "maxArea", "(I)Lcom/telvavo/cameraview/SizeSelector;");
			try {
				// No range check is made here, so zero or negative values of area reach Java
				// unchanged.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_maxArea_I, new JValue (area)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_maxHeight_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='maxHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("maxHeight", "(I)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector MaxHeight (int height)
		{
			if (id_maxHeight_I == IntPtr.Zero)
				id_maxHeight_I = JNIEnv.GetStaticMethodID (class_ref, "maxHeight", "(I)Lcom/telvavo/cameraview/SizeSelector;");
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_maxHeight_I, new JValue (height)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_maxWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='maxWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("maxWidth", "(I)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector MaxWidth (int width)
		{
			if (id_maxWidth_I == IntPtr.Zero)
				id_maxWidth_I = JNIEnv.GetStaticMethodID (class_ref, "maxWidth", "(I)Lcom/telvavo/cameraview/SizeSelector;");
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_maxWidth_I, new JValue (width)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_minArea_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='minArea' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("minArea", "(I)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector MinArea (int area)
		{
			if (id_minArea_I == IntPtr.Zero)
				id_minArea_I = JNIEnv.GetStaticMethodID (class_ref, "minArea", "(I)Lcom/telvavo/cameraview/SizeSelector;");
			try {
				// As in MaxArea, area is passed as given, zero or negative included.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_minArea_I, new JValue (area)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_minHeight_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='minHeight' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("minHeight", "(I)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector MinHeight (int height)
		{
			if (id_minHeight_I == IntPtr.Zero)
				id_minHeight_I = JNIEnv.GetStaticMethodID (class_ref, "minHeight", "(I)Lcom/telvavo/cameraview/SizeSelector;");
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_minHeight_I, new JValue (height)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_minWidth_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='minWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("minWidth", "(I)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector MinWidth (int width)
		{
			if (id_minWidth_I == IntPtr.Zero)
				id_minWidth_I = JNIEnv.GetStaticMethodID (class_ref, "minWidth", "(I)Lcom/telvavo/cameraview/SizeSelector;");
			try {
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_minWidth_I, new JValue (width)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_or_arrayLcom_telvavo_cameraview_SizeSelector_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='or' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.SizeSelector...']]"
		[global::Android.Runtime.RegisterAttribute ("or", "([Lcom/telvavo/cameraview/SizeSelector;)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector Or (params global::Com.Telvavo.Cameraview.ISizeSelector[] selectors)
		{
			if (id_or_arrayLcom_telvavo_cameraview_SizeSelector_ == IntPtr.Zero)
				id_or_arrayLcom_telvavo_cameraview_SizeSelector_ = JNIEnv.GetStaticMethodID (class_ref, "or", "([Lcom/telvavo/cameraview/SizeSelector;)Lcom/telvavo/cameraview/SizeSelector;");
			// Or marshals exactly like And: the params array becomes a Java array, and after the
			// call its contents are copied back and its local reference is freed.
			IntPtr native_selectors = JNIEnv.NewArray (selectors);
			global::Com.Telvavo.Cameraview.ISizeSelector __ret;
			try {
				__ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_or_arrayLcom_telvavo_cameraview_SizeSelector_, new JValue (native_selectors)), JniHandleOwnership.TransferLocalRef);
			} finally {
				if (selectors != null) {
					JNIEnv.CopyArray (native_selectors, selectors);
					JNIEnv.DeleteLocalRef (native_selectors);
				}
			}
			GC.KeepAlive (selectors);
			return __ret;
		}

		static IntPtr id_smallest;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='smallest' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute ("smallest", "()Lcom/telvavo/cameraview/SizeSelector;", "")]
		public static global::Com.Telvavo.Cameraview.ISizeSelector Smallest ()
		{
			if (id_smallest == IntPtr.Zero)
				id_smallest = JNIEnv.GetStaticMethodID (class_ref, "smallest", "()Lcom/telvavo/cameraview/SizeSelector;");
			try {
				// Same call-and-wrap pattern as Biggest, against the static method smallest.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_smallest), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_withFilter_Lcom_telvavo_cameraview_SizeSelectors_Filter_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='SizeSelectors']/method[@name='withFilter' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.SizeSelectors.Filter']]"
		[global::Android.Runtime.RegisterAttribute ("withFilter", "(Lcom/telvavo/cameraview/SizeSelectors$Filter;)Lcom/telvavo/cameraview/SizeSelector;", "")]
		public unsafe static global::Com.Telvavo.Cameraview.ISizeSelector WithFilter (global::Com.Telvavo.Cameraview.SizeSelectors.IFilter filter)
		{
			// Cached ID for withFilter, whose parameter type is the nested Java interface
			// SizeSelectors$Filter.
			if (id_withFilter_Lcom_telvavo_cameraview_SizeSelectors_Filter_ == IntPtr.Zero)
				id_withFilter_Lcom_telvavo_cameraview_SizeSelectors_Filter_ = JNIEnv.GetStaticMethodID (class_ref, "withFilter", "(Lcom/telvavo/cameraview/SizeSelectors$Filter;)Lcom/telvavo/cameraview/SizeSelector;");
			// filter is passed by its Java handle; Java calls to accepts on a managed
			// implementation arrive through n_Accepts_Lcom_telvavo_cameraview_Size_ below.
			global::Com.Telvavo.Cameraview.ISizeSelector __ret = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.ISizeSelector> (JNIEnv.CallStaticObjectMethod  (class_ref, id_withFilter_Lcom_telvavo_cameraview_SizeSelectors_Filter_, new JValue (filter)), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (filter);
			return __ret;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telvavo.cameraview']/interface[@name='SizeSelectors.Filter']"
		[Register ("com/telvavo/cameraview/SizeSelectors$Filter", "", "Com.Telvavo.Cameraview.SizeSelectors/IFilterInvoker")]
		public interface IFilter : IJavaObject, IDisposable
		{

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/interface[@name='SizeSelectors.Filter']/method[@name='accepts' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Size']]"
			[Register ("accepts", "(Lcom/telvavo/cameraview/Size;)Z", "GetAccepts_Lcom_telvavo_cameraview_Size_Handler:Com.Telvavo.Cameraview.SizeSelectors/IFilterInvoker, CameraView")]
			bool Accepts (global::Com.Telvavo.Cameraview.Size p0);

		}

		/// <summary>
		/// Wraps a Java object that is known only to implement SizeSelectors$Filter, so managed
		/// code can call Accepts on it. The Register attribute on IFilter names this type as its
		/// invoker.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/telvavo/cameraview/SizeSelectors$Filter", DoNotGenerateAcw=true)]
		internal class IFilterInvoker : global::Java.Lang.Object, IFilter {

			/// <summary>
			/// Class reference that Validate checks handles against; it is resolved once, when this
			/// type is initialized.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/telvavo/cameraview/SizeSelectors$Filter");

			/// <summary>
			/// Returns the per-instance class_ref, which is the wrapped object's runtime class, not
			/// the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IFilterInvoker); }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is created in the
			/// constructor, deleted in Dispose, and used to look up the method ID for Accepts.
			/// </summary>
			IntPtr class_ref;

			public static IFilter GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFilter> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException naming the actual Java class when the handle does
				// not implement the interface, before the base constructor takes the handle.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telvavo.cameraview.SizeSelectors.Filter"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before base disposal; zeroing the field makes a
			/// second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IFilterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference valid only in the current JNI frame. It
				// is promoted to a global reference so it outlives this constructor, and the local
				// reference is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Keeping the delegate in a static field keeps it from being collected while native
			/// code can still call it.
			/// </summary>
			static Delegate cb_accepts_Lcom_telvavo_cameraview_Size_;
			static Delegate GetAccepts_Lcom_telvavo_cameraview_Size_Handler ()
			{
				// Created once; JNINativeWrapper.CreateDelegate wraps the callback so that managed
				// exceptions are handed to Java instead of escaping across the native boundary.
				if (cb_accepts_Lcom_telvavo_cameraview_Size_ == null)
					cb_accepts_Lcom_telvavo_cameraview_Size_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Accepts_Lcom_telvavo_cameraview_Size_);
				return cb_accepts_Lcom_telvavo_cameraview_Size_;
			}

			/// <summary>
			/// Entry point for Java calls to accepts on a managed IFilter. Both handles are JNI
			/// arguments on loan, so they are wrapped with DoNotTransfer and left for the JVM to
			/// release. The managed Accepts result is returned as the JNI boolean.
			/// </summary>
			static bool n_Accepts_Lcom_telvavo_cameraview_Size_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Telvavo.Cameraview.SizeSelectors.IFilter __this = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.SizeSelectors.IFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Telvavo.Cameraview.Size p0 = global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Accepts (p0);
				return __ret;
			}

			/// <summary>
			/// An instance field, not a static one, because it is resolved against this instance's
			/// class_ref, which can differ between wrapped objects.
			/// </summary>
			IntPtr id_accepts_Lcom_telvavo_cameraview_Size_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/interface[@name='SizeSelectors.Filter']/method[@name='accepts' and count(parameter)=1 and parameter[1][@type='com.telvavo.cameraview.Size']]"
			public unsafe bool Accepts (global::Com.Telvavo.Cameraview.Size p0)
			{
				if (id_accepts_Lcom_telvavo_cameraview_Size_ == IntPtr.Zero)
					id_accepts_Lcom_telvavo_cameraview_Size_ = JNIEnv.GetMethodID (class_ref, "accepts", "(Lcom/telvavo/cameraview/Size;)Z");
				// Calls through the object's handle, so the Java implementation of accepts runs;
				// p0 is passed as its Java handle.
				bool __ret = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_accepts_Lcom_telvavo_cameraview_Size_, new JValue (p0));
				return __ret;
			}
		}
	}
}
