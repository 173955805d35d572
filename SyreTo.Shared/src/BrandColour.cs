/*
 * Holds the app's palette as static colours. Each one is built once from its hex string when the
 * class is first used, and the same instance is then returned to every caller.
 */
using WelbeBex.Xplat.UI;

namespace SyreTo
{
	/// <summary>
	/// The app's colours: dark blue-grey backgrounds with light text.
	/// </summary>
	public static class BrandColour
	{
		public static Colour ContentBackground { get; } = Colour.FromString("#263240");

		public static Colour ContentBackgroundDarker { get; } = Colour.FromString("#1b242e");

		public static Colour ContentBackgroundLighter { get; } = Colour.FromString("#354454");

		public static Colour ContentBackgroundWarning { get; } = Colour.FromString("#b3261e");

		public static Colour LightText { get; } = Colour.FromString("#b8c2cc");

		public static Colour LightestText { get; } = Colour.FromString("#ffffff");
	}
}
