// Stand-in for Android.Text.Method of Mono.Android: the namespace the app imports (nothing of it is
// called); the movement method type of a TextView.
namespace Android.Text.Method
{
	public interface IMovementMethod : Android.Runtime.IJavaObject
	{
	}
}
