using System;
using System.Text;
using WelbeBex.Xplat;

namespace SyreTo.Models.Data
{
    /// <summary>
    /// The configuration of a device
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Type of device platform
        /// </summary>
        public enum DevicePlatform : int
        {
            /// <summary>
            /// These integers are the values sent under "platform", so they must not be renumbered.
            /// </summary>
            Unknown = 0,
            Android = 1,
            iOS = 2
        }

        /// <summary>
        /// The generated unique device ID for this device
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// The platform type of this device
        /// </summary>
        public DevicePlatform Platform { get; set; }

        /// <summary>
        /// Should the user be notified of pushes at their location
        /// </summary>
        public bool NotificationsAtLocationEnabled { get; set; }

        /// <summary>
        /// The latitude of where the filter center was dropped
        /// </summary>
        public float? NotificationsLatitude { get; set; }

        /// <summary>
        /// The longidude of where the filter center was dropped
        /// </summary>
        public float? NotificationsLongitude { get; set; }

        /// <summary>
        /// Should we share user report data?
        /// </summary>
        public bool ShareReportDataEnabled { get; set; }

        /// <summary>
        /// Should we share image data?
        /// </summary>
        public bool ShareImageDataEnabled { get; set; }

        /// <summary>
        /// The twitter username of the user that is tracking this device
        /// </summary>
        public string TwitterUsername { get; set; }

        /// <summary>
        /// The push token of the user device
        /// </summary>
        public string PushToken { get; set; }

        #region Init

        public Device()
        {
            this.DeviceID = Settings.AppInstallUUID;
            // The parameterless constructor always describes the current device as Android.
            this.Platform = DevicePlatform.Android;
        }

        public Device(JSONObject jsonObject)
        {
            this.DeviceID = jsonObject.GetString("id");

            var platform = jsonObject.GetInt("platform");
            // If "platform" is missing, Platform stays Unknown (0).
            if (platform != null) { this.Platform = (DevicePlatform)platform.Value; }

            this.NotificationsAtLocationEnabled = jsonObject.GetBool("notificationsAtLocationEnabled") ?? false;
            // Coordinates stay null when they are absent, which keeps "no filter centre" apart
            // from 0,0.
            this.NotificationsLatitude = (float?)jsonObject.GetDouble("notificationLocationLatitude");
            this.NotificationsLongitude = (float?)jsonObject.GetDouble("notificationLocationLongitude");

            this.ShareReportDataEnabled = jsonObject.GetBool("shareReportDataEnabled") ?? false;
            this.ShareImageDataEnabled = jsonObject.GetBool("shareImageDataEnabled") ?? false;
            this.TwitterUsername = jsonObject.GetString("twitterUsername");
            this.PushToken = jsonObject.GetString("pushToken");
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Returns a new JSONObject instance that represents this device
        /// </summary>
        /// <returns>The json object.</returns>
        public JSONObject ToJSONObject()
        {
            // Generate json object
            var jsonObject = new JSONObject();

            // Populate data
            jsonObject.SetString("id", this.DeviceID);
            jsonObject.SetInt("platform", (int)this.Platform);
            jsonObject.SetBool("notificationsAtLocationEnabled", this.NotificationsAtLocationEnabled);
            // The latitude and longitude are written as nullable, so an unset filter centre goes
            // out as null.
            jsonObject.SetDouble("notificationLocationLatitude", this.NotificationsLatitude);
            jsonObject.SetDouble("notificationLocationLongitude", this.NotificationsLongitude);
            jsonObject.SetBool("shareReportDataEnabled", this.ShareReportDataEnabled);
            jsonObject.SetBool("shareImageDataEnabled", this.ShareImageDataEnabled);
            jsonObject.SetString("twitterUsername", this.TwitterUsername);
            jsonObject.SetString("pushToken", this.PushToken);

            return jsonObject;
        }

        #endregion
    }
}
