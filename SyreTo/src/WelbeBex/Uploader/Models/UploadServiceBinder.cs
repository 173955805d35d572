namespace WelbeBex.Uploader.Models
{
    using Android.OS;
    using System;
    using System.Collections.Generic;

    public class UploadServiceBinder : Binder
    {
        /// <summary>
        /// Handlers are kept in a list, so the same handler can be added twice. Remove takes out
        /// the first match.
        /// </summary>
        List<EventHandler<ProgressEventArgs>> OnProgressSubscribers = new List<EventHandler<ProgressEventArgs>>();

        public event EventHandler<ProgressEventArgs> OnProgress
        {
            add => OnProgressSubscribers.Add(value);
            remove => OnProgressSubscribers.Remove(value);
        }

        internal void RemoveSubscribers()
        {
            // Replaces the list instead of clearing it, so an Execute loop already running keeps
            // its old list.
            OnProgressSubscribers = new List<EventHandler<ProgressEventArgs>>();
        }

        internal void Execute(Uploader instance, ProgressEventArgs progressEvent)
        {
            if (progressEvent != null)
            {
                // Handlers run in subscription order with the Uploader as sender. The loop runs
                // over a copy, so a handler may add or remove handlers.
                foreach (var subscriber in OnProgressSubscribers.ToArray())
                {
                    subscriber?.Invoke(instance, progressEvent);
                }
            }
        }

        public bool IsBound { get; set; }
    }
}
