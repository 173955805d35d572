// Java side of com.telvavo.cameraview.CameraView (stand-in for the Java library, written from the
// binding's signatures): keeps the options, checks them against the stand-in camera's
// CameraOptions, opens and closes the camera, takes pictures and snapshots, records videos, runs
// frame processors and tells the listeners, on the main thread, as the library does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;
using SkiaSharp;

namespace JavaSide.Cameraview
{
	[JavaClass("com/telvavo/cameraview/CameraView", Extends = "android/widget/FrameLayout")]
	public class CameraView
	{
		public const int PERMISSION_REQUEST_CODE = 16;
		const int FrameIntervalMillis = 200;

		readonly object gate = new object();
		readonly Android.Content.Context context;
		readonly List<CameraListener> listeners = new List<CameraListener>();
		readonly List<FrameProcessor> processors = new List<FrameProcessor>();
		readonly Dictionary<Gesture, GestureAction> gestures = new Dictionary<Gesture, GestureAction>();
		Android.OS.Handler mainHandler;

		Facing facing = Facing.BACK;
		Flash flash = Flash.OFF;
		Grid grid = Grid.OFF;
		Hdr hdr = Hdr.OFF;
		WhiteBalance whiteBalance = WhiteBalance.AUTO;
		Audio audio = Audio.ON;
		SessionType sessionType = SessionType.PICTURE;
		VideoCodec videoCodec = VideoCodec.DEVICE_DEFAULT;
		VideoQuality videoQuality = VideoQuality.MAX_480P;
		float zoom;
		float exposureCorrection;
		int jpegQuality = 100;
		bool playSounds = true;
		bool cropOutput;
		Android.Locations.Location location;
		int videoMaxDuration;
		long videoMaxSize;
		SizeSelector pictureSelector;
		Size pictureSize;
		CameraPreview preview;

		bool started;
		Timer frameTimer;
		bool frameBusy;
		Video video;

		public CameraView(Android.Content.Context context)
		{
			this.context = context;
		}

		public CameraView(Android.Content.Context context, Android.Util.IAttributeSet attrs)
		{
			this.context = context;
		}

		Android.OS.Handler Main => mainHandler ??= new Android.OS.Handler(Android.OS.Looper.MainLooper);

		CameraOptions Options => CameraOptions.For(facing);

		/// <summary>Tells every listener on the main thread (a managed override gets it through its connector).</summary>
		void Notify(string callback, params object[] args)
		{
			CameraListener[] now;
			lock (gate)
				now = listeners.ToArray();
			Main.Post(() => {
				foreach (var l in now)
					JavaVM.Call(l, callback, (object[])args.Clone());
			});
		}

		// ---- listeners and processors ----

		public void addCameraListener(CameraListener listener)
		{
			if (listener == null)
				return;
			lock (gate)
				if (!listeners.Contains(listener))
					listeners.Add(listener);
		}

		public void removeCameraListener(CameraListener listener)
		{
			lock (gate)
				listeners.Remove(listener);
		}

		public void clearCameraListeners()
		{
			lock (gate)
				listeners.Clear();
		}

		/// <summary>Deprecated: replaces all listeners with this one.</summary>
		public void setCameraListener(CameraListener listener)
		{
			lock (gate)
			{
				listeners.Clear();
				if (listener != null)
					listeners.Add(listener);
			}
		}

		public void addFrameProcessor(FrameProcessor processor)
		{
			if (processor == null)
				return;
			lock (gate)
				if (!processors.Contains(processor))
					processors.Add(processor);
		}

		public void removeFrameProcessor(FrameProcessor processor)
		{
			lock (gate)
				processors.Remove(processor);
		}

		public void clearFrameProcessors()
		{
			lock (gate)
				processors.Clear();
		}

		// ---- lifecycle ----

		protected bool checkPermissions(SessionType sessionType, Audio audio)
		{
			if (!StandIn.Device.IsGranted("android.permission.CAMERA"))
				return false;
			return sessionType != SessionType.VIDEO || audio != Audio.ON || StandIn.Device.IsGranted("android.permission.RECORD_AUDIO");
		}

		protected CameraPreview instantiatePreview(Android.Content.Context context, Android.Views.ViewGroup container)
		{
			return new CameraPreview(context, container);
		}

