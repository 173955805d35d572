using System;
using WelbeBex.Xplat.UI;

namespace WelbeBex.Icons
{
	/// <summary>
	/// Icon glyphs as images.
	/// </summary>
	public static class Icon
	{
		/// <summary>
		/// The named glyph as a size×size image in the colour. No glyph font is bundled, so the
		/// image is placeholder art: the square filled with the colour.
		/// </summary>
		public static Image Image(string name, int size, Colour colour)
		{
			return WelbeBex.Xplat.UI.Image.FromColour(colour, size, size);
		}
	}
}

namespace WelbeBex.Icons.FontAwesome
{
}
