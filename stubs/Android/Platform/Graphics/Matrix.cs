// Stand-in for Android.Graphics.Matrix of Mono.Android: a 3x3 transform (SkiaSharp's SKMatrix);
// Post* applies the new transform after the current one, Pre* before, Set* replaces it.
using SkiaSharp;

namespace Android.Graphics
{
	public class Matrix : Java.Lang.Object
	{
		internal SKMatrix Native = SKMatrix.Identity;

		public Matrix()
		{
		}

		public Matrix(Matrix src)
		{
			if (src != null)
				Native = src.Native;
		}

		public bool IsIdentity => Native.IsIdentity;

		public void Reset() => Native = SKMatrix.Identity;

		public void SetScale(float sx, float sy) => Native = SKMatrix.CreateScale(sx, sy);

		public void SetRotate(float degrees) => Native = SKMatrix.CreateRotationDegrees(degrees);

		public void SetTranslate(float dx, float dy) => Native = SKMatrix.CreateTranslation(dx, dy);

		public bool PostScale(float sx, float sy) => Post(SKMatrix.CreateScale(sx, sy));

		public bool PostScale(float sx, float sy, float px, float py) => Post(SKMatrix.CreateScale(sx, sy, px, py));

		public bool PostRotate(float degrees) => Post(SKMatrix.CreateRotationDegrees(degrees));

		public bool PostRotate(float degrees, float px, float py) => Post(SKMatrix.CreateRotationDegrees(degrees, px, py));

		public bool PostTranslate(float dx, float dy) => Post(SKMatrix.CreateTranslation(dx, dy));

		public bool PreScale(float sx, float sy) => Pre(SKMatrix.CreateScale(sx, sy));

		public bool PreRotate(float degrees) => Pre(SKMatrix.CreateRotationDegrees(degrees));

		public bool PreTranslate(float dx, float dy) => Pre(SKMatrix.CreateTranslation(dx, dy));

		/// <summary>Maps the rectangle in place to the bounds of its transformed corners; true when it stays a rectangle.</summary>
		public bool MapRect(RectF rect)
		{
			var r = Native.MapRect(new SKRect(rect.Left, rect.Top, rect.Right, rect.Bottom));
			rect.Set(r.Left, r.Top, r.Right, r.Bottom);
			return Native.SkewX == 0 && Native.SkewY == 0 || Native.ScaleX == 0 && Native.ScaleY == 0;
		}

		bool Post(SKMatrix m)
		{
			Native = Native.PostConcat(m);
			return true;
		}

		bool Pre(SKMatrix m)
		{
			Native = Native.PreConcat(m);
			return true;
		}
	}
}
