using Android.Runtime;

namespace Com.Telvavo.Cameraview {
	/// <summary>
	/// Java code calls Process through IFrameProcessorInvoker when a .NET class implements this
	/// interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/FrameProcessor", "", "Com.Telvavo.Cameraview.IFrameProcessorInvoker")]
	public interface IFrameProcessor : IJavaObject {

		/// <summary>
		/// Called once for each preview frame.
		/// </summary>
		[global::Android.Runtime.Register ("process", "(Lcom/telvavo/cameraview/Frame;)V", "GetProcess_Lcom_telvavo_cameraview_Frame_Handler:Com.Telvavo.Cameraview.IFrameProcessorInvoker, CameraView")]
		void Process (global::Com.Telvavo.Cameraview.Frame p0);

	}
}
