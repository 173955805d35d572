using System;
using Android.Runtime;

namespace Com.Telvavo.Cameraview {

	/// <summary>
	/// One preview frame handed to a FrameProcessor: the image data, when it was taken, its size, format and rotation. The data is copied out on each read of Data.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='Frame']"
	[global::Android.Runtime.Register ("com/telvavo/cameraview/Frame", DoNotGenerateAcw=true)]
	public sealed class Frame : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/telvavo/cameraview/Frame", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Frame); }
		}

		internal Frame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getData;
		public unsafe byte[] Data {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='Frame']/method[@name='getData' and count(parameter)=0]"
			[Register ("getData", "()[B", "")]
			get {
				if (id_getData == IntPtr.Zero)
					id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()[B");
				// The Java array is copied into a new managed array and its local reference released.
				try {
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getData), JniHandleOwnership.TransferLocalRef, typeof (byte));
				} finally {
				}
			}
		}

		static IntPtr id_getFormat;
		public unsafe int Format {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='Frame']/method[@name='getFormat' and count(parameter)=0]"
			[Register ("getFormat", "()I", "")]
			get {
				if (id_getFormat == IntPtr.Zero)
					id_getFormat = JNIEnv.GetMethodID (class_ref, "getFormat", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getFormat);
				} finally {
				}
			}
		}

		static IntPtr id_getRotation;
		public unsafe int Rotation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='Frame']/method[@name='getRotation' and count(parameter)=0]"
			[Register ("getRotation", "()I", "")]
			get {
				if (id_getRotation == IntPtr.Zero)
					id_getRotation = JNIEnv.GetMethodID (class_ref, "getRotation", "()I");
				try {
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getRotation);
				} finally {
				}
			}
		}

		static IntPtr id_getSize;
		public unsafe global::Com.Telvavo.Cameraview.Size Size {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='Frame']/method[@name='getSize' and count(parameter)=0]"
			[Register ("getSize", "()Lcom/telvavo/cameraview/Size;", "")]
			get {
				if (id_getSize == IntPtr.Zero)
					id_getSize = JNIEnv.GetMethodID (class_ref, "getSize", "()Lcom/telvavo/cameraview/Size;");
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Telvavo.Cameraview.Size> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getSize), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getTime;
		public unsafe long Time {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.telvavo.cameraview']/class[@name='Frame']/method[@name='getTime' and count(parameter)=0]"
			[Register ("getTime", "()J", "")]
			get {
				if (id_getTime == IntPtr.Zero)
					id_getTime = JNIEnv.GetMethodID (class_ref, "getTime", "()J");
				try {
					return JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_getTime);
				} finally {
				}
			}
		}
	}
}
