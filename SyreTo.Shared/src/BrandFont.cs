using WelbeBex.Xplat.UI;

namespace SyreTo
{
	/// <summary>
	/// The app's fonts, from the font files in the app's assets (Assets/fonts).
	/// </summary>
	public static class BrandFont
	{
		public static Font GillSansRegular(int size) => new Font("fonts/GillSans.ttf", size);

		public static Font GillSansLight(int size) => new Font("fonts/GillSans-Light.ttf", size);

		public static Font GillSansBold(int size) => new Font("fonts/GillSans-Bold.ttf", size);

		public static Font OswaldRegular(int size) => new Font("fonts/Oswald-Regular.ttf", size);
	}
}
