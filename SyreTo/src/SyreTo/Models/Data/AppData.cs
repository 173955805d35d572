using System.Collections.Generic;

namespace SyreTo.Models.Data
{
    /// <summary>
    /// The app data
    /// </summary>
    public class AppData
    {
        /// <summary>
        /// The shared app data
        /// </summary>
        public static readonly AppData Shared = new AppData();

        /// <summary>
        /// The organisations we're linked to
        /// </summary>
        public List<string> Organisations { get; set; }

        /// <summary>
        /// The default radius of push notifications in KM
        /// </summary>
        public int RadiusForPushNotificationsKM { get; set; }

        /// <summary>
        /// The enquiry email address
        /// </summary>
        public string EnquiryEmailAddress { get; set; }

        /// <summary>
        /// Prevent external initialisation
        /// </summary>
        AppData()
        { }
    }
}
