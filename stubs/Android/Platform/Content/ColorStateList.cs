// Stand-in for Android.Content.Res.ColorStateList of Mono.Android: colours by view state; only the
// single-colour list (ValueOf) is made here.
using Android.Graphics;

namespace Android.Content.Res
{
	public class ColorStateList : Java.Lang.Object
	{
		ColorStateList(Color color)
		{
			DefaultColor = color.ToArgb();
		}

		public static ColorStateList ValueOf(Color color) => new ColorStateList(color);

		/// <summary>The colour as ARGB.</summary>
		public int DefaultColor { get; }
	}
}