		/// <summary>Opens the camera: listeners hear onCameraOpened with its options and the device
		/// orientation, or onCameraError when the permissions are missing.</summary>
		public void start()
		{
			bool granted = JavaVM.Call<bool>(this, "checkPermissions", sessionType, audio);
			lock (gate)
			{
				if (started)
					return;
				if (!granted)
				{
					Notify("onCameraError", new CameraException(sessionType == SessionType.VIDEO && audio == Audio.ON
						? "Camera and microphone permissions are not granted." : "Camera permission is not granted."));
					return;
				}
				preview ??= (CameraPreview)JavaVM.Call(this, "instantiatePreview", context, JavaVM.PeerOf(this) as Android.Views.ViewGroup);
				started = true;
				pictureSize = ChooseSize(pictureSelector);
				frameTimer = new Timer(_ => DeliverFrame(), null, FrameIntervalMillis, FrameIntervalMillis);
			}
			Notify("onCameraOpened", Options);
			Notify("onOrientationChanged", 0);
		}

		public void stop()
		{
			Video ended;
			lock (gate)
			{
				if (!started)
					return;
				started = false;
				frameTimer?.Dispose();
				frameTimer = null;
				ended = video;
				video = null;
			}
			EndVideoNow(ended);
			Notify("onCameraClosed");
		}

		public void destroy()
		{
			stop();
			clearCameraListeners();
			clearFrameProcessors();
		}

		public bool isStarted()
		{
			lock (gate)
				return started;
		}

		public CameraOptions getCameraOptions()
		{
			lock (gate)
				return started ? Options : null;
		}

		public ExtraProperties getExtraProperties()
		{
			lock (gate)
				return started ? Options.Extra : null;
		}

		// ---- options checked against the camera ----

		public Facing getFacing() => facing;

		public void setFacing(Facing value)
		{
			if (value == null)
				return;
			bool reopened;
			lock (gate)
			{
				if (value == facing)
					return;
				facing = value;
				// Options that the other camera lacks fall back to their defaults.
				if (!Options.supports(flash))
					flash = Flash.OFF;
				if (!Options.supports(hdr))
					hdr = Hdr.OFF;
				if (!Options.supports(whiteBalance))
					whiteBalance = WhiteBalance.AUTO;
				if (!Options.isZoomSupported())
					zoom = 0;
				reopened = started;
				if (started)
					pictureSize = ChooseSize(pictureSelector);
			}
			if (reopened)
				Notify("onCameraOpened", Options);
		}

		public Facing toggleFacing()
		{
			setFacing(facing == Facing.BACK ? Facing.FRONT : Facing.BACK);
			return facing;
		}

		public Flash getFlash() => flash;

		public void setFlash(Flash value)
		{
			lock (gate)
				if (value != null && Options.supports(value))
					flash = value;
		}

		/// <summary>Deprecated: the next of OFF, ON, AUTO that the camera supports.</summary>
		public Flash toggleFlash()
		{
			lock (gate)
			{
				var cycle = new[] { Flash.OFF, Flash.ON, Flash.AUTO }.Where(Options.supports).ToList();
				int i = cycle.IndexOf(flash);
				flash = cycle[(i + 1) % cycle.Count];
				return flash;
			}
		}

		public Hdr getHdr() => hdr;

		public void setHdr(Hdr value)
		{
			lock (gate)
				if (value != null && Options.supports(value))
					hdr = value;
		}

		public WhiteBalance getWhiteBalance() => whiteBalance;

		public void setWhiteBalance(WhiteBalance value)
		{
			lock (gate)
				if (value != null && Options.supports(value))
					whiteBalance = value;
		}

		public Grid getGrid() => grid;

		public void setGrid(Grid value)
		{
			if (value != null)
				grid = value;
		}

		public Audio getAudio() => audio;

		public void setAudio(Audio value)
		{
			if (value != null)
				audio = value;
		}

		public SessionType getSessionType() => sessionType;

		public void setSessionType(SessionType value)
		{
			lock (gate)
			{
				if (value == null || value == sessionType)
					return;
				if (video != null)
					throw new JavaSide.Lang.IllegalStateException("Can't change the session type while recording a video.");
				sessionType = value;
			}
		}

		public VideoCodec getVideoCodec() => videoCodec;

		public void setVideoCodec(VideoCodec value)
		{
			if (value != null)
				videoCodec = value;
		}

		public VideoQuality getVideoQuality() => videoQuality;

		public void setVideoQuality(VideoQuality value)
		{
			if (value != null)
				videoQuality = value;
		}

