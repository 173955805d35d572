/*
 * Connects the Java stale-state listener with .NET, in both directions.
 * IOnLocationStaleListenerInvoker wraps a Java object that implements the interface, so .NET code
 * can call its onStaleStateChange through JNI. n_OnStaleStateChange_Z is the entry point the Java
 * side calls; the interface's Register attribute names GetOnStaleStateChange_ZHandler as its
 * connector. IOnLocationStaleListenerImplementor is a Java-side object whose callback raises a
 * .NET EventHandler with the flag wrapped in LocationStaleEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    public partial class LocationStaleEventArgs : global::System.EventArgs
    {
        public LocationStaleEventArgs (bool isStale)
        {
            this.isStale = isStale;
        }

        /// <summary>
        /// Only the constructor sets this, and the property has no setter, so every handler of one
        /// event sees the same flag.
        /// </summary>
        bool isStale;

        public bool IsStale
        {
            get { return isStale; }
        }
    }

    /// <summary>
    /// Told when the shown location turns stale (no fix within the options' stale time) and when a
    /// new fix makes it fresh again.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener", "", "Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationStaleListenerInvoker")]
    public partial interface IOnLocationStaleListener : IJavaObject
    {
        [Register ("onStaleStateChange", "(Z)V", "GetOnStaleStateChange_ZHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationStaleListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnStaleStateChange (bool isStale);
    }

    [global::Android.Runtime.Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener", DoNotGenerateAcw=true)]
    internal partial class IOnLocationStaleListenerInvoker : global::Java.Lang.Object, IOnLocationStaleListener
    {
        /// <summary>
        /// Keyed by the Java interface name; java_class_ref resolves that interface class from it,
        /// and Validate checks handles against it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener", typeof (IOnLocationStaleListenerInvoker));

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Gives the instance's own runtime class (class_ref), not the interface class.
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

        public static IOnLocationStaleListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IOnLocationStaleListener> (handle, transfer);
        }

        /// <summary>
        /// Runs inside the base constructor call, before the base constructor, so a handle of the
        /// wrong Java type throws InvalidCastException before any wrapper is built around it.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.mapboxsdk.plugins.locationlayer.OnLocationStaleListener"));
            return handle;
        }

        /// <summary>
        /// Frees the global class reference and zeroes it, so a second Dispose does not delete it
        /// again.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IOnLocationStaleListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The class comes back as a local reference, which is promoted to a global one so it
            // outlives the current JNI frame. The local is then deleted so local reference slots
            // are not used up.
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Cached so the same delegate is handed out on every request after the first.
        /// </summary>
        static Delegate cb_onStaleStateChange_Z;
#pragma warning disable 0169
        /// <summary>
        /// Reached by name through the Register string on the interface method, which is why the
        /// unused-member warning is silenced.
        /// </summary>
        static Delegate GetOnStaleStateChange_ZHandler ()
        {
            if (cb_onStaleStateChange_Z == null)
                cb_onStaleStateChange_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnStaleStateChange_Z);
            return cb_onStaleStateChange_Z;
        }
#pragma warning restore 0169

        static void n_OnStaleStateChange_Z (IntPtr jnienv, IntPtr native__this, bool isStale)
        {
            // Finds the managed object behind the Java handle without taking ownership of that
            // handle, then forwards the flag to it.
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationStaleListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnStaleStateChange (isStale);
        }

        IntPtr id_onStaleStateChange_Z;
        public unsafe void OnStaleStateChange (bool isStale)
        {
            // The method ID is looked up on first use and kept per instance; it resolves against
            // class_ref, the object's concrete class.
            if (id_onStaleStateChange_Z == IntPtr.Zero)
                id_onStaleStateChange_Z = JNIEnv.GetMethodID (class_ref, "onStaleStateChange", "(Z)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (isStale);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStaleStateChange_Z, __args);
        }
    }

    [global::Android.Runtime.Register ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListenerImplementor")]
    internal sealed partial class IOnLocationStaleListenerImplementor : global::Java.Lang.Object, IOnLocationStaleListener
    {
        /// <summary>
        /// Passed as the sender of every event this object raises.
        /// </summary>
        object sender;

        public IOnLocationStaleListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            // The Java object is created in two steps around the base constructor, with the
            // no-argument "()V" constructor, so the .NET peer exists before Java initialisation
            // finishes.
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

#pragma warning disable 0649
        /// <summary>
        /// A delegate field that can hold several handlers; nothing is raised while it is null.
        /// </summary>
        public EventHandler<LocationStaleEventArgs> Handler;
#pragma warning restore 0649

        public void OnStaleStateChange (bool isStale)
        {
            // Copied to a local first, so a handler removed between the null test and the call
            // cannot leave a null delegate to invoke.
            var __h = Handler;
            if (__h != null)
                __h (sender, new LocationStaleEventArgs (isStale));
        }

        /// <summary>
        /// True once no handler is left.
        /// </summary>
        internal static bool __IsEmpty (IOnLocationStaleListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
