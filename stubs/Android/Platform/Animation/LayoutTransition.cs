// Stand-in for Android.Animation.LayoutTransition of Mono.Android: set on a ViewGroup to animate
// its layout changes; nothing is drawn here, so changes take effect at once.
namespace Android.Animation
{
	public class LayoutTransition : Java.Lang.Object
	{
		public LayoutTransition()
		{
		}
	}
}
