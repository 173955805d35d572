// Stand-in for Android.Util.IAttributeSet of Mono.Android: XML layout attributes; no layout is inflated here.
using Android.Runtime;

namespace Android.Util
{
	public interface IAttributeSet : IJavaObject
	{
	}
}
