/*
 * Carries a single no-argument tap callback between Java and .NET. For a .NET listener, Java
 * reaches n_OnLocationLayerClick through the delegate built by the connector named in the Register
 * attribute, and that method calls OnLocationLayerClick on the managed peer. For a Java listener,
 * the invoker validates and wraps the handle and forwards OnLocationLayerClick through JNI with a
 * cached method ID. The implementor maps the callback onto a single EventHandler field and passes
 * the sender it was built with.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    /// <summary>
    /// Told when the user taps the location layer's icon on the map.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener", "", "Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerClickListenerInvoker")]
    public partial interface IOnLocationLayerClickListener : IJavaObject
    {
        /// <summary>
        /// Signature ()V is no arguments and a void return; the text after it names the connector
        /// and assembly for the native callback.
        /// </summary>
        [Register ("onLocationLayerClick", "()V", "GetOnLocationLayerClickHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerClickListenerInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnLocationLayerClick ();
    }

    [global::Android.Runtime.Register ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener", DoNotGenerateAcw=true)]
    internal partial class IOnLocationLayerClickListenerInvoker : global::Java.Lang.Object, IOnLocationLayerClickListener
    {
        /// <summary>
        /// Shared by all invokers of this interface; it provides the class handle that Validate
        /// checks against.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener", typeof (IOnLocationLayerClickListenerInvoker));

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
        /// A global reference to the wrapped object's class, created in the constructor, released
        /// in Dispose and used for the method lookup.
        /// </summary>
        IntPtr class_ref;

        public static IOnLocationLayerClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IOnLocationLayerClickListener> (handle, transfer);
        }

        /// <summary>
        /// Rejects a handle that does not implement the Java listener interface, throwing
        /// InvalidCastException before the base constructor can wrap it.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.mapboxsdk.plugins.locationlayer.OnLocationLayerClickListener"));
            return handle;
        }

        /// <summary>
        /// Deletes the class reference only while it is non-zero and then zeroes it, so disposing
        /// twice cannot delete it twice.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// The class comes back as a local reference, so a global copy is kept and the local one is
        /// released before the constructor returns.
        /// </summary>
        public IOnLocationLayerClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate cb_onLocationLayerClick;
#pragma warning disable 0169
        static Delegate GetOnLocationLayerClickHandler ()
        {
            if (cb_onLocationLayerClick == null)
                cb_onLocationLayerClick = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnLocationLayerClick);
            return cb_onLocationLayerClick;
        }
#pragma warning restore 0169

        /// <summary>
        /// Ownership of native__this stays with Java (DoNotTransfer) while the managed listener is
        /// resolved and called.
        /// </summary>
        static void n_OnLocationLayerClick (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnLocationLayerClick ();
        }

        IntPtr id_onLocationLayerClick;
        /// <summary>
        /// Looks up the method ID on the first call only and then calls it with no arguments.
        /// </summary>
        public unsafe void OnLocationLayerClick ()
        {
            if (id_onLocationLayerClick == IntPtr.Zero)
                id_onLocationLayerClick = JNIEnv.GetMethodID (class_ref, "onLocationLayerClick", "()V");
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onLocationLayerClick);
        }
    }

    [global::Android.Runtime.Register ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListenerImplementor")]
    internal sealed partial class IOnLocationLayerClickListenerImplementor : global::Java.Lang.Object, IOnLocationLayerClickListener
    {
        object sender;

        /// <summary>
        /// The Java object is created through its no-argument constructor; sender becomes the first
        /// argument of every Handler call.
        /// </summary>
        public IOnLocationLayerClickListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

#pragma warning disable 0649
        public EventHandler Handler;
#pragma warning restore 0649

        public void OnLocationLayerClick ()
        {
            // The local copy guards against the field being set to null between the check and the
            // call.
            var __h = Handler;
            if (__h != null)
                __h (sender, new EventArgs ());
        }

        /// <summary>
        /// True when Handler is null, meaning no tap subscriber is attached.
        /// </summary>
        internal static bool __IsEmpty (IOnLocationLayerClickListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
