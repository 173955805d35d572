using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;

namespace SyreTo.Models
{
    /// <summary>
    /// Represents an user-generated weather report
    /// </summary>
    public class WeatherReport
    {
        /// <summary>
        /// (Optional) The unique backend identifier for this report, or null if it doesn't yet exist
        /// </summary>
        public int? ID { get; set; }

        /// <summary>
        /// The type of severe weather event this report represents
        /// </summary>
        public WeatherEventType Type { get; set; }

        /// <summary>
        /// The geographic latitude where this weather report was surveyed
        /// </summary>
        public float Latitude { get; set; }

        /// <summary>
        /// The geographic longitude where this weather report was surveyed
        /// </summary>
        public float Longitude { get; set; }

        /// <summary>
        /// The reporter-specified comments added when this report was made
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// The UUID of the device this report was made on
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// (Optional) An image added to this weather report, or null if no image was specified/recorded
        /// </summary>
        public Image Photograph { get; set; }

        /// <summary>
        /// The backend-determined timestamp at which this weather report was made
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// A direct link to the publicly hosted report page - as a string, because the URL itself may not be
        /// populated if a report doesn't yet exist
        /// </summary>
        public string ShareURL { get; }

        /// <summary>
        /// The questions answered in this report
        /// </summary>
        public List<string> Questions { get; set; }

        /// <summary>
        /// The answers given in this report, matching the questions by index
        /// </summary>
        public List<string> Answers { get; set; }

        #region Conversion

        /// <summary>
        /// Initialize a new weather report instance from the specified JSONObject
        /// </summary>
        /// <param name="jsonObject">The JSONObject to parse</param>
        public WeatherReport(JSONObject jsonObject)
        {
            // Parse numeric data
            this.ID = jsonObject.GetInt("id");
            // type, latitude and longitude are required; a missing key throws through .Value.
            this.Type = (WeatherEventType)jsonObject.GetInt("type").Value;
            this.Latitude = (float)jsonObject.GetDouble("latitude").Value;
            this.Longitude = (float)jsonObject.GetDouble("longitude").Value;

            // Parse simple strings
            this.Comments = jsonObject.GetString("comments");
            this.DeviceID = jsonObject.GetString("deviceID");
            // ShareURL has no setter, so it can only be filled from server JSON and stays null on
            // reports built from an event.
            this.ShareURL = jsonObject.GetString("shareURL");

            // Setup answers
            this.Questions = new List<string>();
            this.Answers = new List<string>();
            var detailsArray = jsonObject.GetArray("details");
            if (detailsArray != null)
            {
                for (int i = 0; i < detailsArray.Count; i++)
                {
                    // Questions and Answers are filled together so that their indexes stay paired.
                    this.Questions.Add(detailsArray.AsObjects()[i].GetString("question"));
                    this.Answers.Add(detailsArray.AsObjects()[i].GetString("answer"));
                }
            }

            // Parse out timestamp
            var timestamp = jsonObject.GetObject("timestamp")?.GetString("iso8601");
            // If the timestamp is missing or fails to parse, Timestamp keeps DateTime's default
            // value.
            if (timestamp != null)
            {
                // Read as UTC: a zone suffix is applied, and a time without one is taken as UTC.
                if (DateTime.TryParse(timestamp, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime parsedTimestamp))
                {
                    this.Timestamp = parsedTimestamp;
                }
            }
        }

        /// <summary>
        /// Initialize a new WeatherReport instance from the specified legacy weather event
        /// </summary>
        /// <param name="weatherEvent">The weather event instance report to create a new weather report instance for</param>
        public WeatherReport(WeatherEvent weatherEvent)
        {
            // A null ID makes ToJSONObject leave out "id", which marks the report as one the
            // backend has not yet stored.
            this.ID = null;
            this.Type = weatherEvent.Type;
            this.Latitude = weatherEvent.Latitude;
            this.Longitude = weatherEvent.Longitude;
            this.Comments = weatherEvent.Comment;
            this.DeviceID = Settings.AppInstallUUID;
            this.Photograph = weatherEvent.Photograph;

            // Setup answers
            this.Questions = new List<string>();
            this.Answers = new List<string>();
            this.Questions.Add(weatherEvent.Question);
            // An event holds exactly one question and answer pair.
            this.Answers.Add(weatherEvent.FormattedAnswer);
        }

        /// <summary>
        /// Returns a new JSONObject instance that represents this weather report
        /// </summary>
        public JSONObject ToJSONObject()
        {
            // Generate json object
            var jsonObject = new JSONObject();

            // Populate data
            if (this.ID != null)
            {
                jsonObject.SetInt("id", this.ID);
            }

            jsonObject.SetInt("type", (int)this.Type);
            jsonObject.SetDouble("latitude", this.Latitude);
            jsonObject.SetDouble("longitude", this.Longitude);
            jsonObject.SetString("comments", this.Comments);
            jsonObject.SetString("deviceID", this.DeviceID);

            var details = new List<JSONObject>();
            // Only pairs present in both lists are written, so the longer list is truncated.
            for (int i = 0; i < this.Questions.Count && i < this.Answers.Count; i++)
            {
                var detail = new JSONObject();
                detail.SetString("question", this.Questions[i]);
                detail.SetString("answer", this.Answers[i]);
                details.Add(detail);
            }
            jsonObject.SetArrayOfObjects("details", details);

            return jsonObject;
        }

        #endregion
    }
}
