// Stand-in for the span classes of Android.Text.Style of Mono.Android: markup kept on spanned text.
namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object
	{
	}

	public class UnderlineSpan : CharacterStyle
	{
		public UnderlineSpan()
		{
		}
	}
}
