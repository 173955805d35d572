// Java side of the interfaces of com.telvavo.cameraview (stand-in for the Java library): a managed
// implementation is reached through a proxy that implements these (see Runtime/JavaVM.cs).
using System.Collections;
using Android.Runtime;

namespace JavaSide.Cameraview
{
	/// <summary>Marker of the camera options that CameraView.set and CameraOptions.supports take.</summary>
	[JavaClass("com/telvavo/cameraview/Control")]
	public interface Control
	{
	}

	/// <summary>Receives the preview frames while the camera runs (on a background thread).</summary>
	[JavaClass("com/telvavo/cameraview/FrameProcessor")]
	public interface FrameProcessor
	{
		void process(Frame frame);
	}

	/// <summary>Picks sizes: gets the candidate sizes, returns the acceptable ones, best first.</summary>
	[JavaClass("com/telvavo/cameraview/SizeSelector")]
	public interface SizeSelector
	{
		IList select(IList source);
	}
}
