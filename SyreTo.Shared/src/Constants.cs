using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace SyreTo
{
	/// <summary>
	/// Layout spacing, in pixels of the current screen.
	/// </summary>
	public static class Constants
	{
		public static int Padding => dp(15);

		public static int PaddingHalved => Padding / 2;

		public static int PaddingDoubled => Padding * 2;

		/// <summary>
		/// The height of the navigation bar, which content below it keeps clear of.
		/// </summary>
		public static int NavBarMargin => dp(WelbeBex.Xplat.UI.Droid.XNavigationController.BarHeight);
	}
}
