// Java side of com.telvavo.cameraview.CameraOptions (stand-in for the Java library): what the
// stand-in camera can do, per facing. Sizes are in the output orientation of the portrait device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace JavaSide.Cameraview
{
	[JavaClass("com/telvavo/cameraview/CameraOptions")]
	public sealed class CameraOptions
	{
		internal static readonly CameraOptions Back = new CameraOptions(
			flash: new[] { Flash.OFF, Flash.ON, Flash.AUTO, Flash.TORCH },
			hdr: new[] { Hdr.OFF, Hdr.ON },
			whiteBalance: new[] { WhiteBalance.AUTO, WhiteBalance.INCANDESCENT, WhiteBalance.FLUORESCENT, WhiteBalance.DAYLIGHT, WhiteBalance.CLOUDY },
			pictureSizes: new[] { new Size(3024, 4032), new Size(2160, 3840), new Size(1080, 1920), new Size(1080, 1440), new Size(720, 1280), new Size(480, 640) },
			previewSizes: new[] { new Size(1080, 1920), new Size(1080, 1440), new Size(720, 1280), new Size(480, 640) },
			videoSizes: new[] { new Size(2160, 3840), new Size(1080, 1920), new Size(720, 1280), new Size(480, 640), new Size(240, 320) },
			zoom: true, autoFocus: true, angles: (65.5f, 51.2f));

		internal static readonly CameraOptions Front = new CameraOptions(
			flash: new[] { Flash.OFF },
			hdr: new[] { Hdr.OFF },
			whiteBalance: new[] { WhiteBalance.AUTO, WhiteBalance.DAYLIGHT, WhiteBalance.CLOUDY },
			pictureSizes: new[] { new Size(1944, 2592), new Size(1080, 1920), new Size(1080, 1440), new Size(720, 1280), new Size(480, 640) },
			previewSizes: new[] { new Size(1080, 1920), new Size(1080, 1440), new Size(720, 1280), new Size(480, 640) },
			videoSizes: new[] { new Size(1080, 1920), new Size(720, 1280), new Size(480, 640), new Size(240, 320) },
			zoom: false, autoFocus: false, angles: (78f, 62f));

		internal static CameraOptions For(Facing facing) => facing == Facing.FRONT ? Front : Back;

		readonly Flash[] flash;
		readonly Hdr[] hdr;
		readonly WhiteBalance[] whiteBalance;
		readonly bool zoom;
		readonly bool autoFocus;

		CameraOptions(Flash[] flash, Hdr[] hdr, WhiteBalance[] whiteBalance, Size[] pictureSizes, Size[] previewSizes, Size[] videoSizes,
			bool zoom, bool autoFocus, (float h, float v) angles)
		{
			this.flash = flash;
			this.hdr = hdr;
			this.whiteBalance = whiteBalance;
			PictureSizes = pictureSizes;
			PreviewSizes = previewSizes;
			VideoSizes = videoSizes;
			this.zoom = zoom;
			this.autoFocus = autoFocus;
			Extra = new ExtraProperties(angles.h, angles.v);
		}

		internal Size[] PictureSizes { get; }
		internal Size[] PreviewSizes { get; }
		internal Size[] VideoSizes { get; }
		internal ExtraProperties Extra { get; }
		internal const float MaxZoomFactor = 4f;

		static ISet<object> Set(IEnumerable<object> items) => new HashSet<object>(items);

		public ISet<object> getSupportedFacing() => Set(new object[] { Facing.BACK, Facing.FRONT });

		public ISet<object> getSupportedFlash() => Set(flash);

		public ISet<object> getSupportedHdr() => Set(hdr);

		public ISet<object> getSupportedWhiteBalance() => Set(whiteBalance);

		public ISet<object> getSupportedPictureSizes() => Set(PictureSizes);

		public ISet<object> getSupportedPictureAspectRatios() => Set(PictureSizes.Select(AspectRatio.Of).Distinct());

		public bool isZoomSupported() => zoom;

		public bool isAutoFocusSupported() => autoFocus;

		public bool isExposureCorrectionSupported() => true;

		public bool isVideoSnapshotSupported() => false;

		/// <summary>
		/// The exposure range is fixed at -2 to 2 EV for both facings, as are all capabilities
		/// here, whereas the real class reads them from the opened device camera.
		/// </summary>
		public float getExposureCorrectionMinValue() => -2f;

		public float getExposureCorrectionMaxValue() => 2f;

		/// <summary>The supported values of one Control class (Facing, Flash, Grid...).</summary>
		public ICollection<object> getSupportedControls(JavaClass controlClass)
		{
			var values = controlClass?.Type?.GetMethod("values", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
			if (values == null || !typeof(Control).IsAssignableFrom(controlClass.Type))
				return new List<object>();
			return ((Array)values.Invoke(null, null)).Cast<Control>().Where(supports).Cast<object>().ToList();
		}

		public bool supports(Control control)
		{
			switch (control)
			{
				case Flash f:
					return flash.Contains(f);
				case Hdr h:
					return hdr.Contains(h);
				case WhiteBalance w:
					return whiteBalance.Contains(w);
				case Facing _:
				case Grid _:
				case Audio _:
				case SessionType _:
				case VideoCodec _:
				case VideoQuality _:
					return true;
			}
			return false;
		}

		public bool supports(GestureAction action)
		{
			if (action == GestureAction.ZOOM)
				return zoom;
			if (action == GestureAction.FOCUS || action == GestureAction.FOCUS_WITH_MARKER)
				return autoFocus;
			if (action == GestureAction.EXPOSURE_CORRECTION)
				return isExposureCorrectionSupported();
			return action != null;
		}

		/// <summary>The video size of a quality: the biggest recordable size within its class.</summary>
		internal Size VideoSize(VideoQuality quality)
		{
			var sizes = VideoSizes.OrderBy(s => s.Area).ToList();
			if (quality == VideoQuality.LOWEST)
				return sizes[0];
			if (quality == VideoQuality.HIGHEST)
				return sizes[sizes.Count - 1];
			int maxHeight = quality == VideoQuality.MAX_QVGA ? 320 : quality == VideoQuality.MAX_480P ? 640
				: quality == VideoQuality.MAX_720P ? 1280 : quality == VideoQuality.MAX_1080P ? 1920 : 3840;
			return sizes.Where(s => s.getHeight() <= maxHeight).DefaultIfEmpty(sizes[0]).Last();
		}
	}
}
