using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mapbox.Mapboxsdk.Plugins.Locationlayer.Modes
{
    /// <summary>
    /// The camera modes of the plugin, as int constants (the Java class only holds them). NONE modes
    /// leave the camera's position alone; TRACKING modes move the camera to each location fix. The
    /// suffix says what turns the camera: COMPASS the compass heading, GPS the fix's bearing,
    /// GPS_NORTH keeps north up.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/modes/CameraMode", DoNotGenerateAcw = true)]
    public sealed class CameraMode : global::Java.Lang.Object
    {
        [Register ("NONE")]
        public const int None = 8;

        [Register ("NONE_COMPASS")]
        public const int NoneCompass = 16;

        [Register ("NONE_GPS")]
        public const int NoneGps = 22;

        [Register ("TRACKING")]
        public const int Tracking = 24;

        [Register ("TRACKING_COMPASS")]
        public const int TrackingCompass = 32;

        [Register ("TRACKING_GPS")]
        public const int TrackingGps = 34;

        [Register ("TRACKING_GPS_NORTH")]
        public const int TrackingGpsNorth = 36;

        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/modes/CameraMode", typeof (CameraMode));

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

        internal CameraMode (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// The render modes of the location layer, as int constants: NORMAL shows the position,
    /// COMPASS adds the compass heading, GPS shows the fix's bearing.
    /// </summary>
    [Register ("com/mapbox/mapboxsdk/plugins/locationlayer/modes/RenderMode", DoNotGenerateAcw = true)]
    public sealed class RenderMode : global::Java.Lang.Object
    {
        [Register ("COMPASS")]
        public const int Compass = 4;

        [Register ("GPS")]
        public const int Gps = 8;

        [Register ("NORMAL")]
        public const int Normal = 18;

        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mapbox/mapboxsdk/plugins/locationlayer/modes/RenderMode", typeof (RenderMode));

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

        internal RenderMode (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }
    }
}
