using System;
using System.Collections.Generic;
using WelbeBex.Icons.FontAwesome;
using WelbeBex.Xplat.UI;

namespace SyreTo.Models
{
    /// <summary>
    /// An event that occurs during a weather event
    /// </summary>
    public abstract class WeatherEvent
    {
        /// <summary>
        /// The question for this weather event
        /// </summary>
        public string Question;

        /// <summary>
        /// The highlight colour for this weather event
        /// </summary>
        public Colour HighlightColour;

        /// <summary>
        /// The icon for this weather event
        /// </summary>
        public Image Icon;

        /// <summary>
        /// The formatted answer for this event
        /// </summary>
        public abstract string FormattedAnswer { get; }

        /// <summary>
        /// The closure to be called when the weather report is to be submitted
        /// </summary>
        public Action OnSubmit;

        /// <summary>
        /// The closure to take the user to the weather event settings
        /// </summary>
        public Action OnReviewSettings;

        /// <summary>
        /// Get the closure to open the social share dialog
        /// </summary>
        public Action<string> OnShareUrl;

        /// <summary>
        /// Call to present the social share dialog
        /// </summary>
        public void ShareReportURL()
        {
            // Passes the current ShareURL, which may still be null if the report has not been
            // submitted.
            this.OnShareUrl?.Invoke(this.ShareURL);
        }

        /// <summary>
        /// The weather event type represented by this event
        /// </summary>
        public WeatherEventType Type;

        /// <summary>
        /// The latitude at which this event occured
        /// </summary>
        public float Latitude;

        /// <summary>
        /// The longitude at which this event occured
        /// </summary>
        public float Longitude;

        /// <summary>
        /// Any comment associated with the weather event
        /// </summary>
        public string Comment;

        /// <summary>
        /// Any photograph associated with the weather event
        /// </summary>
        public Image Photograph;

        /// <summary>
        /// Any metadata associated with the photograph
        /// </summary>
        public Dictionary<string, Object> PhotographMetadata;

        /// <summary>
        /// The share URL of the weather report
        /// </summary>
        public string ShareURL;
    }
}
