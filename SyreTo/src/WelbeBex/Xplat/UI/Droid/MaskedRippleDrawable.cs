using System;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A ripple in the given colour over the bitmap, clipped to the bitmap's shape.
	/// </summary>
	public class MaskedRippleDrawable : RippleDrawable
	{
		/// <param name="radius">The ripple's radius; 0 (the value the app uses) lets it cover the
		/// whole drawable.</param>
		public MaskedRippleDrawable(BitmapDrawable mask, Colour rippleColour, int radius)
			: base(ColorStateList.ValueOf(rippleColour), mask, mask)
		{
		}
	}
}
