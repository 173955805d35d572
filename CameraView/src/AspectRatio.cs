/*
 * Wraps the Java AspectRatio class so managed code can obtain ratios and read their terms.
 * Instances come only from Of or from Java, because the constructor that adopts an existing Java
 * reference is internal. Each member looks up its JNI method ID on first use and caches it in a
 * static field. It then calls straight into the Java object through its Handle.
 */
using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview {

	/// <summary>
	/// A width:height ratio reduced to lowest terms (4:3, 16:9...). AspectRatio.Of shares one Java instance per ratio.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='AspectRatio']"
	[global::Android.Runtime.Register ("com/telvavo/cameraview/AspectRatio", DoNotGenerateAcw=true)]
	public sealed class AspectRatio : global::Java.Lang.Object {

		/// <summary>
		/// Cached global reference to the Java class. JNIEnv.FindClass fills it on the first read
		/// of class_ref and returns it unchanged on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/AspectRatio", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AspectRatio); }
		}

		/// <summary>
		/// Adopts an existing Java reference. transfer says whether this wrapper takes over that
		/// reference and later releases it.
		/// </summary>
		internal AspectRatio (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_of_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='AspectRatio']/method[@name='of' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("of", "(II)Lcom/telvavo/cameraview/AspectRatio;", "")]
		public static unsafe global::Com.Telvavo.Cameraview.AspectRatio Of (int x, int y)
		{
			// Zero means the method ID has not been looked up yet. JNI method IDs stay valid while
			// the class is loaded, so the lookup normally happens once.
			if (id_of_II == IntPtr.Zero)
				id_of_II = JNIEnv.GetStaticMethodID (class_ref, "of", "(II)Lcom/telvavo/cameraview/AspectRatio;");
			try {
				JValue* __args = stackalloc JValue [2];
				// The slot order must follow the (II) signature: x goes first, then y.
				__args [0] = new JValue (x);
				__args [1] = new JValue (y);
				// TransferLocalRef hands the local reference produced by the call to the returned
				// wrapper, so it does not pile up in the current JNI frame.
				return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.AspectRatio> (JNIEnv.CallStaticObjectMethod (class_ref, id_of_II, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_getX;
		public unsafe int X {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='AspectRatio']/method[@name='getX' and count(parameter)=0]"
			[Register ("getX", "()I", "")]
			get {
				if (id_getX == IntPtr.Zero)
					id_getX = JNIEnv.GetMethodID (class_ref, "getX", "()I");
				try {
					// The call goes through this wrapper's Handle, so the wrapper must not have
					// been disposed.
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getX);
				} finally {
				}
			}
		}

		static IntPtr id_getY;
		public unsafe int Y {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='AspectRatio']/method[@name='getY' and count(parameter)=0]"
			[Register ("getY", "()I", "")]
			get {
				if (id_getY == IntPtr.Zero)
					id_getY = JNIEnv.GetMethodID (class_ref, "getY", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getY);
				} finally {
				}
			}
		}

		static IntPtr id_toFloat;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='AspectRatio']/method[@name='toFloat' and count(parameter)=0]"
		[Register ("toFloat", "()F", "")]
		public unsafe float ToFloat ()
		{
			if (id_toFloat == IntPtr.Zero)
				id_toFloat = JNIEnv.GetMethodID (class_ref, "toFloat", "()F");
			try {
				return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_toFloat);
			} finally {
			}
		}
	}
}
