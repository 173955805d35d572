// Stand-in for Android.Util.AndroidException of Mono.Android: base of checked platform errors.
namespace Android.Util
{
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException(string name) : base(name)
		{
		}
	}
}
