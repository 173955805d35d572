/*
 * Lets Java and .NET exchange calls of the camera-tracking listener: onCameraTrackingChanged with
 * an int mode, and onCameraTrackingDismissed with no arguments. For a .NET listener, the connector
 * named in each Register attribute provides a delegate that JNI calls; that delegate resolves the
 * managed peer and calls the matching interface method. For a Java listener, the invoker wraps the
 * handle, keeps a global reference to its class, and forwards each call with a method ID it caches
 * after the first lookup. The implementor turns both callbacks into .NET EventHandler invocations
 * that share one sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    public partial class CameraTrackingChangedEventArgs : global::System.EventArgs
    {
        /// <summary>
        /// The mode int is stored as given, with no check against known camera modes.
        /// </summary>
        public CameraTrackingChangedEventArgs (int currentMode)
        {
            this.currentMode = currentMode;
        }

        int currentMode;

        public int CurrentMode
        {
            get { return currentMode; }
        }
    }

    /// <summary>
    /// Told when the camera mode changes (with the new mode, a Modes.CameraMode constant) and when
    /// the user's own camera move ends the camera's tracking of the location.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener", "", "Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListenerInvoker")]
    public partial interface IOnCameraTrackingChangedListener : IJavaObject
    {
        /// <summary>
        /// JNI signature (I)V is one int argument with a void return; the connector named here
        /// supplies the native callback for the Java method.
        /// </summary>
        [Register ("onCameraTrackingChanged", "(I)V", "GetOnCameraTrackingChanged_IHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnCameraTrackingChanged (int currentMode);

        /// <summary>
        /// Signature ()V takes no arguments, so the matching connector and invoker call pass only
        /// the environment and the object handle.
        /// </summary>
        [Register ("onCameraTrackingDismissed", "()V", "GetOnCameraTrackingDismissedHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnCameraTrackingDismissed ();
    }

    [global::Android.Runtime.Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener", DoNotGenerateAcw=true)]
    internal partial class IOnCameraTrackingChangedListenerInvoker : global::Java.Lang.Object, IOnCameraTrackingChangedListener
    {
        /// <summary>
        /// Static, so all invokers of this interface share one set of peer members and one
        /// interface class handle.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener", typeof (IOnCameraTrackingChangedListenerInvoker));

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports the wrapped object's own class, which the constructor stores in class_ref,
        /// rather than the interface class held in _members.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        IntPtr class_ref;

        public static IOnCameraTrackingChangedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IOnCameraTrackingChangedListener> (handle, transfer);
        }

        /// <summary>
        /// The instance check happens before the base constructor takes the handle; a mismatch
        /// throws InvalidCastException that names both the actual class and the expected interface.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.mapboxsdk.plugins.locationlayer.OnCameraTrackingChangedListener"));
            return handle;
        }

        /// <summary>
        /// The global class reference is released before base disposal and then set to zero, so
        /// repeated calls do no further deletes.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// The local class reference from GetObjectClass is freed once the global copy exists, so
        /// only the global one outlives this constructor.
        /// </summary>
        public IOnCameraTrackingChangedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate cb_onCameraTrackingChanged_I;
#pragma warning disable 0169
        static Delegate GetOnCameraTrackingChanged_IHandler ()
        {
            if (cb_onCameraTrackingChanged_I == null)
                cb_onCameraTrackingChanged_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCameraTrackingChanged_I);
            return cb_onCameraTrackingChanged_I;
        }
#pragma warning restore 0169

        /// <summary>
        /// DoNotTransfer leaves ownership of native__this with the Java caller while the managed
        /// peer is looked up and called.
        /// </summary>
        static void n_OnCameraTrackingChanged_I (IntPtr jnienv, IntPtr native__this, int currentMode)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCameraTrackingChanged (currentMode);
        }

        /// <summary>
        /// Zero until the first call looks up onCameraTrackingChanged on class_ref; after that the
        /// cached ID is used.
        /// </summary>
        IntPtr id_onCameraTrackingChanged_I;
        public unsafe void OnCameraTrackingChanged (int currentMode)
        {
            if (id_onCameraTrackingChanged_I == IntPtr.Zero)
                id_onCameraTrackingChanged_I = JNIEnv.GetMethodID (class_ref, "onCameraTrackingChanged", "(I)V");
            // A single stack JValue carries the mode; for example, mode 24 is passed to Java as
            // the one int argument.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (currentMode);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCameraTrackingChanged_I, __args);
        }

        static Delegate cb_onCameraTrackingDismissed;
#pragma warning disable 0169
        static Delegate GetOnCameraTrackingDismissedHandler ()
        {
            if (cb_onCameraTrackingDismissed == null)
                cb_onCameraTrackingDismissed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCameraTrackingDismissed);
            return cb_onCameraTrackingDismissed;
        }
#pragma warning restore 0169

        static void n_OnCameraTrackingDismissed (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCameraTrackingDismissed ();
        }

        IntPtr id_onCameraTrackingDismissed;
        public unsafe void OnCameraTrackingDismissed ()
        {
            if (id_onCameraTrackingDismissed == IntPtr.Zero)
                id_onCameraTrackingDismissed = JNIEnv.GetMethodID (class_ref, "onCameraTrackingDismissed", "()V");
            // With no arguments, this overload of CallVoidMethod needs no JValue array.
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCameraTrackingDismissed);
        }
    }

    [global::Android.Runtime.Register ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListenerImplementor")]
    internal sealed partial class IOnCameraTrackingChangedListenerImplementor : global::Java.Lang.Object, IOnCameraTrackingChangedListener
    {
        object sender;

        /// <summary>
        /// The Java no-argument constructor runs through the Start and Finish create calls; sender
        /// is saved for both handler fields.
        /// </summary>
        public IOnCameraTrackingChangedListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

#pragma warning disable 0649
        public EventHandler<CameraTrackingChangedEventArgs> OnCameraTrackingChangedHandler;
#pragma warning restore 0649

        public void OnCameraTrackingChanged (int currentMode)
        {
            // Reading the field once into a local keeps the null check and the call on the same
            // delegate.
            var __h = OnCameraTrackingChangedHandler;
            if (__h != null)
                __h (sender, new CameraTrackingChangedEventArgs (currentMode));
        }

#pragma warning disable 0649
        /// <summary>
        /// A plain EventHandler, because the dismissal carries no data; handlers get an empty
        /// EventArgs.
        /// </summary>
        public EventHandler OnCameraTrackingDismissedHandler;
#pragma warning restore 0649

        public void OnCameraTrackingDismissed ()
        {
            var __h = OnCameraTrackingDismissedHandler;
            if (__h != null)
                __h (sender, new EventArgs ());
        }

        /// <summary>
        /// Reports whether both handler fields are null, so no callback of this listener has a
        /// subscriber.
        /// </summary>
        internal static bool __IsEmpty (IOnCameraTrackingChangedListenerImplementor value)
        {
            return value.OnCameraTrackingChangedHandler == null && value.OnCameraTrackingDismissedHandler == null;
        }
    }
}
