using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// A font file from the app's assets and a text size (in sp). Widgets apply it as a Typeface
	/// plus a text size.
	/// </summary>
	public sealed class Font
	{
		static readonly Dictionary<string, Typeface> typefaces = new Dictionary<string, Typeface>();

		/// <param name="assetPath">The font file's path in the app's assets, e.g. "fonts/Oswald-Regular.ttf".</param>
		/// <param name="size">The text size in sp.</param>
		public Font(string assetPath, float size)
		{
			AssetPath = assetPath;
			Size = size;
		}

		public string AssetPath { get; }

		public float Size { get; }

		/// <summary>
		/// The font file's typeface, loaded once; null when the asset is missing or not a font.
		/// </summary>
		Typeface GetTypeface(Context context)
		{
			lock (typefaces)
			{
				if (!typefaces.TryGetValue(AssetPath, out var typeface))
				{
					try
					{
						typeface = Typeface.CreateFromAsset(context.Assets, AssetPath);
					}
					catch (Java.Lang.RuntimeException)
					{
						// Android throws "native typeface cannot be made" for a missing or broken
						// font; the widget keeps its default typeface then.
						typeface = null;
					}
					typefaces[AssetPath] = typeface;
				}
				return typeface;
			}
		}

		internal void ApplyTo(TextView view)
		{
			var typeface = GetTypeface(view.Context);
			if (typeface != null)
			{
				view.Typeface = typeface;
			}
			// TextView.TextSize is set in sp.
			view.TextSize = Size;
		}
	}

	/// <summary>
	/// A size in whole units (pixels for images).
	/// </summary>
	public struct Size
	{
		public Size(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }
	}
}
