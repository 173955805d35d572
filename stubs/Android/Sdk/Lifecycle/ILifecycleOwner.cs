// Stand-in for Android.Arch.Lifecycle.ILifecycleOwner (Android architecture components).
using Android.Runtime;

namespace Android.Arch.Lifecycle
{
	public interface ILifecycleOwner : IJavaObject
	{
		Lifecycle Lifecycle { get; }
	}
}
