using System;
using Android.App;
using Android.Content.Res;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// dp to pixels, as plain static methods for `using static`.
	/// </summary>
	public static class DroidExtensions
	{
		/// <summary>
		/// Pixels per dp of the screen.
		/// </summary>
		static float Density => Resources.System.DisplayMetrics.Density;

		/// <summary>
		/// Pixels for a length in dp: round(value × density).
		/// </summary>
		public static int dp(int value)
		{
			return dp((float)value);
		}

		public static int dp(float value)
		{
			return (int)Math.Round(value * Density, MidpointRounding.AwayFromZero);
		}
	}
}
