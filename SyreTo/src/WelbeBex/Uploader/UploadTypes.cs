/*
 * Shared upload enums and the task contract: a task serialises to and from JSON, supplies its file
 * as a stream and resolves its upload address asynchronously, with a method and content type for
 * the request.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace WelbeBex.Uploader
{
    public enum HTTPUploadMethod
    {
        POST,
        PUT
    }

    public enum NetworkStatus
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaWiFiNetwork
    }

    public enum UploadStatus
    {
        /// <summary>
        /// Enqueued is 0, the default UploadStatus value.
        /// </summary>
        Enqueued,
        InProgress,
        Complete,
        Cancelled,
        Failed
    }
}

namespace WelbeBex.Uploader.Models
{
    public interface IUploadTask
    {
        string Identifier { get; }

        DateTime Timestamp { get; }

        Uri URL { get; }

        HTTPUploadMethod HTTPMethod { get; }

        string ContentType { get; }

        WelbeBex.Xplat.JSONObject ToJSON();

        void PopulateFromJSON(WelbeBex.Xplat.JSONObject obj);

        Stream GetFileAsStream();

        Task<Uri> GetUploadURLAsync();
    }
}
