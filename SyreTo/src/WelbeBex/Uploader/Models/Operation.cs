/*
 * Tracks one upload. PostProgress replaces an immutable snapshot that every status property reads,
 * then raises Progress through the captured synchronization context or inline. The constructor
 * starts the snapshot at InProgress with 0 bytes sent.
 */
namespace WelbeBex.Uploader.Models
{
    using System;
    using System.Threading;
    using Square.OkHttp3;

    public class Operation
    {
        /// <summary>
        /// When this is null, Progress handlers run inline on the thread that calls PostProgress.
        /// </summary>
        SynchronizationContext synchronizationContext;
        ProgressEventArgs lastEventArgs;

        internal Operation(SynchronizationContext synchronizationContext, long totalBytes)
        {
            this.synchronizationContext = synchronizationContext;
            this.lastEventArgs = new ProgressEventArgs(UploadStatus.InProgress, 0, totalBytes);
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public string Identifier { get; internal set; }

        public string FileLocation { get; internal set; }

        /// <summary>
        /// This must be set before Cancel is called, because Cancel cancels this call.
        /// </summary>
        public ICall NativeTask { get; internal set; }

        public UploadStatus Status => lastEventArgs.Status;

        public long BytesSent => lastEventArgs.BytesSent;

        public long TotalBytes => lastEventArgs.TotalBytes;

        public float PercentComplete => lastEventArgs.PercentComplete;

        public int ResponseStatusCode => lastEventArgs.ResponseStatusCode;

        public string ResponseText => lastEventArgs.ResponseText;

        public Exception Error => lastEventArgs.Error;

        public void Cancel() => NativeTask.Cancel();

        internal void PostProgress(UploadStatus status, long bytesSent, long totalBytes, string identifier = null, int responseStatusCode = -1, string responseText = null, Exception error = null)
        {
            // The snapshot is replaced before dispatch. A posted callback hands on the snapshot of
            // its own post, to the handlers subscribed when it runs.
            var eventArgs = lastEventArgs = new ProgressEventArgs(status, bytesSent, totalBytes, identifier, responseStatusCode, responseText, error);
            if (Progress != null)
            {
                if (synchronizationContext != null)
                {
                    // Post runs the handlers later on the context, so a handler reading this
                    // operation's properties may see a newer post's values than its event args
                    // hold.
                    synchronizationContext.Post(e => Progress?.Invoke(this, eventArgs), null);
                }
                else
                {
                    // Inline handlers finish before PostProgress returns.
                    Progress.Invoke(this, eventArgs);
                }
            }
        }
    }
}
