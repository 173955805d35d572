// Stand-in for Android.Arch.Lifecycle.ILifecycleObserver (Android architecture components): a
// marker interface; ProcessLifecycleOwner calls the observer's [Lifecycle.Event.On*] methods.
using Android.Runtime;

namespace Android.Arch.Lifecycle
{
	public interface ILifecycleObserver : IJavaObject
	{
	}
}