		/// <summary>Control values of any kind: set through their own setter, checked the same way.</summary>
		public void set(Control control)
		{
			switch (control)
			{
				case Audio a: setAudio(a); break;
				case Facing f: setFacing(f); break;
				case Flash f: setFlash(f); break;
				case Grid g: setGrid(g); break;
				case Hdr h: setHdr(h); break;
				case SessionType s: setSessionType(s); break;
				case VideoCodec c: setVideoCodec(c); break;
				case VideoQuality q: setVideoQuality(q); break;
				case WhiteBalance w: setWhiteBalance(w); break;
			}
		}

		public float getZoom() => zoom;

		/// <summary>0 (no zoom) to 1 (the camera's maximum); ignored when the camera cannot zoom.</summary>
		public void setZoom(float value)
		{
			bool tell;
			lock (gate)
			{
				if (!Options.isZoomSupported())
					return;
				value = Math.Clamp(value, 0f, 1f);
				tell = started && value != zoom;
				zoom = value;
			}
			if (tell)
				Notify("onZoomChanged", value, new float[] { 0f, 1f }, null);
		}

		public float getExposureCorrection() => exposureCorrection;

		/// <summary>In EV, clamped to the camera's range.</summary>
		public void setExposureCorrection(float value)
		{
			bool tell;
			float min, max;
			lock (gate)
			{
				if (!Options.isExposureCorrectionSupported())
					return;
				min = Options.getExposureCorrectionMinValue();
				max = Options.getExposureCorrectionMaxValue();
				value = Math.Clamp(value, min, max);
				tell = started && value != exposureCorrection;
				exposureCorrection = value;
			}
			if (tell)
				Notify("onExposureCorrectionChanged", value, new float[] { min, max }, null);
		}

		public int getJpegQuality() => jpegQuality;

		/// <summary>1 to 100; other values are ignored.</summary>
		public void setJpegQuality(int value)
		{
			if (value >= 1 && value <= 100)
				jpegQuality = value;
		}

		public bool getPlaySounds() => playSounds;

		public void setPlaySounds(bool value) => playSounds = value;

		public bool getCropOutput() => cropOutput;

		public void setCropOutput(bool value) => cropOutput = value;

		public Android.Locations.Location getLocation() => location;

		public void setLocation(Android.Locations.Location value) => location = value;

		public void setLocation(double latitude, double longitude)
		{
			location = new Android.Locations.Location("Unknown") {
				Latitude = latitude,
				Longitude = longitude,
				Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
			};
		}

		public int getVideoMaxDuration() => videoMaxDuration;

		/// <summary>Milliseconds; 0 or less means no limit.</summary>
		public void setVideoMaxDuration(int millis) => videoMaxDuration = millis;

		public long getVideoMaxSize() => videoMaxSize;

		/// <summary>Bytes; 0 or less means no limit.</summary>
		public void setVideoMaxSize(long bytes) => videoMaxSize = bytes;

		// ---- gestures and focus ----

		/// <summary>Maps a gesture to an action that fits it (one-shot actions to taps, continuous
		/// ones to pinch and scrolls); false, mapping unchanged, when it does not fit. The result
		/// also tells whether the camera supports the action.</summary>
		public bool mapGesture(Gesture gesture, GestureAction action)
		{
			if (gesture == null || action == null || !gesture.isAssignableTo(action))
				return false;
			lock (gate)
				gestures[gesture] = action;
			return Options.supports(action);
		}

		public void clearGesture(Gesture gesture)
		{
			if (gesture != null)
				mapGesture(gesture, GestureAction.NONE);
		}

		public GestureAction getGestureAction(Gesture gesture)
		{
			lock (gate)
				return gesture != null && gestures.TryGetValue(gesture, out var a) ? a : GestureAction.NONE;
		}

		/// <summary>Focuses at a point of the view: onFocusStart now, onFocusEnd when the lens settled.</summary>
		public void startAutoFocus(float x, float y)
		{
			lock (gate)
				if (!started || !Options.isAutoFocusSupported())
					return;
			var point = new Android.Graphics.PointF(x, y);
			Notify("onFocusStart", point);
			Main.PostDelayed(() => Notify("onFocusEnd", true, point), 300);
		}

		// ---- sizes ----

		public void setPictureSize(SizeSelector selector)
		{
			lock (gate)
			{
				pictureSelector = selector;
				if (started)
					pictureSize = ChooseSize(selector);
			}
		}

