/*
 * Passes the JPEG bytes of each photo the camera view reports as taken to a callback given at
 * construction; error and close events only run the base handling.
 */
using System;
using Com.Telvavo.Cameraview;
namespace SyreTo.Controllers
{
    public class CaptureListener : CameraListener
    {
        private Action<byte[]> action;
        public CaptureListener(Action<byte[]> action) {
            this.action = action;
        }
        public override void OnPictureTaken(byte[] jpeg) {
            base.OnPictureTaken(jpeg);
            action(jpeg);
        }
        public override void OnCameraError(CameraException exception) {
            base.OnCameraError(exception);
        }
        public override void OnCameraClosed() {
            base.OnCameraClosed();
        }
    }
}
