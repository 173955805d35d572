// Stand-in for Android.Graphics.Rect and RectF of Mono.Android.
namespace Android.Graphics
{
	public sealed class Rect : Java.Lang.Object
	{
		public Rect()
		{
		}

		public Rect(int left, int top, int right, int bottom)
		{
			Set(left, top, right, bottom);
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public int Width() => Right - Left;

		public int Height() => Bottom - Top;

		public int CenterX() => (Left + Right) >> 1;

		public int CenterY() => (Top + Bottom) >> 1;

		public bool IsEmpty => Left >= Right || Top >= Bottom;

		public void Set(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;

		public override string ToString() => "Rect(" + Left + ", " + Top + " - " + Right + ", " + Bottom + ")";
	}

	public class RectF : Java.Lang.Object
	{
		public RectF()
		{
		}

		public RectF(float left, float top, float right, float bottom)
		{
			Set(left, top, right, bottom);
		}

		/// <summary>
		/// A null Rect throws here; Android's RectF(Rect) gives all zeros.
		/// </summary>
		public RectF(Rect r)
			: this(r.Left, r.Top, r.Right, r.Bottom)
		{
		}

		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }

		public float Width() => Right - Left;

		public float Height() => Bottom - Top;

		public float CenterX() => (Left + Right) * 0.5f;

		public float CenterY() => (Top + Bottom) * 0.5f;

		public void Set(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public override string ToString() => "RectF(" + Left + ", " + Top + ", " + Right + ", " + Bottom + ")";
	}
}