		/// <summary>The first size the selector keeps from the camera's picture sizes (biggest
		/// first); the biggest one when there is no selector or it keeps nothing.</summary>
		Size ChooseSize(SizeSelector selector)
		{
			var sizes = Options.PictureSizes.OrderByDescending(s => s.Area).Cast<object>().ToList();
			if (selector != null)
			{
				var chosen = selector.select(sizes);
				if (chosen != null && chosen.Count > 0 && chosen[0] is Size s)
					return s;
			}
			return (Size)sizes[0];
		}

		public Size getPictureSize()
		{
			lock (gate)
				return started ? pictureSize : null;
		}

		/// <summary>The biggest preview size with the picture's aspect ratio.</summary>
		public Size getPreviewSize()
		{
			lock (gate)
				return started ? PreviewSize() : null;
		}

		Size PreviewSize()
		{
			var ratio = AspectRatio.Of(pictureSize);
			return Options.PreviewSizes.Where(s => AspectRatio.Of(s).Equals(ratio)).OrderByDescending(s => s.Area).FirstOrDefault()
				?? Options.PreviewSizes[0];
		}

		/// <summary>Snapshots come from the preview: its size, cropped to the view when crop output is on.</summary>
		public Size getSnapshotSize()
		{
			lock (gate)
				return started ? Cropped(PreviewSize()) : null;
		}

		/// <summary>Deprecated: the size of the output of the session (picture or video).</summary>
		public Size getCaptureSize()
		{
			lock (gate)
			{
				if (!started)
					return null;
				return sessionType == SessionType.VIDEO ? Options.VideoSize(videoQuality) : Cropped(pictureSize);
			}
		}

		/// <summary>The size cut to the view's aspect ratio when crop output is on and the view has a size.</summary>
		Size Cropped(Size size)
		{
			var view = JavaVM.PeerOf(this) as Android.Views.View;
			if (!cropOutput || view == null || view.Width <= 0 || view.Height <= 0)
				return size;
			float target = (float)view.Width / view.Height;
			int w = size.getWidth(), h = size.getHeight();
			if ((float)w / h > target)
				w = (int)Math.Round(h * target);
			else
				h = (int)Math.Round(w / target);
			return new Size(w, h);
		}

		float ZoomFactor => 1f + zoom * (CameraOptions.MaxZoomFactor - 1f);

		// ---- pictures ----

		/// <summary>Takes a picture at the picture size; listeners get the JPEG in onPictureTaken.</summary>
		public void capturePicture()
		{
			Capture(() => Cropped(pictureSize));
		}

		/// <summary>Takes a snapshot of the preview (faster, preview size).</summary>
		public void captureSnapshot()
		{
			Capture(() => Cropped(PreviewSize()));
		}

		void Capture(Func<Size> sizeOf)
		{
			Size size;
			int quality;
			float zoomFactor, exposure;
			Exif.Shot shot;
			lock (gate)
			{
				if (!started || video != null)
					return;
				size = sizeOf();
				quality = jpegQuality;
				zoomFactor = ZoomFactor;
				exposure = exposureCorrection;
				shot = new Exif.Shot {
					Width = size.getWidth(), Height = size.getHeight(), Time = DateTime.Now,
					Flash = flash, WhiteBalance = whiteBalance, Location = location,
				};
			}
			var task = Task.Run(() => {
				byte[] jpeg;
				using (var bitmap = Camera.Render(size.getWidth(), size.getHeight(), zoomFactor, exposure))
					jpeg = Exif.Insert(Camera.Jpeg(bitmap, quality), shot);
				Notify("onPictureTaken", jpeg);
			});
			StandIn.Device.Track(task);
		}

		// ---- frames ----

		void DeliverFrame()
		{
			FrameProcessor[] now;
			Size size;
			float zoomFactor, exposure;
			lock (gate)
			{
				if (!started || frameBusy || processors.Count == 0)
					return;
				frameBusy = true;
				now = processors.ToArray();
				size = PreviewSize();
				zoomFactor = ZoomFactor;
				exposure = exposureCorrection;
			}
			try
			{
				byte[] data;
				using (var bitmap = Camera.Render(size.getWidth(), size.getHeight(), zoomFactor, exposure))
					data = Camera.Nv21(bitmap);
				var frame = new Frame(data, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), size, 0);
				foreach (var p in now)
				{
					// A processor removed while the frame was being made gets no more frames.
					lock (gate)
						if (!started || !processors.Contains(p))
							continue;
					p.process(frame);
				}
				// Frames are recycled once processed: a processor must not keep one.
				JavaVM.Release(frame);
			}
			catch (System.Exception e)
			{
				Console.Error.WriteLine("[cameraview] frame processor failed: " + e);
			}
			finally
			{
				lock (gate)
					frameBusy = false;
			}
		}

