// Stand-in for Android.Content.Res.ColorStateList of Mono.Android: colours by view state; only the
// single-colour list (ValueOf) is made here.
using Android.Graphics;

namespace Android.Content.Res
{
	public class ColorStateList : Java.Lang.Object
	{
		ColorStateList()
		{
		}

		public static ColorStateList ValueOf(Color color) => new ColorStateList();
	}
}
