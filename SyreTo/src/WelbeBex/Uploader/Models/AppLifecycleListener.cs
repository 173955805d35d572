/*
 * Observes the process lifecycle. A stop raises OnBackgrounded and sets a flag, and a start raises
 * OnForegrounded only once some stop has happened, so the first start is not reported.
 */
namespace WelbeBex.Uploader.Models
{
    using System;

    public class AppLifecycleListener : Java.Lang.Object, Android.Arch.Lifecycle.ILifecycleObserver
    {
        /// <summary>
        /// Static, so every listener shares it and nothing resets it; after one stop, every later
        /// start reports.
        /// </summary>
        static bool hasBeenBackgrounded;

        public event Action OnBackgrounded;

        public event Action OnForegrounded;

        [Android.Arch.Lifecycle.Lifecycle.Event.OnStop]
        [Java.Interop.Export]
        void DidEnterBackground()
        {
            hasBeenBackgrounded = true;
            OnBackgrounded?.Invoke();
        }

        [Android.Arch.Lifecycle.Lifecycle.Event.OnStart]
        [Java.Interop.Export]
        void DidEnterForeground()
        {
            if (hasBeenBackgrounded)
            {
                OnForegrounded?.Invoke();
            }
        }
    }
}