		// ---- video ----

		/// <summary>A recording: Motion-JPEG frames of the video size appended to the file on a
		/// timer, until stopped, the maximum duration has passed or the file reached the maximum size.</summary>
		sealed class Video
		{
			readonly CameraView owner;
			readonly FileStream stream;
			readonly Timer timer;
			readonly Size size;
			readonly float zoomFactor, exposure;
			readonly Action maxDurationStop;
			bool finished;

			public Video(CameraView owner, Java.IO.File file, Size size, long maxDuration)
			{
				this.owner = owner;
				File = file;
				this.size = size;
				zoomFactor = owner.ZoomFactor;
				exposure = owner.exposureCorrection;
				var dir = Path.GetDirectoryName(Path.GetFullPath(file.Path));
				Directory.CreateDirectory(dir);
				stream = new FileStream(file.Path, FileMode.Create, FileAccess.Write, FileShare.Read);
				WriteFrame();
				timer = new Timer(_ => Tick(), null, FrameIntervalMillis, FrameIntervalMillis);
				if (maxDuration > 0)
				{
					maxDurationStop = () => owner.EndVideo(this);
					owner.Main.PostDelayed(maxDurationStop, maxDuration);
				}
			}

			public Java.IO.File File { get; }

			bool WriteFrame()
			{
				using (var bitmap = Camera.Render(size.getWidth(), size.getHeight(), zoomFactor, exposure))
				{
					var jpeg = Camera.Jpeg(bitmap, 70);
					lock (this)
					{
						if (finished)
							return false;
						stream.Write(jpeg, 0, jpeg.Length);
						stream.Flush();
						return owner.videoMaxSize <= 0 || stream.Length < owner.videoMaxSize;
					}
				}
			}

			void Tick()
			{
				try
				{
					if (!WriteFrame())
						owner.Main.Post(() => owner.EndVideo(this));
				}
				catch (ObjectDisposedException)
				{
				}
			}

			public void Finish()
			{
				lock (this)
				{
					if (finished)
						return;
					finished = true;
					timer.Dispose();
					stream.Dispose();
				}
				if (maxDurationStop != null)
					owner.Main.RemoveCallbacks(maxDurationStop);
			}
		}

		/// <summary>Deprecated: records into a new file in the app's files folder.</summary>
		public void startCapturingVideo()
		{
			var dir = Path.Combine(StandIn.Device.DataDirectory, "files");
			startCapturingVideo(new Java.IO.File(Path.Combine(dir, "video_" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ".mp4")));
		}

		public void startCapturingVideo(Java.IO.File file)
		{
			StartVideo(file, videoMaxDuration);
		}

		/// <summary>Deprecated: records for at most the given milliseconds.</summary>
		public void startCapturingVideo(Java.IO.File file, long durationMillis)
		{
			StartVideo(file, durationMillis);
		}

		void StartVideo(Java.IO.File file, long maxDuration)
		{
			if (file == null)
				throw new Java.Lang.NullPointerException("file");
			lock (gate)
			{
				if (!started || video != null)
					return;
				if (sessionType != SessionType.VIDEO)
					throw new JavaSide.Lang.IllegalStateException("Can't record video while session type is picture.");
				video = new Video(this, file, Options.VideoSize(videoQuality), maxDuration);
			}
		}

		public bool isCapturingVideo()
		{
			lock (gate)
				return video != null;
		}

		public void stopCapturingVideo()
		{
			Video ended;
			lock (gate)
			{
				ended = video;
				video = null;
			}
			EndVideoNow(ended);
		}

		void EndVideo(Video which)
		{
			lock (gate)
			{
				if (video != which)
					return;
				video = null;
			}
			EndVideoNow(which);
		}

		void EndVideoNow(Video ended)
		{
			if (ended == null)
				return;
			ended.Finish();
			Notify("onVideoTaken", ended.File);
		}
	}
}
