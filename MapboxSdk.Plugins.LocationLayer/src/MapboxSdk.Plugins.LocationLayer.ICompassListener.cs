/*
 * Connects the Java compass listener interface to .NET in both directions. When Java calls a
 * listener written in .NET, the connector named in each Register attribute supplies a delegate
 * that finds the managed object and calls OnCompassChanged or OnCompassAccuracyChange on it. When
 * .NET holds a listener written in Java, the invoker wraps its handle and sends each call back
 * through JNI using a method ID it looks up once. The implementor is a Java object whose two
 * callbacks raise .NET EventHandler fields, passing the sender it was built with and an event-args
 * object that carries the heading or the status.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    public partial class CompassAccuracyChangeEventArgs : global::System.EventArgs
    {
        /// <summary>
        /// Stores the status int exactly as received, with no range check, so CompassStatus returns
        /// whatever value the Java side sent.
        /// </summary>
        public CompassAccuracyChangeEventArgs (int compassStatus)
        {
            this.compassStatus = compassStatus;
        }

        int compassStatus;

        public int CompassStatus
        {
            get { return compassStatus; }
        }
    }

    public partial class CompassChangedEventArgs : global::System.EventArgs
    {
        /// <summary>
        /// The heading float is passed through unchanged; nothing here normalises it into 0 to 360.
        /// </summary>
        public CompassChangedEventArgs (float userHeading)
        {
            this.userHeading = userHeading;
        }

        float userHeading;

        public float UserHeading
        {
            get { return userHeading; }
        }
    }

    /// <summary>
    /// Receives the compass heading (degrees clockwise from north) and the accuracy status of the
    /// compass sensor (one of SensorManager's SENSOR_STATUS_* values) from a compass engine.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/CompassListener", "", "Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListenerInvoker")]
    public partial interface ICompassListener : IJavaObject
    {
        /// <summary>
        /// Binds to Java method onCompassChanged with JNI signature (F)V, which means one float
        /// argument and a void return; the text after the signature names the static connector
        /// method and assembly that supply the native callback.
        /// </summary>
        [Register ("onCompassChanged", "(F)V", "GetOnCompassChanged_FHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnCompassChanged (float userHeading);

        [Register ("onCompassAccuracyChange", "(I)V", "GetOnCompassAccuracyChange_IHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnCompassAccuracyChange (int compassStatus);
    }

    [global::Android.Runtime.Register ("com/mapbox/mapboxsdk/plugins/locationlayer/CompassListener", DoNotGenerateAcw=true)]
    internal partial class ICompassListenerInvoker : global::Java.Lang.Object, ICompassListener
    {
        /// <summary>
        /// Peer metadata shared by every invoker of this interface; java_class_ref reads the
        /// interface's class handle from it so that Validate can check incoming handles.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/CompassListener", typeof (ICompassListenerInvoker));

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns the class of the wrapped object itself, not the interface, so JNI lookups are
        /// made against the concrete Java class.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// A global reference owned by this instance: the constructor creates it and Dispose
        /// releases it.
        /// </summary>
        IntPtr class_ref;

        public static ICompassListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<ICompassListener> (handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor, so a handle whose object does not implement the Java
        /// interface fails with InvalidCastException and no wrapper is built around it.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.mapboxsdk.plugins.locationlayer.CompassListener"));
            return handle;
        }

        /// <summary>
        /// Zeroing class_ref after the delete means a second Dispose skips the release instead of
        /// deleting the same global reference twice.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// GetObjectClass returns a local reference that is only valid in the current JNI frame, so
        /// it is copied to a global reference and the local one is freed straight away.
        /// </summary>
        public ICompassListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate cb_onCompassChanged_F;
#pragma warning disable 0169
        static Delegate GetOnCompassChanged_FHandler ()
        {
            if (cb_onCompassChanged_F == null)
                cb_onCompassChanged_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_OnCompassChanged_F);
            return cb_onCompassChanged_F;
        }
#pragma warning restore 0169

        /// <summary>
        /// Called from Java; resolves the managed object behind native__this without taking
        /// ownership of the handle (DoNotTransfer), then dispatches to its interface method.
        /// </summary>
        static void n_OnCompassChanged_F (IntPtr jnienv, IntPtr native__this, float userHeading)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCompassChanged (userHeading);
        }

        IntPtr id_onCompassChanged_F;
        public unsafe void OnCompassChanged (float userHeading)
        {
            // A zero ID means the method has not yet been looked up on class_ref; after the first
            // call the cached ID is reused.
            if (id_onCompassChanged_F == IntPtr.Zero)
                id_onCompassChanged_F = JNIEnv.GetMethodID (class_ref, "onCompassChanged", "(F)V");
            // One JValue on the stack holds the float argument; for example, a heading of 90.5f
            // goes to Java as a single float.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (userHeading);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCompassChanged_F, __args);
        }

        static Delegate cb_onCompassAccuracyChange_I;
#pragma warning disable 0169
        static Delegate GetOnCompassAccuracyChange_IHandler ()
        {
            if (cb_onCompassAccuracyChange_I == null)
                cb_onCompassAccuracyChange_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCompassAccuracyChange_I);
            return cb_onCompassAccuracyChange_I;
        }
#pragma warning restore 0169

        static void n_OnCompassAccuracyChange_I (IntPtr jnienv, IntPtr native__this, int compassStatus)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCompassAccuracyChange (compassStatus);
        }

        IntPtr id_onCompassAccuracyChange_I;
        public unsafe void OnCompassAccuracyChange (int compassStatus)
        {
            if (id_onCompassAccuracyChange_I == IntPtr.Zero)
                id_onCompassAccuracyChange_I = JNIEnv.GetMethodID (class_ref, "onCompassAccuracyChange", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (compassStatus);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCompassAccuracyChange_I, __args);
        }
    }

    [global::Android.Runtime.Register ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/CompassListenerImplementor")]
    internal sealed partial class ICompassListenerImplementor : global::Java.Lang.Object, ICompassListener
    {
        object sender;

        /// <summary>
        /// StartCreateInstance and FinishCreateInstance run the Java no-argument constructor;
        /// sender is kept so handlers receive it as their first argument.
        /// </summary>
        public ICompassListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/CompassListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

#pragma warning disable 0649
        /// <summary>
        /// A plain field, not an event; while it is null, OnCompassAccuracyChange does nothing.
        /// </summary>
        public EventHandler<CompassAccuracyChangeEventArgs> OnCompassAccuracyChangeHandler;
#pragma warning restore 0649

        public void OnCompassAccuracyChange (int compassStatus)
        {
            // Copying the field to a local first means that if the field is set to null between
            // the check and the call, no NullReferenceException follows.
            var __h = OnCompassAccuracyChangeHandler;
            if (__h != null)
                __h (sender, new CompassAccuracyChangeEventArgs (compassStatus));
        }

#pragma warning disable 0649
        public EventHandler<CompassChangedEventArgs> OnCompassChangedHandler;
#pragma warning restore 0649

        public void OnCompassChanged (float userHeading)
        {
            var __h = OnCompassChangedHandler;
            if (__h != null)
                __h (sender, new CompassChangedEventArgs (userHeading));
        }

        /// <summary>
        /// True only when both handler fields are null, meaning neither callback has a subscriber
        /// left.
        /// </summary>
        internal static bool __IsEmpty (ICompassListenerImplementor value)
        {
            return value.OnCompassAccuracyChangeHandler == null && value.OnCompassChangedHandler == null;
        }
    }
}
