/*
 * Binds the Java CompassEngine interface in both directions. When managed code calls an engine
 * that lives in Java, the call goes through ICompassEngineInvoker. The invoker checks the object's
 * type, keeps a global reference to its runtime class, and resolves each method ID against that
 * class on first use. When a managed class implements ICompassEngine and is handed to Java, the
 * Register attributes point Java at the Get...Handler methods. Their n_ callbacks find the managed
 * object behind the Java reference and forward each call to its members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    /// <summary>
    /// A source of compass headings for the location layer: it calls its compass listeners with each
    /// heading and accuracy change while started, and keeps the last of each.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine", "", "Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker")]
    public partial interface ICompassEngine : IJavaObject
    {
        /// <summary>
        /// Read through Java's getLastAccuracySensorStatus. The third Register string names the
        /// invoker method that supplies the native callback when a managed class implements this
        /// interface.
        /// </summary>
        int LastAccuracySensorStatus
        {
            [Register ("getLastAccuracySensorStatus", "()I", "GetGetLastAccuracySensorStatusHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker, MapboxSdk.Plugins.LocationLayer")] get;
        }

        float LastHeading
        {
            [Register ("getLastHeading", "()F", "GetGetLastHeadingHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker, MapboxSdk.Plugins.LocationLayer")] get;
        }

        /// <summary>
        /// Any listener passed here from managed code must be a Java.Lang.Object, because only its
        /// Handle reaches Java.
        /// </summary>
        [Register ("addCompassListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V", "GetAddCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_Handler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker, MapboxSdk.Plugins.LocationLayer")]
        void AddCompassListener (ICompassListener compassListener);

        [Register ("onStart", "()V", "GetOnStartHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnStart ();

        [Register ("onStop", "()V", "GetOnStopHandler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker, MapboxSdk.Plugins.LocationLayer")]
        void OnStop ();

        [Register ("removeCompassListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V", "GetRemoveCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_Handler:Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngineInvoker, MapboxSdk.Plugins.LocationLayer")]
        void RemoveCompassListener (ICompassListener compassListener);
    }

    [global::Android.Runtime.Register ("com/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine", DoNotGenerateAcw=true)]
    internal partial class ICompassEngineInvoker : global::Java.Lang.Object, ICompassEngine
    {
        /// <summary>
        /// Describes the Java interface type for this binding. java_class_ref reads its handle for
        /// the type check in Validate.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine", typeof (ICompassEngineInvoker));

        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass is this object's own class_ref, not the interface class. ThresholdType
        /// comes from _members.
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
        /// Global reference to the concrete Java class of this particular object, created in the
        /// constructor and released in Dispose. The method IDs below are looked up on it, which is
        /// why they are instance fields rather than static ones.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Turns a raw handle into the interface; transfer decides who owns the reference.
        /// </summary>
        public static ICompassEngine GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<ICompassEngine> (handle, transfer);
        }

        /// <summary>
        /// Runs as the argument to the base constructor, so a handle that is not a CompassEngine is
        /// rejected before any wrapper state exists. The exception message names the handle's
        /// actual Java class.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.mapbox.mapboxsdk.plugins.locationlayer.CompassEngine"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Frees the global class reference. Zeroing it afterwards makes a second Dispose skip
            // the delete instead of freeing the same reference twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ICompassEngineInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only in the current JNI
            // frame. It is therefore promoted to a global reference, and the local one is deleted
            // at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Cached delegate for Java calls to getLastAccuracySensorStatus on a managed
        /// implementation; it is built once and reused.
        /// </summary>
        static Delegate cb_getLastAccuracySensorStatus;
#pragma warning disable 0169
        /// <summary>
        /// No C# code calls this method. It is found by name through the string in the interface's
        /// Register attribute.
        /// </summary>
        static Delegate GetGetLastAccuracySensorStatusHandler ()
        {
            if (cb_getLastAccuracySensorStatus == null)
                cb_getLastAccuracySensorStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLastAccuracySensorStatus);
            return cb_getLastAccuracySensorStatus;
        }
#pragma warning restore 0169

        static int n_GetLastAccuracySensorStatus (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the reference belongs to the JNI caller and must not
            // be deleted here. The lookup returns the managed object that implements the
            // interface.
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.LastAccuracySensorStatus;
        }

        IntPtr id_getLastAccuracySensorStatus;
        public unsafe int LastAccuracySensorStatus
        {
            get
            {
                if (id_getLastAccuracySensorStatus == IntPtr.Zero)
                    id_getLastAccuracySensorStatus = JNIEnv.GetMethodID (class_ref, "getLastAccuracySensorStatus", "()I");
                // Uses this object's own class_ref, so the ID resolves against the concrete class.
                return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getLastAccuracySensorStatus);
            }
        }

        /// <summary>
        /// Same caching as cb_getLastAccuracySensorStatus, but for getLastHeading, which returns a
        /// float.
        /// </summary>
        static Delegate cb_getLastHeading;
#pragma warning disable 0169
        static Delegate GetGetLastHeadingHandler ()
        {
            if (cb_getLastHeading == null)
                cb_getLastHeading = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetLastHeading);
            return cb_getLastHeading;
        }
#pragma warning restore 0169

        static float n_GetLastHeading (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards to the managed implementation's LastHeading and returns its float to Java
            // unchanged.
            return __this.LastHeading;
        }

        IntPtr id_getLastHeading;
        public unsafe float LastHeading
        {
            get
            {
                if (id_getLastHeading == IntPtr.Zero)
                    id_getLastHeading = JNIEnv.GetMethodID (class_ref, "getLastHeading", "()F");
                // Looks up the ID lazily on first read, then makes a direct float call on the Java
                // object.
                return JNIEnv.CallFloatMethod (((global::Java.Lang.Object) this).Handle, id_getLastHeading);
            }
        }

        static Delegate cb_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_;
#pragma warning disable 0169
        static Delegate GetAddCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_Handler ()
        {
            if (cb_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ == null)
                cb_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_);
            return cb_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_;
        }
#pragma warning restore 0169

        /// <summary>
        /// Entry point when Java calls addCompassListener on a managed engine.
        /// </summary>
        static void n_AddCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_compassListener)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The listener reference is borrowed from the JNI caller, hence DoNotTransfer. The
            // managed implementation receives it wrapped as ICompassListener.
            var compassListener = (ICompassListener) global::Java.Lang.Object.GetObject<ICompassListener> (native_compassListener, JniHandleOwnership.DoNotTransfer);
            __this.AddCompassListener (compassListener);
        }

        IntPtr id_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_;
        public unsafe void AddCompassListener (ICompassListener compassListener)
        {
            if (id_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ == IntPtr.Zero)
                id_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ = JNIEnv.GetMethodID (class_ref, "addCompassListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V");
            JValue* __args = stackalloc JValue [1];
            // A null listener is sent to Java as a null reference. A non-null one must derive from
            // Java.Lang.Object, or this cast throws InvalidCastException.
            __args [0] = new JValue ((compassListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) compassListener).Handle);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_addCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_, __args);
        }

        static Delegate cb_onStart;
#pragma warning disable 0169
        static Delegate GetOnStartHandler ()
        {
            if (cb_onStart == null)
                cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
            return cb_onStart;
        }
#pragma warning restore 0169

        /// <summary>
        /// Java's onStart on a managed engine arrives here and calls OnStart on the managed object.
        /// </summary>
        static void n_OnStart (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnStart ();
        }

        IntPtr id_onStart;
        public unsafe void OnStart ()
        {
            if (id_onStart == IntPtr.Zero)
                id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
            // A void call with no arguments, so no JValue array is needed.
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStart);
        }

        static Delegate cb_onStop;
#pragma warning disable 0169
        static Delegate GetOnStopHandler ()
        {
            if (cb_onStop == null)
                cb_onStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStop);
            return cb_onStop;
        }
#pragma warning restore 0169

        /// <summary>
        /// Mirror of n_OnStart, for onStop.
        /// </summary>
        static void n_OnStop (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnStop ();
        }

        IntPtr id_onStop;
        public unsafe void OnStop ()
        {
            if (id_onStop == IntPtr.Zero)
                id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
            // The method ID is cached per instance, like OnStart's, because it is resolved against
            // this object's class_ref.
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStop);
        }

        static Delegate cb_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_;
#pragma warning disable 0169
        static Delegate GetRemoveCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_Handler ()
        {
            if (cb_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ == null)
                cb_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_);
            return cb_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_;
        }
#pragma warning restore 0169

        /// <summary>
        /// Unwraps both the engine and the listener without taking ownership, then forwards to the
        /// managed RemoveCompassListener.
        /// </summary>
        static void n_RemoveCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_compassListener)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var compassListener = (ICompassListener) global::Java.Lang.Object.GetObject<ICompassListener> (native_compassListener, JniHandleOwnership.DoNotTransfer);
            __this.RemoveCompassListener (compassListener);
        }

        IntPtr id_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_;
        public unsafe void RemoveCompassListener (ICompassListener compassListener)
        {
            if (id_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ == IntPtr.Zero)
                id_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_ = JNIEnv.GetMethodID (class_ref, "removeCompassListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V");
            JValue* __args = stackalloc JValue [1];
            // Passes the listener's handle in the single argument slot the signature declares, or
            // a null reference when compassListener is null.
            __args [0] = new JValue ((compassListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) compassListener).Handle);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_removeCompassListener_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassListener_, __args);
        }
    }
}
