// Stand-in for Android.Arch.Lifecycle.ProcessLifecycleOwner (Android architecture components): the
// lifecycle of the whole app, started while an activity is in the foreground; it follows the
// device going to the background and back (StandIn.Device.BackgroundChanged).
using StandIn;

namespace Android.Arch.Lifecycle
{
	public class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
	{
		static readonly ProcessLifecycleOwner instance = new ProcessLifecycleOwner();

		readonly LifecycleRegistry registry;

		ProcessLifecycleOwner()
		{
			registry = new LifecycleRegistry(this, () => Device.CurrentActivity != null && !Device.IsInBackground);
		}

		public static ILifecycleOwner Get()
		{
			// Listens from the first call; again after the device was reset, which drops its
			// listeners.
			Device.BackgroundChanged -= instance.OnBackgroundChanged;
			Device.BackgroundChanged += instance.OnBackgroundChanged;
			return instance;
		}

		public Lifecycle Lifecycle => registry;

		void OnBackgroundChanged(bool background) => registry.Move(!background);
	}
}
