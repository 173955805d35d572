/*
 * Describes the upload of one report photo as an IUploadTask. The image is encoded as JPEG and
 * sent with PUT to a URL built from PhotoID unless one is already set. ToJSON and PopulateFromJSON
 * save and restore the identifier, URL, timestamp and photo ID, but not the image. GetThumbnail
 * reads the stored bytes back through Uploader and caches a 240x240 version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using WelbeBex.Uploader;
using WelbeBex.Uploader.Models;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;

namespace SyreTo.Models
{
    /// <summary>
    /// A task to complete when uploading a photo from a report
    /// </summary>
    public class PhotoUploadTask : IUploadTask
    {
        #region Properties

        /// <summary>
        /// The ID of the record that this photo is being attached to
        /// </summary>
        public int PhotoID { get; set; }

        /// <summary>
        /// The image to upload, or null if not available somehow
        /// </summary>
        public Image Image { get; set; }
        public PhotoUploadTask()
        {
        }
        /// <summary>
        /// Filled by the first GetThumbnail call and returned by every later call.
        /// </summary>
        private Image _thumbnail;
        #endregion

        #region IUploadTask conformance

        public string Identifier { get; set; }

        public DateTime Timestamp { get; set; }

        public Uri URL { get; set; }

        public HTTPUploadMethod HTTPMethod => HTTPUploadMethod.PUT;

        public string ContentType => "image/jpeg";

        public Image GetThumbnail()
        {
            if (this._thumbnail != null) { return this._thumbnail; }
            using (var memStream = new MemoryStream())
            using (var stream = Uploader.RetrieveStreamForUploadTask(this))
            {
                // A null stream leaves the buffer empty; a null result from FromData also leaves
                // the cache null, so the next call tries again.
                stream?.CopyTo(memStream);
                this._thumbnail = Image.FromData(memStream.ToArray())?.ResizedImage(240, 240);
                return this._thumbnail;
            }
        }

        public Stream GetFileAsStream()
        {
            // Returns null when no Image is set.
            return this.Image?.AsJpegStream(90, 2097152L);
        }

        public async Task<Uri> GetUploadURLAsync()
        {
            // The URL is built only when it is unset or empty, so one restored from JSON is kept;
            // for example, PhotoID 42 gives {APIBaseURL}/weather-reports/42/photo.
            if (string.IsNullOrEmpty(this.URL?.ToString()))
            {
                this.URL = new Uri($"{HTTPClient.APIBaseURL}/weather-reports/{this.PhotoID}/photo");
            }

            return this.URL;
        }

        public void PopulateFromJSON(JSONObject obj)
        {
            // A missing identifier becomes the empty string.
            this.Identifier = obj.GetString("identifier") ?? "";

            var urlString = obj.GetString("url");
            if (urlString != null) { this.URL = new Uri(urlString); }

            // The timestamp is stored as ticks by ToJSON, so it round-trips; a missing value gives
            // DateTime.MinValue.
            this.Timestamp = new DateTime(obj.GetLong("timestamp") ?? 0);
            this.PhotoID = obj.GetInt("photoID") ?? 0;
        }

        public JSONObject ToJSON()
        {
            var obj = new JSONObject();
            obj.SetString("identifier", this.Identifier);
            obj.SetString("url", this.URL?.ToString());
            obj.SetLong("timestamp", this.Timestamp.Ticks);
            obj.SetInt("photoID", this.PhotoID);
            return obj;
        }

        #endregion
    }
}
