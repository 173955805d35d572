/*
 * Immutable progress snapshot of an upload that only this assembly can construct; the response
 * status code defaults to -1.
 */
using System;

namespace WelbeBex.Uploader.Models
{
    public class ProgressEventArgs : EventArgs
    {
        internal ProgressEventArgs(UploadStatus status, long bytesSent, long totalBytes, string identifier = null, int responseStatusCode = -1, string responseText = null, Exception error = null)
        {
            Status = status;
            BytesSent = bytesSent;
            TotalBytes = totalBytes;
            Identifier = identifier;
            ResponseStatusCode = responseStatusCode;
            ResponseText = responseText;
            Error = error;
        }
        public UploadStatus Status { get; private set; }
        public long BytesSent { get; private set; }
        public string Identifier { get; private set; }
        public long TotalBytes { get; private set; }
        /// <summary>
        /// Example: 512 of 2048 bytes gives 25, and the value is capped at 100. With TotalBytes at
        /// 0, any bytes sent give 100, and none gives NaN.
        /// </summary>
        public float PercentComplete => Math.Min((float)BytesSent / (float)TotalBytes * 100, 100);
        public int ResponseStatusCode { get; private set; }
        public string ResponseText { get; private set; }
        public Exception Error { get; private set; }
    }
}
