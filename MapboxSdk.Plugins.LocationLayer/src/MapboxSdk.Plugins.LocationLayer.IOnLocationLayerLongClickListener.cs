/*
 * Passes the long-press callback of the location layer between Java and .NET with no data
 * attached. When a .NET object is the listener, the connector named in the Register attribute
 * yields a delegate that Java calls; it finds the managed peer and calls OnLocationLayerLongClick
 * on it. When the listener is a Java object, the invoker checks that the handle implements the
 * interface, holds a global reference to its class, and calls the Java method through a method ID
 * it looks up once. The implementor raises one EventHandler field with its stored sender and an
 * empty EventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    /// <summary>
    /// Told when the user presses and holds the location layer's icon on the map.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener", "", "Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerLongClickListenerInvoker")]
    public partial interface IOnLocationLayerLongClickListener : IJavaObject
    {
        /// <summary>
        /// The ()V signature means the Java method takes nothing and returns nothing; the connector
        /// named after it produces the callback delegate.
        /// </summary>
        [Register ("onLocationLayerLongClick", "()V", "GetOnLocationLayerLongClickHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerLongClickListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnLocationLayerLongClick ();
    }

    [global::Android.Runtime.Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener", DoNotGenerateAcw=true)]
    internal partial class IOnLocationLayerLongClickListenerInvoker : global::Java.Lang.Object, IOnLocationLayerLongClickListener
    {
        /// <summary>
        /// One static set of peer members per interface; java_class_ref reads the interface's class
        /// handle from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener", typeof (IOnLocationLayerLongClickListenerInvoker));

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Owned by this instance: set from GetObjectClass in the constructor and freed in Dispose.
        /// </summary>
        IntPtr class_ref;

        public static IOnLocationLayerLongClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IOnLocationLayerLongClickListener> (handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException with both class names when the object behind the handle is
        /// not a long-click listener.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.mapboxsdk.plugins.locationlayer.OnLocationLayerLongClickListener"));
            return handle;
        }

        /// <summary>
        /// The zero check and reset make Dispose idempotent for the class reference before the base
        /// class releases the object handle.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Validate runs as part of the base call, so the class lookup below only happens for a
        /// handle that passed the type check.
        /// </summary>
        public IOnLocationLayerLongClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate cb_onLocationLayerLongClick;
#pragma warning disable 0169
        static Delegate GetOnLocationLayerLongClickHandler ()
        {
            if (cb_onLocationLayerLongClick == null)
                cb_onLocationLayerLongClick = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnLocationLayerLongClick);
            return cb_onLocationLayerLongClick;
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolves the managed listener without taking ownership of the Java handle and forwards
        /// the long press to it.
        /// </summary>
        static void n_OnLocationLayerLongClick (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerLongClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnLocationLayerLongClick ();
        }

        IntPtr id_onLocationLayerLongClick;
        /// <summary>
        /// The first call fills the cached ID from class_ref; later calls skip the lookup.
        /// </summary>
        public unsafe void OnLocationLayerLongClick ()
        {
            if (id_onLocationLayerLongClick == IntPtr.Zero)
                id_onLocationLayerLongClick = JNIEnv.GetMethodID (class_ref, "onLocationLayerLongClick", "()V");
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLocationLayerLongClick);
        }
    }

    [global::Android.Runtime.Register ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListenerImplementor")]
    internal sealed partial class IOnLocationLayerLongClickListenerImplementor : global::Java.Lang.Object, IOnLocationLayerLongClickListener
    {
        object sender;

        /// <summary>
        /// The Java peer is built with its no-argument constructor, and sender is kept for Handler.
        /// </summary>
        public IOnLocationLayerLongClickListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

#pragma warning disable 0649
        /// <summary>
        /// Set from outside this class; while it is null, OnLocationLayerLongClick does nothing.
        /// </summary>
        public EventHandler Handler;
#pragma warning restore 0649

        public void OnLocationLayerLongClick ()
        {
            // The field is read once so that the null check and the call use the same delegate.
            var __h = Handler;
            if (__h != null)
                __h (sender, new EventArgs ());
        }

        /// <summary>
        /// Reports whether Handler is null, so no long-press subscriber remains.
        /// </summary>
        internal static bool __IsEmpty (IOnLocationLayerLongClickListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
