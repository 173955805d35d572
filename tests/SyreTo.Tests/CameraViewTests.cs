/*
 * Drives the camera binding from C# on StandIn.Device and checks the callbacks, outputs and
 * settings it produces. The view and its Recorder are static. Open destroys the previous view,
 * resets the device and writes a manifest that declares CAMERA and RECORD_AUDIO. It then grants
 * those permissions if asked, builds the view through Device.Run and attaches a new Recorder.
 * Start opens the camera and Idle waits for the device to settle. Recorder turns each callback
 * into a short string, and Take drains them, so each assertion sees only the events since the last
 * Take. The last test checks invoker wrapping, enum lookup and JNI method lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Runtime;
using Com.Telvavo.Cameraview;
using SkiaSharp;
using StandIn;
using Xunit;

namespace SyreTo.Tests
{
	/// <summary>The jobs of the camera binding (001), run from C# through its own binding code on
	/// the JNI stand-in and the stand-in camera; then the runtime rules they rest on.</summary>
	[Collection("Device")]
	public class CameraViewTests
	{
		/// <summary>
		/// Records each callback as text; the opened, closed, error, picture and video callbacks
		/// call base first and then keep their argument for the asserts.
		/// </summary>
		class Recorder : CameraListener
		{
			public readonly List<string> Events = new List<string>();
			public CameraOptions Options;
			public CameraException Error;
			public byte[] Jpeg;
			public Java.IO.File Video;

			/// <summary>
			/// Callbacks add events and Take drains them, so both lock the same list.
			/// </summary>
			void Add(string e)
			{
				lock (Events)
					Events.Add(e);
			}

			public override void OnCameraOpened(CameraOptions options) { base.OnCameraOpened(options); Options = options; Add("opened"); }
			public override void OnCameraClosed() { base.OnCameraClosed(); Add("closed"); }
			public override void OnCameraError(CameraException exception) { base.OnCameraError(exception); Error = exception; Add("error"); }
			public override void OnPictureTaken(byte[] jpeg) { base.OnPictureTaken(jpeg); Jpeg = jpeg; Add("picture"); }
			public override void OnVideoTaken(Java.IO.File video) { base.OnVideoTaken(video); Video = video; Add("video"); }
			public override void OnOrientationChanged(int orientation) { Add("orientation " + orientation); }
			public override void OnFocusStart(Android.Graphics.PointF point) { Add($"focus {point.X},{point.Y}"); }
			public override void OnFocusEnd(bool successful, Android.Graphics.PointF point) { Add("focused " + successful); }
			/// <summary>
			/// Records the value with its bounds, for example zoom 0.5 in 0..1 gives "zoom 0.5
			/// 0..1".
			/// </summary>
			public override void OnZoomChanged(float value, float[] bounds, Android.Graphics.PointF[] fingers) { Add($"zoom {value} {bounds[0]}..{bounds[1]}"); }
			public override void OnExposureCorrectionChanged(float value, float[] bounds, Android.Graphics.PointF[] fingers) { Add($"exposure {value} {bounds[0]}..{bounds[1]}"); }

			/// <summary>
			/// Copying and clearing under one lock means no event can land between them and be
			/// lost.
			/// </summary>
			public string[] Take()
			{
				lock (Events)
				{
					var all = Events.ToArray();
					Events.Clear();
					return all;
				}
			}
		}

		/// <summary>
		/// Accepts only width 1080; through SizeSelectors.WithFilter it picks 1080x1920 in the size
		/// test.
		/// </summary>
		class WidthFilter : Java.Lang.Object, SizeSelectors.IFilter
		{
			public bool Accepts(Size size) => size.Width == 1080;
		}

		class LastSize : Java.Lang.Object, ISizeSelector
		{
			/// <summary>
			/// Skip(Count - 1) keeps just the last size; an empty list stays empty.
			/// </summary>
			public IList<Size> Select(IList<Size> sizes) => sizes.Skip(sizes.Count - 1).ToList();
		}

		class FrameCounter : Java.Lang.Object, IFrameProcessor
		{
			/// <summary>
			/// Incremented atomically and read by the test while frames keep arriving.
			/// </summary>
			public int Count;
			public string Last;

			public void Process(Frame frame)
			{
				// Overwritten by each frame, so it describes the latest one.
				Last = $"{frame.Size.Width}x{frame.Size.Height} format {frame.Format} bytes {frame.Data.Length}";
				Interlocked.Increment(ref Count);
			}
		}

		/// <summary>
		/// Static so that the next Open can destroy the previous test's view before the reset.
		/// </summary>
		static CameraView camera;
		static Recorder recorder;

		/// <summary>A fresh device, the camera permission granted (unless not), a camera view with a listener.</summary>
		static void Open(bool granted = true, bool start = true)
		{
			if (camera != null)
				Device.Run(() => camera.Destroy());
			Device.Reset();
			// The manifest declares the same two permissions that are requested and granted below.
			var manifest = Path.Combine(Device.DataDirectory, "AndroidManifest.xml");
			File.WriteAllText(manifest, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"test.camera\">"
				+ "<uses-permission android:name=\"android.permission.CAMERA\" /><uses-permission android:name=\"android.permission.RECORD_AUDIO\" /></manifest>");
			Device.ManifestPath = manifest;
			var activity = Device.Run(() => new Activity());
			// When granted is false, no request is made, and the start must fail with a camera
			// error.
			if (granted)
			{
				Device.RequestPermissions(activity, new[] { "android.permission.CAMERA", "android.permission.RECORD_AUDIO" }, 1);
				Device.AnswerPermissions(true);
			}
			camera = Device.Run(() => new CameraView(activity));
			recorder = new Recorder();
			camera.AddCameraListener(recorder);
			// start: false lets a test add listeners or frame processors before the camera opens.
			if (start)
				Start();
		}

		static void Start()
		{
			Device.Run(() => camera.Start());
			Idle();
		}

		/// <summary>
		/// Idle returns false if the device does not settle within 30 s, and the assert then fails.
		/// </summary>
		static void Idle() => Assert.True(Device.Idle(TimeSpan.FromSeconds(30)));

		/// <summary>
		/// Polls for up to 15 s, lets queued callbacks finish, and then checks that the condition
		/// still holds.
		/// </summary>
		static void WaitFor(Func<bool> condition)
		{
			JobTests.Eventually(condition, "the condition did not come true");
			Idle();
			Assert.True(condition());
		}

		/// <summary>
		/// Decodes the JPEG with SkiaSharp only to read its pixel size.
		/// </summary>
		static (int, int) SizeOf(byte[] jpeg)
		{
			using (var bitmap = SKBitmap.Decode(jpeg))
				return (bitmap.Width, bitmap.Height);
		}

		/// <summary>
		/// Gives "none" for null, otherwise "WxH", for example "1080x1920".
		/// </summary>
		static string Text(Size size) => size == null ? "none" : size.Width + "x" + size.Height;

		/// <summary>
		/// A 400x300 JPEG at quality 90: sky blue, with a dark green band over the bottom 100
		/// pixels (y 200 to 300).
		/// </summary>
		static byte[] Scene()
		{
			using (var bitmap = new SKBitmap(400, 300))
			using (var canvas = new SKCanvas(bitmap))
			{
				canvas.Clear(SKColors.SkyBlue);
				using (var paint = new SKPaint { Color = SKColors.DarkGreen })
					canvas.DrawRect(0, 200, 400, 100, paint);
				using (var image = SKImage.FromBitmap(bitmap))
					return image.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();
			}
		}

		[Fact]
		public void Opening_and_closing_reach_the_listeners()
		{
			Open();
			Assert.True(camera.IsStarted);
			// A start gives "opened" and then "orientation 0".
			Assert.Equal(new[] { "opened", "orientation 0" }, recorder.Take());
			Assert.Contains(Facing.Front, recorder.Options.SupportedFacing);
			Assert.True(recorder.Options.IsZoomSupported);

			Device.Run(() => camera.Stop());
			Idle();
			Assert.False(camera.IsStarted);
			Assert.Equal(new[] { "closed" }, recorder.Take());
			// Called from C#: the override, whose base call goes non-virtually to the Java method.
			recorder.OnCameraClosed();
			// Only the direct call's "closed" shows, since the camera's own one was drained above.
			Assert.Equal(new[] { "closed" }, recorder.Take());

			Start();
			Device.Run(() => camera.Destroy());
			Idle();
			Assert.Equal(new[] { "opened", "orientation 0", "closed" }, recorder.Take());
			Start();
			// After Destroy, starting again reaches the listener no more.
			Assert.Empty(recorder.Take());
		}

		[Fact]
		public void Opening_without_the_camera_permission_is_a_camera_error()
		{
			Open(granted: false);
			Assert.False(camera.IsStarted);
			Assert.Equal(new[] { "error" }, recorder.Take());
			Assert.Contains("permission", recorder.Error.Message);
			// With no successful open, there are no camera options.
			Assert.Null(camera.CameraOptions);
		}

		[Fact]
		public void A_picture_has_the_chosen_size_quality_and_crop()
		{
			Open();
			Device.CameraImage = Scene();
			// Among sizes at most 1100 wide, the biggest one, 1080x1920.
			camera.SetPictureSize(SizeSelectors.And(SizeSelectors.MaxWidth(1100), SizeSelectors.Biggest()));
			Assert.Equal("1080x1920", Text(camera.PictureSize));

			camera.JpegQuality = 95;
			Device.Run(() => camera.CapturePicture());
			Idle();
			Assert.Equal((1080, 1920), SizeOf(recorder.Jpeg));
			// The length at quality 95; the quality 20 picture must come out smaller.
			int fine = recorder.Jpeg.Length;
			camera.JpegQuality = 20;
			Device.Run(() => camera.CapturePicture());
			Idle();
			Assert.True(recorder.Jpeg.Length < fine);

			// The camera writes EXIF: what it was taken with and, once the view has a location, where.
			camera.Flash = Flash.On;
			// A positive latitude and a negative longitude give the EXIF refs "N" and "W".
			camera.SetLocation(51.5, -0.12);
			Device.Run(() => camera.CapturePicture());
			Idle();
			// ExifInterface reads from a path, so the JPEG is written out first.
			var path = Path.Combine(Device.DataDirectory, "picture.jpg");
			File.WriteAllBytes(path, recorder.Jpeg);
			var exif = new Android.Media.ExifInterface(path);
			Assert.Equal("N", exif.GetAttribute(Android.Media.ExifInterface.TagGpsLatitudeRef));
			Assert.Equal("W", exif.GetAttribute(Android.Media.ExifInterface.TagGpsLongitudeRef));
			Assert.Equal(9, exif.GetAttributeInt(Android.Media.ExifInterface.TagFlash, 0));
			Assert.Equal(1920, exif.GetAttributeInt(Android.Media.ExifInterface.TagImageLength, 0));

			// In a square 1080x1080 view with CropOutput on, the 1080x1920 picture is cropped to
			// 1080x1080.
			Device.Run(() => camera.Layout(0, 0, 1080, 1080));
			camera.CropOutput = true;
			Device.Run(() => camera.CapturePicture());
			Idle();
			Assert.Equal((1080, 1080), SizeOf(recorder.Jpeg));

			Device.Run(() => camera.CaptureSnapshot());
			Idle();
			var (snapshotWidth, snapshotHeight) = SizeOf(recorder.Jpeg);
			// The snapshot's decoded size must equal SnapshotSize; the preview stays 1080x1920,
			// and CaptureSize follows the crop.
			Assert.Equal(Text(camera.SnapshotSize), snapshotWidth + "x" + snapshotHeight);
			Assert.Equal("1080x1920", Text(camera.PreviewSize));
			Assert.Equal("1080x1080", Text(camera.CaptureSize));
		}

		[Fact]
		public void A_video_ends_in_OnVideoTaken_when_stopped_or_at_its_limits()
		{
			Open();
			var file = new Java.IO.File(Path.Combine(Device.DataDirectory, "clip.mp4"));
			// In the default session type, a video start throws; it works only after SessionType
			// is Video.
			Assert.ThrowsAny<Exception>(() => camera.StartCapturingVideo(file));
			camera.SessionType = SessionType.Video;
			camera.VideoQuality = VideoQuality.Lowest;
			camera.StartCapturingVideo(file);
			Assert.True(camera.IsCapturingVideo);
			Device.Run(() => camera.StopCapturingVideo());
			Idle();
			Assert.False(camera.IsCapturingVideo);
			Assert.Equal(file.Path, recorder.Video.Path);
			Assert.True(new FileInfo(file.Path).Length > 0);

			// Cleared so that WaitFor sees only the next clip.
			recorder.Video = null;
			// The second argument limits the clip, so recording ends on its own and OnVideoTaken
			// fires.
			camera.StartCapturingVideo(new Java.IO.File(Path.Combine(Device.DataDirectory, "short.mp4")), 300);
			WaitFor(() => recorder.Video != null);
			Assert.False(camera.IsCapturingVideo);

			recorder.Video = null;
			// A size limit of 1 is reached almost at once, which also ends the capture.
			camera.VideoMaxSize = 1;
			camera.StartCapturingVideo(new Java.IO.File(Path.Combine(Device.DataDirectory, "small.mp4")));
			WaitFor(() => recorder.Video != null);
			Assert.False(camera.IsCapturingVideo);
		}

		[Fact]
		public void Settings_are_kept_and_checked_against_the_camera_options()
		{
			Open();
			camera.Flash = Flash.Torch;
			camera.WhiteBalance = WhiteBalance.Incandescent;
			camera.Hdr = Hdr.On;
			camera.Set(Grid.Draw3x3);
			camera.Set(VideoCodec.H264);
			camera.Audio = Audio.Off;
			camera.PlaySounds = false;
			camera.SetLocation(51.5, -0.12);
			// Same, not just equal: the binding returns the same managed object for a Java enum
			// value.
			Assert.Same(Flash.Torch, camera.Flash);
			Assert.Same(Grid.Draw3x3, camera.Grid);
			Assert.Same(VideoCodec.H264, camera.VideoCodec);
			Assert.Equal(51.5, camera.Location.Latitude);
			Assert.False(camera.PlaySounds);
			Assert.True(camera.CameraOptions.Supports(Flash.Torch));
			Assert.Equal(4, camera.CameraOptions.GetSupportedControls(Java.Lang.Class.FromType(typeof(Flash))).Count);

			// The front camera has no flash, HDR or incandescent balance: they fall back and stay off.
			Assert.Same(Facing.Front, camera.ToggleFacing());
			Idle();
			Assert.Equal(new[] { "opened", "orientation 0", "opened" }, recorder.Take());
			Assert.Same(Flash.Off, camera.Flash);
			camera.Set(Flash.On);
			// Setting or toggling an unsupported flash keeps it Off.
			Assert.Same(Flash.Off, camera.Flash);
			Assert.Same(Flash.Off, camera.ToggleFlash());
			Assert.Same(Hdr.Off, camera.Hdr);
			Assert.Same(WhiteBalance.Auto, camera.WhiteBalance);
			Assert.False(recorder.Options.Supports(Hdr.On));
			Assert.Equal("1944x2592", Text(camera.PictureSize));
			camera.Zoom = 0.5f;
			// Zoom set on the front camera is not kept and reads back as 0.
			Assert.Equal(0f, camera.Zoom);

			camera.Facing = Facing.Back;
			Assert.Same(Flash.On, camera.ToggleFlash());
			camera.Zoom = 0.5f;
			// 5 is beyond the exposure range of -2..2 and ends up as 2; JpegQuality 0 reads back
			// as 100.
			camera.ExposureCorrection = 5f;
			camera.JpegQuality = 0;
			Idle();
			// Recorded in order: the reopen after the facing change, the zoom, and the exposure
			// with its value limited to 2.
			Assert.Equal(new[] { "opened", "zoom 0.5 0..1", "exposure 2 -2..2" }, recorder.Take());
			Assert.Equal(2f, camera.ExposureCorrection);
			Assert.Equal(100, camera.JpegQuality);
			Assert.Equal(-2f, camera.CameraOptions.ExposureCorrectionMinValue);
		}

		[Fact]
		public void Size_selectors_choose_from_the_camera_sizes()
		{
			Open();
			var options = camera.CameraOptions;
			Assert.Equal(6, options.SupportedPictureSizes.Count);
			Assert.Contains(AspectRatio.Of(9, 16), options.SupportedPictureAspectRatios);

			// A 9:16 ratio within a tolerance of 0.01, then the smallest such size: 720x1280.
			camera.SetPictureSize(SizeSelectors.And(SizeSelectors.AspectRatio(AspectRatio.Of(9, 16), 0.01f), SizeSelectors.Smallest()));
			Assert.Equal("720x1280", Text(camera.PictureSize));
			// MinWidth(5000) matches no size, so MaxArea(500000) decides: 480x640 (307200 pixels)
			// fits.
			camera.SetPictureSize(SizeSelectors.Or(SizeSelectors.MinWidth(5000), SizeSelectors.MaxArea(500000)));
			Assert.Equal("480x640", Text(camera.PictureSize));
			// Heights of 1500..2000 leave 1080x1920; MinArea(1) excludes nothing.
			camera.SetPictureSize(SizeSelectors.And(SizeSelectors.MinHeight(1500), SizeSelectors.MaxHeight(2000), SizeSelectors.MinArea(1)));
			Assert.Equal("1080x1920", Text(camera.PictureSize));
			camera.SetPictureSize(SizeSelectors.WithFilter(new WidthFilter()));
			Assert.Equal("1080x1920", Text(camera.PictureSize));
			// The last size in the camera's list is 480x640.
			camera.SetPictureSize(new LastSize());
			Assert.Equal("480x640", Text(camera.PictureSize));
			camera.SetPictureSize(SizeSelectors.And(SizeSelectors.MaxWidth(1080), new LastSize()));
			Assert.Equal("480x640", Text(camera.PictureSize));
			// No size is 9999 wide, and the picture size falls back to 3024x4032.
			camera.SetPictureSize(SizeSelectors.MinWidth(9999));
			Assert.Equal("3024x4032", Text(camera.PictureSize));
		}

		[Fact]
		public void A_frame_processor_gets_frames_while_the_camera_runs()
		{
			Open(start: false);
			var counter = new FrameCounter();
			camera.AddFrameProcessor(counter);
			// No frames arrive before the camera starts.
			Thread.Sleep(400);
			Assert.Equal(0, counter.Count);
			Start();
			WaitFor(() => counter.Count >= 2);
			// The byte count equals 1080 × 1440 × 1.5 = 2332800.
			Assert.Equal("1080x1440 format 17 bytes 2332800", counter.Last);
			camera.RemoveFrameProcessor(counter);
			// 300 ms lets frames already under way finish; after that the count must not change
			// for 500 ms.
			Thread.Sleep(300);
			int seen = counter.Count;
			Thread.Sleep(500);
			Assert.Equal(seen, counter.Count);
		}

		[Fact]
		public void Gestures_take_only_fitting_actions_and_focus_reaches_the_listener()
		{
			Open();
			recorder.Take();
			// Tap cannot take Zoom: MapGesture returns false and the mapping stays None, while
			// Pinch can take it.
			Assert.False(camera.MapGesture(Gesture.Tap, GestureAction.Zoom));
			Assert.Same(GestureAction.None, camera.GetGestureAction(Gesture.Tap));
			Assert.True(camera.MapGesture(Gesture.Pinch, GestureAction.Zoom));
			Assert.True(camera.MapGesture(Gesture.Tap, GestureAction.FocusWithMarker));
			Assert.Same(GestureAction.Zoom, camera.GetGestureAction(Gesture.Pinch));
			camera.ClearGesture(Gesture.Pinch);
			Assert.Same(GestureAction.None, camera.GetGestureAction(Gesture.Pinch));

			Device.Run(() => camera.StartAutoFocus(10, 20));
			// The Take at the top cleared the open events, so a count of 2 means just the focus
			// start and end.
			WaitFor(() => recorder.Events.Count == 2);
			Assert.Equal(new[] { "focus 10,20", "focused True" }, recorder.Take());
		}

		[Fact]
		public void Listeners_can_be_removed_cleared_and_replaced()
		{
			Open(start: false);
			var other = new Recorder();
			camera.AddCameraListener(other);
			// Removed before the start, so only the other listener sees the open.
			camera.RemoveCameraListener(recorder);
			Start();
			Assert.Empty(recorder.Take());
			Assert.Equal(new[] { "opened", "orientation 0" }, other.Take());
			// SetCameraListener replaces the listeners, so the other one hears nothing more.
			camera.SetCameraListener(recorder);
			Device.Run(() => camera.Stop());
			Idle();
			Assert.Empty(other.Take());
			Assert.Equal(new[] { "closed" }, recorder.Take());
			camera.ClearCameraListeners();
			Start();
			Assert.Empty(recorder.Take());
		}

		// ---- runtime rules ----

		[Fact]
		public void A_Java_object_without_a_managed_peer_is_wrapped_by_its_invoker()
		{
			Open();
			// Biggest comes back as a Java object with no managed class, wrapped in its invoker;
			// it sorts by area, descending: 600, 400, 100.
			var biggest = SizeSelectors.Biggest();
			Assert.Equal("ISizeSelectorInvoker", biggest.GetType().Name);
			var sizes = biggest.Select(new List<Size> { new Size(10, 10), new Size(30, 20), new Size(20, 20) });
			Assert.Equal(new[] { "30x20", "20x20", "10x10" }, sizes.Select(Text));
			Assert.Same(Flash.Torch, Flash.ValueOf("TORCH"));
			Assert.Equal(new[] { "OFF", "ON", "AUTO", "TORCH" }, Flash.Values().Select(f => f.ToString()));
			// An unknown enum name throws a Java Throwable.
			Assert.ThrowsAny<Java.Lang.Throwable>(() => Flash.ValueOf("BRIGHT"));
			// Looking up "start" with a signature that takes an int, which the class does not
			// have, throws NoSuchMethodError.
			Assert.Throws<Java.Lang.NoSuchMethodError>(() => JNIEnv.GetMethodID(JNIEnv.FindClass("com/telvavo/cameraview/CameraView"), "start", "(I)V"));
		}
	}
}
