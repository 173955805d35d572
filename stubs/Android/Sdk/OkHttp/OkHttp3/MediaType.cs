// Stand-in for Square.OkHttp3.MediaType (OkHttp): a content type such as "image/jpeg".
using System.Net.Http.Headers;

namespace Square.OkHttp3
{
	public sealed class MediaType : Java.Lang.Object
	{
		readonly string text;

		MediaType(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// The media type, or null if the string is not one.
		/// </summary>
		public static MediaType Parse(string @string)
		{
			return @string != null && MediaTypeHeaderValue.TryParse(@string, out _) ? new MediaType(@string) : null;
		}

		public override string ToString() => text;
	}
}
