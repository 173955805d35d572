/*
 * Wraps the Java ExtraProperties object so its two viewing-angle values can be read from managed
 * code. Each getter caches its method ID in a static field on first use. After that it asks the
 * Java object for a fresh float on every read.
 */
using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview {

	/// <summary>
	/// Read-only properties of the opened camera that are not options: its viewing angles, in degrees.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='ExtraProperties']"
	[global::Android.Runtime.Register ("com/telvavo/cameraview/ExtraProperties", DoNotGenerateAcw=true)]
	public sealed class ExtraProperties : global::Java.Lang.Object {

		/// <summary>
		/// Global class reference that JNIEnv.FindClass keeps after the first lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/ExtraProperties", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ExtraProperties); }
		}

		/// <summary>
		/// Only the runtime wraps existing Java objects through this constructor; managed code
		/// outside the assembly cannot create one.
		/// </summary>
		internal ExtraProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getHorizontalViewingAngle;
		public unsafe float HorizontalViewingAngle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='ExtraProperties']/method[@name='getHorizontalViewingAngle' and count(parameter)=0]"
			[Register ("getHorizontalViewingAngle", "()F", "")]
			get {
				if (id_getHorizontalViewingAngle == IntPtr.Zero)
					id_getHorizontalViewingAngle = JNIEnv.GetMethodID (class_ref, "getHorizontalViewingAngle", "()F");
				try {
					// Nothing is cached on the managed side, so each read crosses into Java again.
					return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_getHorizontalViewingAngle);
				} finally {
				}
			}
		}

		static IntPtr id_getVerticalViewingAngle;
		public unsafe float VerticalViewingAngle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='ExtraProperties']/method[@name='getVerticalViewingAngle' and count(parameter)=0]"
			[Register ("getVerticalViewingAngle", "()F", "")]
			get {
				if (id_getVerticalViewingAngle == IntPtr.Zero)
					id_getVerticalViewingAngle = JNIEnv.GetMethodID (class_ref, "getVerticalViewingAngle", "()F");
				try {
					// This getter uses its own method ID and shares no lookup state with the
					// horizontal getter beyond class_ref.
					return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_getVerticalViewingAngle);
				} finally {
				}
			}
		}
	}
}
