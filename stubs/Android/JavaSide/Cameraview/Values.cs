// Java side of the value classes of com.telvavo.cameraview (stand-in for the Java library, written
// from the binding's signatures): Size, AspectRatio, Frame, ExtraProperties, CameraException,
// CameraPreview and the CameraListener base with its empty callbacks.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace JavaSide.Cameraview
{
	[JavaClass("com/telvavo/cameraview/Size")]
	public sealed class Size : IComparable<Size>
	{
		readonly int width;
		readonly int height;

		public Size(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int getWidth() => width;

		public int getHeight() => height;

		public Size flip() => new Size(height, width);

		internal long Area => (long)width * height;

		public int CompareTo(Size other) => Area.CompareTo(other.Area);

		public override bool Equals(object obj) => obj is Size s && s.width == width && s.height == height;

		public override int GetHashCode() => height ^ ((width << 16) | (int)((uint)width >> 16));

		public override string ToString() => width + "x" + height;
	}

	[JavaClass("com/telvavo/cameraview/AspectRatio")]
	public sealed class AspectRatio
	{
		static readonly Dictionary<(int, int), AspectRatio> cache = new Dictionary<(int, int), AspectRatio>();
		readonly int x;
		readonly int y;

		AspectRatio(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>The ratio x:y in lowest terms; one shared instance per ratio.</summary>
		public static AspectRatio of(int x, int y)
		{
			if (x <= 0 || y <= 0)
				throw new JavaSide.Lang.IllegalArgumentException("Aspect ratio needs positive sides: " + x + ":" + y);
			int g = Gcd(x, y);
			x /= g;
			y /= g;
			lock (cache)
			{
				if (!cache.TryGetValue((x, y), out var r))
					cache[(x, y)] = r = new AspectRatio(x, y);
				return r;
			}
		}

		internal static AspectRatio Of(Size size) => of(size.getWidth(), size.getHeight());

		static int Gcd(int a, int b)
		{
			while (b != 0)
			{
				int t = a % b;
				a = b;
				b = t;
			}
			return a;
		}

		public int getX() => x;

		public int getY() => y;

		public float toFloat() => (float)x / y;

		public override bool Equals(object obj) => obj is AspectRatio r && r.x == x && r.y == y;

		public override int GetHashCode() => y ^ ((x << 16) | (int)((uint)x >> 16));

		public override string ToString() => x + ":" + y;
	}

	/// <summary>A preview frame: NV21 data (ImageFormat.NV21 = 17) of the preview size.</summary>
	[JavaClass("com/telvavo/cameraview/Frame")]
	public sealed class Frame
	{
		public const int NV21 = 17;
		readonly byte[] data;
		readonly long time;
		readonly Size size;
		readonly int rotation;

		internal Frame(byte[] data, long time, Size size, int rotation)
		{
			this.data = data;
			this.time = time;
			this.size = size;
			this.rotation = rotation;
		}

		public byte[] getData() => data;

		public long getTime() => time;

		public Size getSize() => size;

		public int getFormat() => NV21;

		public int getRotation() => rotation;
	}

	[JavaClass("com/telvavo/cameraview/ExtraProperties")]
	public sealed class ExtraProperties
	{
		readonly float horizontal;
		readonly float vertical;

		internal ExtraProperties(float horizontalViewingAngle, float verticalViewingAngle)
		{
			horizontal = horizontalViewingAngle;
			vertical = verticalViewingAngle;
		}

		public float getHorizontalViewingAngle() => horizontal;

		public float getVerticalViewingAngle() => vertical;
	}

	[JavaClass("com/telvavo/cameraview/CameraException")]
	public class CameraException : JavaSide.Lang.RuntimeException
	{
		public CameraException(string message) : base(message)
		{
		}

		public CameraException(string message, System.Exception cause) : base(message, cause)
		{
		}
	}

	/// <summary>The surface showing the stream; this stand-in draws nothing, it keeps its parent.</summary>
	[JavaClass("com/telvavo/cameraview/CameraPreview")]
	public class CameraPreview
	{
		internal CameraPreview(Android.Content.Context context, Android.Views.ViewGroup parent)
		{
			Context = context;
			Parent = parent;
		}

		internal Android.Content.Context Context { get; }
		internal Android.Views.ViewGroup Parent { get; }
	}

	/// <summary>Base of camera listeners: every callback does nothing until a subclass overrides it.
	/// (Abstract in Java; a managed subclass's Java object is an instance of this class.)</summary>
	[JavaClass("com/telvavo/cameraview/CameraListener")]
	public class CameraListener
	{
		public CameraListener()
		{
		}

		public void onCameraOpened(CameraOptions options)
		{
		}

		public void onCameraClosed()
		{
		}

		public void onCameraError(CameraException exception)
		{
		}

		public void onPictureTaken(byte[] jpeg)
		{
		}

		public void onVideoTaken(Java.IO.File video)
		{
		}

		public void onOrientationChanged(int orientation)
		{
		}

		public void onFocusStart(Android.Graphics.PointF point)
		{
		}

		public void onFocusEnd(bool successful, Android.Graphics.PointF point)
		{
		}

		public void onZoomChanged(float newValue, float[] bounds, Android.Graphics.PointF[] fingers)
		{
		}

		public void onExposureCorrectionChanged(float newValue, float[] bounds, Android.Graphics.PointF[] fingers)
		{
		}
	}
}
