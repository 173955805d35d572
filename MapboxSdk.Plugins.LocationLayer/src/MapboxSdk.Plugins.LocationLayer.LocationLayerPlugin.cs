/*
 * Exposes the Java LocationLayerPlugin class to C# by forwarding every constructor, property and
 * method call across JNI to one Java object owned by this wrapper. Each member builds a
 * name-plus-signature key, packs its arguments into a stack array of JNI values, with managed
 * objects reduced to their Java handles and null sent as a zero handle, and invokes the Java
 * member through the shared _members table. The C# events are layered on the add and remove
 * listener methods: each event family shares one lazily created Java listener object, tracked
 * through a weak reference field, which is registered with the Java plugin when the first handler
 * arrives and unregistered when its last handler leaves. Arguments are kept alive with
 * GC.KeepAlive until each JNI call returns, so their Java handles stay valid during the call.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Mapbox.Android.Core.Location;
using Com.Mapbox.Android.Core.Permissions;
using Com.Mapbox.Mapboxsdk.Maps;
using Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.Modes;
using Android.Locations;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    /// <summary>
    /// Binds this managed type to the named Java class; with DoNotGenerateAcw set to true no Java
    /// wrapper class is produced for it, so it only represents instances of the existing Java
    /// class.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerPlugin", DoNotGenerateAcw = true)]
	public sealed class LocationLayerPlugin : global::Java.Lang.Object, global::Android.Arch.Lifecycle.ILifecycleObserver
	{
        /// <summary>
        /// Shared lookup table for the Java class: every constructor, property and method below
        /// resolves its Java member through this object by its "name.signature" key, and it is
        /// built once per type because it is static and readonly.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerPlugin", typeof (LocationLayerPlugin));

        /// <summary>
        /// Each of these five fields holds a weak reference to the Java listener object currently
        /// backing one family of events, so the event accessors can reuse a live listener instead
        /// of registering a second one; the compass events share one field and the two camera
        /// tracking events share another.
        /// </summary>
        WeakReference weak_implementor_AddCompassListener;
        WeakReference weak_implementor_AddOnCameraTrackingChangedListener;
        WeakReference weak_implementor_AddOnLocationClickListener;
        WeakReference weak_implementor_AddOnLocationLongClickListener;
        WeakReference weak_implementor_AddOnLocationStaleListener;

        /// <summary>
        /// Raw JNI handle of the Java class, read from the shared peer table rather than looked up
        /// again on each access.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the base Java.Lang.Object machinery the per-type member table, so lookups made on
        /// behalf of this instance use this class rather than a base class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and the managed type that this
        /// wrapper binds, both taken from the same _members table so they always agree.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer tells the base class whether this
        /// wrapper takes ownership of the incoming reference or leaves it to the caller.
        /// </summary>
        internal LocationLayerPlugin (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java plugin for the given map view and map; every public constructor below
        /// follows the same four steps and differs only in its signature and argument list.
        /// </summary>
        [Register (".ctor", "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;)V", "")]
        public unsafe LocationLayerPlugin (MapView mapView, MapboxMap mapboxMap)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // JNI constructor signature; it selects which Java constructor overload runs, so it
            // must match the argument array built below in count, order and types.
            const string __id = "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;)V";

            // A nonzero handle means this managed object is already bound to a Java instance, so
            // creating another Java object here would leave two Java objects for one wrapper;
            // construction stops instead.
            if (Handle != IntPtr.Zero)
                return;

            // Arguments live on the stack only for the duration of this constructor, which is
            // enough because the JNI calls below finish before it returns.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null argument is sent as a zero handle, which the Java side receives as null; what
            // the Java constructor then does with it is decided there.
            __args [0] = new JniArgumentValue ((mapView == null) ? IntPtr.Zero : mapView.Handle);
            __args [1] = new JniArgumentValue ((mapboxMap == null) ? IntPtr.Zero : mapboxMap.Handle);
            // Passing GetType() lets the creation step use the actual runtime type of this object
            // when it produces the Java instance.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
            // Binds the new Java object to this wrapper and takes ownership of the local reference
            // returned by the creation step; this must happen before FinishCreateInstance so that
            // call can operate on this.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes construction with the same signature and arguments used to start it;
            // passing different ones would run a different Java constructor from the one chosen
            // above.
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            // Keeps the managed wrappers reachable until after the JNI calls, so their Java
            // handles cannot be released while the Java constructor is still reading them.
            GC.KeepAlive (mapView);
            GC.KeepAlive (mapboxMap);
        }

        /// <summary>
        /// Variant that also supplies the location engine the Java plugin should use; a null engine
        /// reaches Java as null.
        /// </summary>
        [Register (".ctor", "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/android/core/location/LocationEngine;)V", "")]
        public unsafe LocationLayerPlugin (MapView mapView, MapboxMap mapboxMap, Com.Mapbox.Android.Core.Location.LocationEngine locationEngine)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/android/core/location/LocationEngine;)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((mapView == null) ? IntPtr.Zero : mapView.Handle);
            __args [1] = new JniArgumentValue ((mapboxMap == null) ? IntPtr.Zero : mapboxMap.Handle);
            __args [2] = new JniArgumentValue ((locationEngine == null) ? IntPtr.Zero : locationEngine.Handle);
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            GC.KeepAlive (mapView);
            GC.KeepAlive (mapboxMap);
            GC.KeepAlive (locationEngine);
        }

        /// <summary>
        /// Variant taking both a location engine and an options object; four handles are packed, in
        /// the same order as the Java signature lists them.
        /// </summary>
        [Register (".ctor", "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/android/core/location/LocationEngine;Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;)V", "")]
        public unsafe LocationLayerPlugin (MapView mapView, MapboxMap mapboxMap, Com.Mapbox.Android.Core.Location.LocationEngine locationEngine, LocationLayerOptions options)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/android/core/location/LocationEngine;Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue ((mapView == null) ? IntPtr.Zero : mapView.Handle);
            __args [1] = new JniArgumentValue ((mapboxMap == null) ? IntPtr.Zero : mapboxMap.Handle);
            __args [2] = new JniArgumentValue ((locationEngine == null) ? IntPtr.Zero : locationEngine.Handle);
            __args [3] = new JniArgumentValue ((options == null) ? IntPtr.Zero : options.Handle);
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            GC.KeepAlive (mapView);
            GC.KeepAlive (mapboxMap);
            GC.KeepAlive (locationEngine);
            GC.KeepAlive (options);
        }

        /// <summary>
        /// Variant taking a location engine and an int style resource; the int is passed by value
        /// as a JNI int, so it needs no GC.KeepAlive, unlike the three object arguments.
        /// </summary>
        [Register (".ctor", "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/android/core/location/LocationEngine;I)V", "")]
        public unsafe LocationLayerPlugin (MapView mapView, MapboxMap mapboxMap, Com.Mapbox.Android.Core.Location.LocationEngine locationEngine, int styleRes)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/android/core/location/LocationEngine;I)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue ((mapView == null) ? IntPtr.Zero : mapView.Handle);
            __args [1] = new JniArgumentValue ((mapboxMap == null) ? IntPtr.Zero : mapboxMap.Handle);
            __args [2] = new JniArgumentValue ((locationEngine == null) ? IntPtr.Zero : locationEngine.Handle);
            // The style resource id is passed through unchanged; this wrapper does not check
            // whether the id is valid.
            __args [3] = new JniArgumentValue (styleRes);
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            GC.KeepAlive (mapView);
            GC.KeepAlive (mapboxMap);
            GC.KeepAlive (locationEngine);
        }

        /// <summary>
        /// Variant that takes an options object without a location engine, so its signature has
        /// three object arguments.
        /// </summary>
        [Register (".ctor", "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;)V", "")]
        public unsafe LocationLayerPlugin (MapView mapView, MapboxMap mapboxMap, LocationLayerOptions options)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((mapView == null) ? IntPtr.Zero : mapView.Handle);
            __args [1] = new JniArgumentValue ((mapboxMap == null) ? IntPtr.Zero : mapboxMap.Handle);
            __args [2] = new JniArgumentValue ((options == null) ? IntPtr.Zero : options.Handle);
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            GC.KeepAlive (mapView);
            GC.KeepAlive (mapboxMap);
            GC.KeepAlive (options);
        }

        /// <summary>
        /// Variant that takes only a style resource id after the map view and map; two handles and
        /// one int make up its three arguments.
        /// </summary>
        [Register (".ctor", "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;I)V", "")]
        public unsafe LocationLayerPlugin (MapView mapView, MapboxMap mapboxMap, int styleRes)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/mapbox/mapboxsdk/maps/MapView;Lcom/mapbox/mapboxsdk/maps/MapboxMap;I)V";

            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue ((mapView == null) ? IntPtr.Zero : mapView.Handle);
            __args [1] = new JniArgumentValue ((mapboxMap == null) ? IntPtr.Zero : mapboxMap.Handle);
            __args [2] = new JniArgumentValue (styleRes);
            var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            GC.KeepAlive (mapView);
            GC.KeepAlive (mapboxMap);
        }

        /// <summary>
        /// Camera mode as a raw int; the getter and setter each make one JNI call, so a read always
        /// reflects the Java object's current value rather than a cached copy.
        /// </summary>
        public unsafe int CameraMode
        {
            [Register ("getCameraMode", "()I", "GetGetCameraModeHandler")]
            get
            {
                const string __id = "getCameraMode.()I";
                // Passing null for the argument array is valid here because the Java getter takes
                // no parameters.
                return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
            }
            [Register ("setCameraMode", "(I)V", "GetSetCameraMode_IHandler")]
            set
            {
                const string __id = "setCameraMode.(I)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The int is sent as is; which values are accepted, and what happens to others, is
                // decided by the Java setter.
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            }
        }

        /// <summary>
        /// Compass engine used by the Java plugin, read and written through JNI as a Java
        /// interface.
        /// </summary>
        public unsafe ICompassEngine CompassEngine
        {
            [Register ("getCompassEngine", "()Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine;", "GetGetCompassEngineHandler")]
            get
            {
                const string __id = "getCompassEngine.()Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // Converts the returned local reference into a managed object, taking ownership of
                // that reference; a zero handle yields null, so callers must handle a missing
                // engine.
                return global::Java.Lang.Object.GetObject<ICompassEngine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setCompassEngine", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine;)V", "GetSetCompassEngine_Lcom_mapbox_mapboxsdk_plugins_locationlayer_CompassEngine_Handler")]
            set
            {
                const string __id = "setCompassEngine.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassEngine;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The cast requires the supplied ICompassEngine to be a Java.Lang.Object subclass;
                // any other implementation throws InvalidCastException here before Java is called.
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
                GC.KeepAlive (value);
            }
        }

        /// <summary>
        /// Read-only float taken from the Java getter on each access, with no conversion or caching
        /// on the managed side.
        /// </summary>
        public unsafe float LastKnownCompassAccuracyStatus
        {
            [Register ("getLastKnownCompassAccuracyStatus", "()F", "GetGetLastKnownCompassAccuracyStatusHandler")]
            get
            {
                const string __id = "getLastKnownCompassAccuracyStatus.()F";
                return _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
            }
        }

        /// <summary>
        /// Last location known to the Java plugin, wrapped as an Android Location; null comes back
        /// when the Java getter returns null.
        /// </summary>
        public unsafe global::Android.Locations.Location LastKnownLocation
        {
            [Register ("getLastKnownLocation", "()Landroid/location/Location;", "GetGetLastKnownLocationHandler")]
            get
            {
                const string __id = "getLastKnownLocation.()Landroid/location/Location;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // GetObject takes over the local reference, so the JNI result must not be released
                // again by the caller.
                return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Location engine in use by the Java plugin; the setter replaces it through JNI and the
        /// getter reads back whatever engine the Java object currently holds.
        /// </summary>
        public unsafe Com.Mapbox.Android.Core.Location.LocationEngine LocationEngine
        {
            [Register ("getLocationEngine", "()Lcom/mapbox/android/core/location/LocationEngine;", "GetGetLocationEngineHandler")]
            get
            {
                const string __id = "getLocationEngine.()Lcom/mapbox/android/core/location/LocationEngine;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<Com.Mapbox.Android.Core.Location.LocationEngine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setLocationEngine", "(Lcom/mapbox/android/core/location/LocationEngine;)V", "GetSetLocationEngine_Lcom_mapbox_android_core_location_LocationEngine_Handler")]
            set
            {
                const string __id = "setLocationEngine.(Lcom/mapbox/android/core/location/LocationEngine;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
                // Keeps the engine's wrapper alive until setLocationEngine has returned, so its
                // handle cannot be released while Java is reading it.
                GC.KeepAlive (value);
            }
        }

        /// <summary>
        /// Reads and writes the Java boolean that enables the location layer; each access is its
        /// own JNI round trip.
        /// </summary>
        public unsafe bool LocationLayerEnabled
        {
            [Register ("isLocationLayerEnabled", "()Z", "GetIsLocationLayerEnabledHandler")]
            get
            {
                const string __id = "isLocationLayerEnabled.()Z";
                return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
            }
            [Register ("setLocationLayerEnabled", "(Z)V", "GetSetLocationLayerEnabled_ZHandler")]
            set
            {
                const string __id = "setLocationLayerEnabled.(Z)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A C# bool maps to the JNI boolean type, matching the Z in the Java setter's
                // signature.
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            }
        }

        /// <summary>
        /// Read-only: it returns the options object held by the Java plugin, and new options are
        /// applied through ApplyStyle rather than a setter.
        /// </summary>
        public unsafe LocationLayerOptions LocationLayerOptions
        {
            [Register ("getLocationLayerOptions", "()Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;", "GetGetLocationLayerOptionsHandler")]
            get
            {
                const string __id = "getLocationLayerOptions.()Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;";
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<LocationLayerOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Render mode as a raw int, handled exactly like CameraMode: no validation on the managed
        /// side.
        /// </summary>
        public unsafe int RenderMode
        {
            [Register ("getRenderMode", "()I", "GetGetRenderModeHandler")]
            get
            {
                const string __id = "getRenderMode.()I";
                return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
            }
            [Register ("setRenderMode", "(I)V", "GetSetRenderMode_IHandler")]
            set
            {
                const string __id = "setRenderMode.(I)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            }
        }

        /// <summary>
        /// Registers a compass listener with the Java plugin; the CompassAccuracyChange and
        /// CompassChanged events call this for their shared listener, so code that uses both this
        /// method and those events registers two separate Java listeners.
        /// </summary>
        [Register ("addCompassListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V", "")]
        public unsafe void AddCompassListener (ICompassListener compassListener)
        {
            const string __id = "addCompassListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Casting to Java.Lang.Object requires the listener to be a Java-backed object; a
            // plain C# class implementing ICompassListener throws InvalidCastException here.
            __args [0] = new JniArgumentValue ((compassListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) compassListener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (compassListener);
        }

        /// <summary>
        /// Registers a camera tracking listener; the CameraTrackingChanged and
        /// CameraTrackingDismissed events use this same entry point for their shared listener.
        /// </summary>
        [Register ("addOnCameraTrackingChangedListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener;)V", "")]
        public unsafe void AddOnCameraTrackingChangedListener (IOnCameraTrackingChangedListener listener)
        {
            const string __id = "addOnCameraTrackingChangedListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Registers a click listener for the location icon; the LocationClick event relies on this
        /// method when its first handler is added.
        /// </summary>
        [Register ("addOnLocationClickListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener;)V", "")]
        public unsafe void AddOnLocationClickListener (IOnLocationLayerClickListener listener)
        {
            const string __id = "addOnLocationClickListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Registers a long-click listener for the location icon; LocationLongClick drives this
        /// when its first handler arrives.
        /// </summary>
        [Register ("addOnLocationLongClickListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener;)V", "")]
        public unsafe void AddOnLocationLongClickListener (IOnLocationLayerLongClickListener listener)
        {
            const string __id = "addOnLocationLongClickListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Registers a stale-location listener, the Java-level entry point behind the LocationStale
        /// event.
        /// </summary>
        [Register ("addOnLocationStaleListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener;)V", "")]
        public unsafe void AddOnLocationStaleListener (IOnLocationStaleListener listener)
        {
            const string __id = "addOnLocationStaleListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Applies a whole options object to the Java plugin; a null options value is sent as a
        /// Java null.
        /// </summary>
        [Register ("applyStyle", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;)V", "")]
        public unsafe void ApplyStyle (LocationLayerOptions options)
        {
            const string __id = "applyStyle.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((options == null) ? IntPtr.Zero : options.Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (options);
        }

        /// <summary>
        /// Overload that applies a style by resource id instead of an options object; both
        /// overloads map to the Java applyStyle name and are told apart only by their JNI
        /// signatures.
        /// </summary>
        [Register ("applyStyle", "(I)V", "")]
        public unsafe void ApplyStyle (int styleRes)
        {
            const string __id = "applyStyle.(I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (styleRes);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Takes no arguments, so the null argument array is passed straight to the Java call.
        /// </summary>
        [Register ("cancelTiltWhileTrackingAnimation", "()V", "")]
        public unsafe void CancelTiltWhileTrackingAnimation ()
        {
            const string __id = "cancelTiltWhileTrackingAnimation.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Same shape as CancelTiltWhileTrackingAnimation but for the zoom animation; both forward
        /// a single void JNI call.
        /// </summary>
        [Register ("cancelZoomWhileTrackingAnimation", "()V", "")]
        public unsafe void CancelZoomWhileTrackingAnimation ()
        {
            const string __id = "cancelZoomWhileTrackingAnimation.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Pushes the given location to the Java plugin directly; the Location wrapper is kept
        /// alive until the call returns.
        /// </summary>
        [Register ("forceLocationUpdate", "(Landroid/location/Location;)V", "")]
        public unsafe void ForceLocationUpdate (global::Android.Locations.Location location)
        {
            const string __id = "forceLocationUpdate.(Landroid/location/Location;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : location.Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (location);
        }

        /// <summary>
        /// Forwards to the Java onStart method; nothing on the managed side calls it, so it runs
        /// only when the caller or a lifecycle owner on the Java side invokes it.
        /// </summary>
        [Register ("onStart", "()V", "")]
        public unsafe void OnStart ()
        {
            const string __id = "onStart.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Forwards to the Java onStop method, the counterpart of OnStart, again with no extra work
        /// on the managed side.
        /// </summary>
        [Register ("onStop", "()V", "")]
        public unsafe void OnStop ()
        {
            const string __id = "onStop.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Unregisters a compass listener using the listener's Java handle; it has the same cast
        /// requirement as AddCompassListener, and the events call it when their last handler is
        /// removed.
        /// </summary>
        [Register ("removeCompassListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V", "")]
        public unsafe void RemoveCompassListener (ICompassListener compassListener)
        {
            const string __id = "removeCompassListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/CompassListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((compassListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) compassListener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (compassListener);
        }

        /// <summary>
        /// Unregisters a camera tracking listener; it is shared by both camera tracking events when
        /// their combined handler list becomes empty.
        /// </summary>
        [Register ("removeOnCameraTrackingChangedListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener;)V", "")]
        public unsafe void RemoveOnCameraTrackingChangedListener (IOnCameraTrackingChangedListener listener)
        {
            const string __id = "removeOnCameraTrackingChangedListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnCameraTrackingChangedListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Unregisters a click listener, reached through the LocationClick event's remove accessor
        /// once no handlers remain.
        /// </summary>
        [Register ("removeOnLocationClickListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener;)V", "")]
        public unsafe void RemoveOnLocationClickListener (IOnLocationLayerClickListener listener)
        {
            const string __id = "removeOnLocationClickListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerClickListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Unregisters a long-click listener, reached from LocationLongClick when its last handler
        /// is removed.
        /// </summary>
        [Register ("removeOnLocationLongClickListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener;)V", "")]
        public unsafe void RemoveOnLocationLongClickListener (IOnLocationLayerLongClickListener listener)
        {
            const string __id = "removeOnLocationLongClickListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationLayerLongClickListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Unregisters a stale-location listener, the counterpart of AddOnLocationStaleListener.
        /// </summary>
        [Register ("removeOnLocationStaleListener", "(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener;)V", "")]
        public unsafe void RemoveOnLocationStaleListener (IOnLocationStaleListener listener)
        {
            const string __id = "removeOnLocationStaleListener.(Lcom/mapbox/mapboxsdk/plugins/locationlayer/OnLocationStaleListener;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (listener);
        }

        /// <summary>
        /// Tilt only; the overloads below add a duration and then a callback, and each one selects
        /// a different Java overload by its JNI signature.
        /// </summary>
        [Register ("tiltWhileTracking", "(D)V", "")]
        public unsafe void TiltWhileTracking (double tilt)
        {
            const string __id = "tiltWhileTracking.(D)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (tilt);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// The duration is a C# long passed as a JNI long, the J in the signature; its unit is
        /// whatever the Java method defines.
        /// </summary>
        [Register ("tiltWhileTracking", "(DJ)V", "")]
        public unsafe void TiltWhileTracking (double tilt, long animationDuration)
        {
            const string __id = "tiltWhileTracking.(DJ)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (tilt);
            __args [1] = new JniArgumentValue (animationDuration);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Adds a cancelable callback; a null callback is sent as a Java null.
        /// </summary>
        [Register ("tiltWhileTracking", "(DJLcom/mapbox/mapboxsdk/maps/MapboxMap$CancelableCallback;)V", "")]
        public unsafe void TiltWhileTracking (double tilt, long animationDuration, MapboxMap.ICancelableCallback callback)
        {
            const string __id = "tiltWhileTracking.(DJLcom/mapbox/mapboxsdk/maps/MapboxMap$CancelableCallback;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (tilt);
            __args [1] = new JniArgumentValue (animationDuration);
            // The callback must be a Java.Lang.Object subclass for this cast to succeed, which
            // matters when implementing ICancelableCallback in C#.
            __args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (callback);
        }

        /// <summary>
        /// Zoom level only; like TiltWhileTracking this has three overloads that differ by duration
        /// and callback arguments.
        /// </summary>
        [Register ("zoomWhileTracking", "(D)V", "")]
        public unsafe void ZoomWhileTracking (double zoomLevel)
        {
            const string __id = "zoomWhileTracking.(D)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (zoomLevel);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// A double zoom level and a long duration map to the Java signature (DJ)V, in that order.
        /// </summary>
        [Register ("zoomWhileTracking", "(DJ)V", "")]
        public unsafe void ZoomWhileTracking (double zoomLevel, long animationDuration)
        {
            const string __id = "zoomWhileTracking.(DJ)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (zoomLevel);
            __args [1] = new JniArgumentValue (animationDuration);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Full form with a cancelable callback, kept alive until the Java call has returned.
        /// </summary>
        [Register ("zoomWhileTracking", "(DJLcom/mapbox/mapboxsdk/maps/MapboxMap$CancelableCallback;)V", "")]
        public unsafe void ZoomWhileTracking (double zoomLevel, long animationDuration, MapboxMap.ICancelableCallback callback)
        {
            const string __id = "zoomWhileTracking.(DJLcom/mapbox/mapboxsdk/maps/MapboxMap$CancelableCallback;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (zoomLevel);
            __args [1] = new JniArgumentValue (animationDuration);
            __args [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
            GC.KeepAlive (callback);
        }

        /// <summary>
        /// Description: An interface that defines a callback that is fired when the compass accuracy has changed.
        /// </summary>
        public event EventHandler<CompassAccuracyChangeEventArgs> CompassAccuracyChange
        {
            // EventHelper reuses the listener in the weak reference if it is still alive;
            // otherwise it creates one with the factory, stores it, and registers it through
            // AddCompassListener, then attaches the handler to it.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<ICompassListener, ICompassListenerImplementor>(
                        ref weak_implementor_AddCompassListener,
                        __CreateICompassListenerImplementor,
                        AddCompassListener,
                        (__h) => __h.OnCompassAccuracyChangeHandler += value);
            }
            // EventHelper detaches the handler and, when __IsEmpty reports that the shared
            // listener has no handlers left, unregisters it with RemoveCompassListener and clears
            // the weak reference.
            remove
            {
                // Emptiness is judged across all handlers on the shared compass listener, so
                // removing the last CompassAccuracyChange handler keeps the Java listener
                // registered while any CompassChanged handler remains.
                global::Java.Interop.EventHelper.RemoveEventHandler<ICompassListener, ICompassListenerImplementor>(
                        ref weak_implementor_AddCompassListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListenerImplementor.__IsEmpty,
                        __v => RemoveCompassListener(__v),
                        __h => __h.OnCompassAccuracyChangeHandler -= value);
            }
        }
        /// <summary>
        /// Description: An interface that defines a callback that is fired when the compass bearing value has changed.
        /// </summary>
        public event EventHandler<CompassChangedEventArgs> CompassChanged
        {
            // Uses the same weak reference field and listener as CompassAccuracyChange, so
            // subscribing to both events registers only one Java compass listener.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<ICompassListener, ICompassListenerImplementor>(
                        ref weak_implementor_AddCompassListener,
                        __CreateICompassListenerImplementor,
                        AddCompassListener,
                        (__h) => __h.OnCompassChangedHandler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<ICompassListener, ICompassListenerImplementor>(
                        ref weak_implementor_AddCompassListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.ICompassListenerImplementor.__IsEmpty,
                        __v => RemoveCompassListener(__v),
                        __h => __h.OnCompassChangedHandler -= value);
            }
        }

        /// <summary>
        /// Factory for the shared compass listener, constructed with this plugin; EventHelper calls
        /// it only when no live listener is held in the weak reference.
        /// </summary>
        ICompassListenerImplementor __CreateICompassListenerImplementor ()
        {
            return new ICompassListenerImplementor (this);
        }

        /// <summary>
        /// Description: Interface which provides callbacks if camera tracking mode has changed or is dismissed by user
        /// interactions.
        /// </summary>
        public event EventHandler<CameraTrackingChangedEventArgs> CameraTrackingChanged
        {
            // Shares weak_implementor_AddOnCameraTrackingChangedListener with
            // CameraTrackingDismissed, so both events ride on a single Java listener.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<IOnCameraTrackingChangedListener, IOnCameraTrackingChangedListenerImplementor>(
                        ref weak_implementor_AddOnCameraTrackingChangedListener,
                        __CreateIOnCameraTrackingChangedListenerImplementor,
                        AddOnCameraTrackingChangedListener,
                        (__h) => __h.OnCameraTrackingChangedHandler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<IOnCameraTrackingChangedListener, IOnCameraTrackingChangedListenerImplementor>(
                        ref weak_implementor_AddOnCameraTrackingChangedListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListenerImplementor.__IsEmpty,
                        __v => RemoveOnCameraTrackingChangedListener(__v),
                        __h => __h.OnCameraTrackingChangedHandler -= value);
            }
        }
        /// <summary>
        /// Description: Interface which provides callbacks if camera tracking mode has changed or is dismissed by user
        /// interactions.
        /// </summary>
        public event EventHandler CameraTrackingDismissed
        {
            // Attaches to the dismissed handler of the same listener object used by
            // CameraTrackingChanged; whichever event is subscribed first triggers the one
            // registration call.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<IOnCameraTrackingChangedListener, IOnCameraTrackingChangedListenerImplementor>(
                        ref weak_implementor_AddOnCameraTrackingChangedListener,
                        __CreateIOnCameraTrackingChangedListenerImplementor,
                        AddOnCameraTrackingChangedListener,
                        (__h) => __h.OnCameraTrackingDismissedHandler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<IOnCameraTrackingChangedListener, IOnCameraTrackingChangedListenerImplementor>(
                        ref weak_implementor_AddOnCameraTrackingChangedListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnCameraTrackingChangedListenerImplementor.__IsEmpty,
                        __v => RemoveOnCameraTrackingChangedListener(__v),
                        __h => __h.OnCameraTrackingDismissedHandler -= value);
            }
        }

        /// <summary>
        /// Factory for the shared camera tracking listener, invoked only when the weak reference
        /// holds no live listener.
        /// </summary>
        IOnCameraTrackingChangedListenerImplementor __CreateIOnCameraTrackingChangedListenerImplementor ()
        {
            return new IOnCameraTrackingChangedListenerImplementor (this);
        }

        /// <summary>
        /// Description: Interface used to create callbacks for events which involve clicking on the plugin's location
        ///  icon.
        /// </summary>
        public event EventHandler LocationClick
        {
            // LocationClick has its own weak reference field, so its Java listener is registered
            // and unregistered independently of every other event here.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<IOnLocationLayerClickListener, IOnLocationLayerClickListenerImplementor>(
                        ref weak_implementor_AddOnLocationClickListener,
                        __CreateIOnLocationLayerClickListenerImplementor,
                        AddOnLocationClickListener,
                        (__h) => __h.Handler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<IOnLocationLayerClickListener, IOnLocationLayerClickListenerImplementor>(
                        ref weak_implementor_AddOnLocationClickListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerClickListenerImplementor.__IsEmpty,
                        __v => RemoveOnLocationClickListener(__v),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Factory for the click listener; the LocationClick add accessor calls it only when its
        /// weak reference holds no live listener.
        /// </summary>
        IOnLocationLayerClickListenerImplementor __CreateIOnLocationLayerClickListenerImplementor ()
        {
            return new IOnLocationLayerClickListenerImplementor (this);
        }

        /// <summary>
        /// Description: Interface used to create callbacks for events which involve clicking on the plugin's location
        /// icon.
        /// </summary>
        public event EventHandler LocationLongClick
        {
            // Independent of LocationClick: long clicks have their own field, listener type and
            // add and remove methods.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<IOnLocationLayerLongClickListener, IOnLocationLayerLongClickListenerImplementor>(
                        ref weak_implementor_AddOnLocationLongClickListener,
                        __CreateIOnLocationLayerLongClickListenerImplementor,
                        AddOnLocationLongClickListener,
                        (__h) => __h.Handler += value);
            }
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<IOnLocationLayerLongClickListener, IOnLocationLayerLongClickListenerImplementor>(
                        ref weak_implementor_AddOnLocationLongClickListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationLayerLongClickListenerImplementor.__IsEmpty,
                        __v => RemoveOnLocationLongClickListener(__v),
                        __h => __h.Handler -= value);
            }
        }

        IOnLocationLayerLongClickListenerImplementor __CreateIOnLocationLayerLongClickListenerImplementor ()
        {
            return new IOnLocationLayerLongClickListenerImplementor (this);
        }

        /// <summary>
        /// Raised through a stale-location listener that is created on the first subscription and
        /// unregistered after the last handler is removed.
        /// </summary>
        public event EventHandler<LocationStaleEventArgs> LocationStale
        {
            // A handler attached while the previous listener is still alive joins it instead of
            // registering a new Java listener.
            add
            {
                global::Java.Interop.EventHelper.AddEventHandler<IOnLocationStaleListener, IOnLocationStaleListenerImplementor>(
                        ref weak_implementor_AddOnLocationStaleListener,
                        __CreateIOnLocationStaleListenerImplementor,
                        AddOnLocationStaleListener,
                        (__h) => __h.Handler += value);
            }
            // Unregisters the Java listener only when __IsEmpty finds no handlers left, and clears
            // the weak reference so a later subscription creates a fresh listener.
            remove
            {
                global::Java.Interop.EventHelper.RemoveEventHandler<IOnLocationStaleListener, IOnLocationStaleListenerImplementor>(
                        ref weak_implementor_AddOnLocationStaleListener,
                        global::Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.IOnLocationStaleListenerImplementor.__IsEmpty,
                        __v => RemoveOnLocationStaleListener(__v),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Factory for the stale-location listener, constructed with this plugin when the
        /// LocationStale event needs a new one.
        /// </summary>
        IOnLocationStaleListenerImplementor __CreateIOnLocationStaleListenerImplementor ()
        {
            return new IOnLocationStaleListenerImplementor (this);
        }

    }
}
