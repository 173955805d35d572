/*
 * Wraps the Java options class and its builder. Each member forwards through JNI to the Java
 * method named by its "name.signature" id. Static factories go through StaticMethods, and getters
 * and setters go through InstanceMethods with the wrapper as target. Returned objects arrive as
 * local references that GetObject takes over (TransferLocalRef), so the .NET wrapper becomes
 * responsible for releasing them. Builder setters return a builder, so calls chain and end in
 * Build, which yields the options.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer
{
    /// <summary>
    /// The look and behaviour of the location layer: the accuracy circle's colour and opacity, and
    /// whether (and after how many milliseconds without a fix) the shown location turns stale.
    /// Options are immutable: they come from a style resource (CreateFromAttributes) or a builder
    /// (InvokeBuilder, ToBuilder), and reach the plugin through its constructors or ApplyStyle.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions", DoNotGenerateAcw = true)]
    public sealed class LocationLayerOptions : global::Java.Lang.Object
    {
        /// <summary>
        /// Keyed by the Java class name. class_ref and ThresholdClass both resolve that class
        /// through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions", typeof (LocationLayerOptions));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Internal, so code outside this assembly gets options only from the Java calls below,
        /// through GetObject.
        /// </summary>
        internal LocationLayerOptions (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Reads the options from a style resource's location layer attributes; attributes the
        /// style does not set keep the plugin's defaults.
        /// </summary>
        [Register ("createFromAttributes", "(Landroid/content/Context;I)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;", "")]
        public static unsafe LocationLayerOptions CreateFromAttributes (Context context, int styleRes)
        {
            // The signature says: takes a Context and an int, and returns a LocationLayerOptions
            // object.
            const string __id = "createFromAttributes.(Landroid/content/Context;I)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null context is sent to Java as a zero handle, that is, Java null.
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
            __args [1] = new JniArgumentValue (styleRes);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // Keeps the context wrapper reachable until the call has returned, so its handle
            // cannot be released while Java is still using it.
            GC.KeepAlive (context);
            // The returned local reference is handed to the new wrapper, which from then on owns
            // releasing it.
            return global::Java.Lang.Object.GetObject<LocationLayerOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// A builder that starts from the plugin's default style.
        /// </summary>
        [Register ("builder", "(Landroid/content/Context;)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;", "")]
        public static unsafe LocationLayerOptions.Builder InvokeBuilder (Context context)
        {
            const string __id = "builder.(Landroid/content/Context;)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;";
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // Same null-to-zero handling as in CreateFromAttributes.
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // Same reason as in CreateFromAttributes: the context stays reachable for the length
            // of the Java call.
            GC.KeepAlive (context);
            return global::Java.Lang.Object.GetObject<LocationLayerOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register ("accuracyAlpha", "()F", "")]
        public unsafe float AccuracyAlpha ()
        {
            const string __id = "accuracyAlpha.()F";
            // "()F": no arguments (null) and a float result, dispatched on this object's Java
            // instance.
            return _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
        }

        [Register ("accuracyColor", "()I", "")]
        public unsafe int AccuracyColor ()
        {
            const string __id = "accuracyColor.()I";
            // "()I": returns the Java int exactly as it comes across JNI.
            return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
        }

        [Register ("enableStaleState", "()Z", "")]
        public unsafe bool EnableStaleState ()
        {
            const string __id = "enableStaleState.()Z";
            // "()Z": a Java boolean, marshalled to bool.
            return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
        }

        /// <summary>
        /// Milliseconds without a new fix after which the shown location is stale.
        /// </summary>
        [Register ("staleStateTimeout", "()J", "")]
        public unsafe long StaleStateTimeout ()
        {
            const string __id = "staleStateTimeout.()J";
            // "()J": a 64-bit long, so millisecond timeouts beyond the int range come through
            // intact.
            return _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
        }

        [Register ("toBuilder", "()Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;", "")]
        public unsafe LocationLayerOptions.Builder ToBuilder ()
        {
            const string __id = "toBuilder.()Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;";
            // Changes made through the returned builder show only in what its Build returns; this
            // object keeps its values.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<LocationLayerOptions.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Sets the options one by one, starting from the defaults or from existing options (ToBuilder).
        /// </summary>
        [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// Hides the outer _members, so inside Builder every id resolves against the Builder
            /// Java class. Calling the outer one would look up the methods on the wrong class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder", typeof (Builder));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Internal like the outer constructor, so builders come only from InvokeBuilder,
            /// ToBuilder or the setters' return values.
            /// </summary>
            internal Builder (IntPtr javaReference, JniHandleOwnership transfer)
                : base (javaReference, transfer)
            {
            }

            [Register ("accuracyAlpha", "(F)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;", "")]
            public unsafe Builder AccuracyAlpha (float accuracyAlpha)
            {
                // Each setter returns the builder Java hands back, so calls chain. For example,
                // InvokeBuilder(context).EnableStaleState(true).StaleStateTimeout(30000).Build()
                // gives options where 30000 ms, 30 s, without a fix makes the location stale.
                const string __id = "accuracyAlpha.(F)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Sent as a JNI float, matching the "(F)" in the signature.
                __args [0] = new JniArgumentValue (accuracyAlpha);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("accuracyColor", "(I)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;", "")]
            public unsafe Builder AccuracyColor (int accuracyColor)
            {
                const string __id = "accuracyColor.(I)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Sent as a JNI int, "(I)".
                __args [0] = new JniArgumentValue (accuracyColor);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("enableStaleState", "(Z)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;", "")]
            public unsafe Builder EnableStaleState (bool enabled)
            {
                const string __id = "enableStaleState.(Z)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Sent as a JNI boolean, "(Z)".
                __args [0] = new JniArgumentValue (enabled);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("staleStateTimeout", "(J)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;", "")]
            public unsafe Builder StaleStateTimeout (long timeout)
            {
                const string __id = "staleStateTimeout.(J)Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions$Builder;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Sent as a JNI long, "(J)", so the full millisecond range is kept.
                __args [0] = new JniArgumentValue (timeout);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("build", "()Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;", "")]
            public unsafe LocationLayerOptions Build ()
            {
                const string __id = "build.()Lcom/mapbox/mapboxsdk/plugins/locationlayer/LocationLayerOptions;";
                // Takes no arguments and returns the finished options as a new wrapper that owns
                // the returned reference.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<LocationLayerOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
