// Java side of the enums of com.telvavo.cameraview (stand-in for the Java library: written from
// the binding's signatures). Each is a Java enum: static constants, values(), valueOf().
using Android.Runtime;

namespace JavaSide.Cameraview
{
	/// <summary>Whether videos record sound.</summary>
	[JavaClass("com/telvavo/cameraview/Audio")]
	public sealed class Audio : JavaSide.Lang.Enum, Control
	{
		public static readonly Audio OFF = new Audio("OFF", 0);
		public static readonly Audio ON = new Audio("ON", 1);

		static readonly Audio[] all = { OFF, ON };

		Audio(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static Audio[] values() => (Audio[])all.Clone();

		public static Audio valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>Which camera of the device is used.</summary>
	[JavaClass("com/telvavo/cameraview/Facing")]
	public sealed class Facing : JavaSide.Lang.Enum, Control
	{
		public static readonly Facing BACK = new Facing("BACK", 0);
		public static readonly Facing FRONT = new Facing("FRONT", 1);

		static readonly Facing[] all = { BACK, FRONT };

		Facing(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static Facing[] values() => (Facing[])all.Clone();

		public static Facing valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>Flash mode.</summary>
	[JavaClass("com/telvavo/cameraview/Flash")]
	public sealed class Flash : JavaSide.Lang.Enum, Control
	{
		public static readonly Flash OFF = new Flash("OFF", 0);
		public static readonly Flash ON = new Flash("ON", 1);
		public static readonly Flash AUTO = new Flash("AUTO", 2);
		public static readonly Flash TORCH = new Flash("TORCH", 3);

		static readonly Flash[] all = { OFF, ON, AUTO, TORCH };

		Flash(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static Flash[] values() => (Flash[])all.Clone();

		public static Flash valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>Grid lines drawn over the preview.</summary>
	[JavaClass("com/telvavo/cameraview/Grid")]
	public sealed class Grid : JavaSide.Lang.Enum, Control
	{
		public static readonly Grid OFF = new Grid("OFF", 0);
		public static readonly Grid DRAW_3X3 = new Grid("DRAW_3X3", 1);
		public static readonly Grid DRAW_4X4 = new Grid("DRAW_4X4", 2);
		public static readonly Grid DRAW_PHI = new Grid("DRAW_PHI", 3);

		static readonly Grid[] all = { OFF, DRAW_3X3, DRAW_4X4, DRAW_PHI };

		Grid(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static Grid[] values() => (Grid[])all.Clone();

		public static Grid valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>High dynamic range mode.</summary>
	[JavaClass("com/telvavo/cameraview/Hdr")]
	public sealed class Hdr : JavaSide.Lang.Enum, Control
	{
		public static readonly Hdr OFF = new Hdr("OFF", 0);
		public static readonly Hdr ON = new Hdr("ON", 1);

		static readonly Hdr[] all = { OFF, ON };

		Hdr(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static Hdr[] values() => (Hdr[])all.Clone();

		public static Hdr valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>What the camera session is set up for.</summary>
	[JavaClass("com/telvavo/cameraview/SessionType")]
	public sealed class SessionType : JavaSide.Lang.Enum, Control
	{
		public static readonly SessionType PICTURE = new SessionType("PICTURE", 0);
		public static readonly SessionType VIDEO = new SessionType("VIDEO", 1);

		static readonly SessionType[] all = { PICTURE, VIDEO };

		SessionType(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static SessionType[] values() => (SessionType[])all.Clone();

		public static SessionType valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>Codec asked for recorded videos.</summary>
	[JavaClass("com/telvavo/cameraview/VideoCodec")]
	public sealed class VideoCodec : JavaSide.Lang.Enum, Control
	{
		public static readonly VideoCodec DEVICE_DEFAULT = new VideoCodec("DEVICE_DEFAULT", 0);
		public static readonly VideoCodec H_263 = new VideoCodec("H_263", 1);
		public static readonly VideoCodec H_264 = new VideoCodec("H_264", 2);

		static readonly VideoCodec[] all = { DEVICE_DEFAULT, H_263, H_264 };

		VideoCodec(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static VideoCodec[] values() => (VideoCodec[])all.Clone();

		public static VideoCodec valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>Size class of recorded videos.</summary>
	[JavaClass("com/telvavo/cameraview/VideoQuality")]
	public sealed class VideoQuality : JavaSide.Lang.Enum, Control
	{
		public static readonly VideoQuality LOWEST = new VideoQuality("LOWEST", 0);
		public static readonly VideoQuality HIGHEST = new VideoQuality("HIGHEST", 1);
		public static readonly VideoQuality MAX_QVGA = new VideoQuality("MAX_QVGA", 2);
		public static readonly VideoQuality MAX_480P = new VideoQuality("MAX_480P", 3);
		public static readonly VideoQuality MAX_720P = new VideoQuality("MAX_720P", 4);
		public static readonly VideoQuality MAX_1080P = new VideoQuality("MAX_1080P", 5);
		public static readonly VideoQuality MAX_2160P = new VideoQuality("MAX_2160P", 6);

		static readonly VideoQuality[] all = { LOWEST, HIGHEST, MAX_QVGA, MAX_480P, MAX_720P, MAX_1080P, MAX_2160P };

		VideoQuality(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static VideoQuality[] values() => (VideoQuality[])all.Clone();

		public static VideoQuality valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>White balance mode.</summary>
	[JavaClass("com/telvavo/cameraview/WhiteBalance")]
	public sealed class WhiteBalance : JavaSide.Lang.Enum, Control
	{
		public static readonly WhiteBalance AUTO = new WhiteBalance("AUTO", 0);
		public static readonly WhiteBalance INCANDESCENT = new WhiteBalance("INCANDESCENT", 1);
		public static readonly WhiteBalance FLUORESCENT = new WhiteBalance("FLUORESCENT", 2);
		public static readonly WhiteBalance DAYLIGHT = new WhiteBalance("DAYLIGHT", 3);
		public static readonly WhiteBalance CLOUDY = new WhiteBalance("CLOUDY", 4);

		static readonly WhiteBalance[] all = { AUTO, INCANDESCENT, FLUORESCENT, DAYLIGHT, CLOUDY };

		WhiteBalance(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static WhiteBalance[] values() => (WhiteBalance[])all.Clone();

		public static WhiteBalance valueOf(string name) => ValueOf(all, name);
	}

	/// <summary>Touch gestures of the camera view; a continuous gesture (pinch, scroll) fits a continuous action, a tap a one-shot one.</summary>
	[JavaClass("com/telvavo/cameraview/Gesture")]
	public sealed class Gesture : JavaSide.Lang.Enum
	{
		public static readonly Gesture PINCH = new Gesture("PINCH", 0);
		public static readonly Gesture TAP = new Gesture("TAP", 1);
		public static readonly Gesture LONG_TAP = new Gesture("LONG_TAP", 2);
		public static readonly Gesture SCROLL_HORIZONTAL = new Gesture("SCROLL_HORIZONTAL", 3);
		public static readonly Gesture SCROLL_VERTICAL = new Gesture("SCROLL_VERTICAL", 4);

		static readonly Gesture[] all = { PINCH, TAP, LONG_TAP, SCROLL_HORIZONTAL, SCROLL_VERTICAL };

		Gesture(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static Gesture[] values() => (Gesture[])all.Clone();

		public static Gesture valueOf(string name) => ValueOf(all, name);

		/// <summary>Pinch and scrolls are continuous gestures (zoom, exposure); taps are one-shot
		/// (focus, capture). NONE fits every gesture.</summary>
		public bool isAssignableTo(GestureAction action)
		{
			if (action == GestureAction.NONE)
				return true;
			bool continuous = this == PINCH || this == SCROLL_HORIZONTAL || this == SCROLL_VERTICAL;
			return continuous == action.isContinuous();
		}
	}

	/// <summary>What a gesture does.</summary>
	[JavaClass("com/telvavo/cameraview/GestureAction")]
	public sealed class GestureAction : JavaSide.Lang.Enum
	{
		public static readonly GestureAction NONE = new GestureAction("NONE", 0);
		public static readonly GestureAction FOCUS = new GestureAction("FOCUS", 1);
		public static readonly GestureAction FOCUS_WITH_MARKER = new GestureAction("FOCUS_WITH_MARKER", 2);
		public static readonly GestureAction CAPTURE = new GestureAction("CAPTURE", 3);
		public static readonly GestureAction ZOOM = new GestureAction("ZOOM", 4);
		public static readonly GestureAction EXPOSURE_CORRECTION = new GestureAction("EXPOSURE_CORRECTION", 5);

		static readonly GestureAction[] all = { NONE, FOCUS, FOCUS_WITH_MARKER, CAPTURE, ZOOM, EXPOSURE_CORRECTION };

		GestureAction(string name, int ordinal) : base(name, ordinal)
		{
		}

		public static GestureAction[] values() => (GestureAction[])all.Clone();

		public static GestureAction valueOf(string name) => ValueOf(all, name);

		public bool isContinuous() => this == ZOOM || this == EXPOSURE_CORRECTION;
	}
}
