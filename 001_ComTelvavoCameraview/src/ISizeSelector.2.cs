using System.Collections.Generic;

using Android.Runtime;

namespace Com.Telvavo.Cameraview {
	/// <summary>
	/// Implementations map the camera's available sizes to a list of preferred ones.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/cameraview/SizeSelector", "", "Com.Telvavo.Cameraview.ISizeSelectorInvoker")]
	public interface ISizeSelector : IJavaObject {

		/// <summary>
		/// The Java List argument and result are marshalled to and from IList, so changes to the
		/// list are copied across.
		/// </summary>
		[global::Android.Runtime.Register ("select", "(Ljava/util/List;)Ljava/util/List;", "GetSelect_Ljava_util_List_Handler:Com.Telvavo.Cameraview.ISizeSelectorInvoker, CameraView")]
		global::System.Collections.Generic.IList<Com.Telvavo.Cameraview.Size> Select (global::System.Collections.Generic.IList<Com.Telvavo.Cameraview.Size> p0);

	}
}
