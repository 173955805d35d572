// Stand-in for Android.Util.AndroidRuntimeException of Mono.Android: base of platform runtime errors.
namespace Android.Util
{
	public class AndroidRuntimeException : Java.Lang.RuntimeException
	{
		public AndroidRuntimeException(string name) : base(name)
		{
		}
	}
}
