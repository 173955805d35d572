// Stand-in for Android.OS.FileObserver of Mono.Android: watches a folder of the host's file system
// (FileSystemWatcher) between StartWatching and StopWatching, and reports events off the main thread.
using System;
using System.IO;
using Android.Runtime;

namespace Android.OS
{
	public abstract class FileObserver : Java.Lang.Object
	{
		readonly string path;
		readonly FileObserverEvents mask;
		FileSystemWatcher watcher;

		protected FileObserver(string path, [GeneratedEnum] FileObserverEvents mask)
		{
			this.path = path;
			this.mask = mask;
		}

		protected FileObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void OnEvent([GeneratedEnum] FileObserverEvents e, string path);

		/// <summary>Starts watching (a missing folder is not watched, as on Android).</summary>
		public virtual void StartWatching()
		{
			lock (this)
			{
				if (watcher != null || !Directory.Exists(path))
					return;
				watcher = new FileSystemWatcher(path) { IncludeSubdirectories = false };
				// Android reports the close of a written file; here the end of a write is its last
				// change, so CloseWrite is raised on each change of a file's content.
				if (mask.HasFlag(FileObserverEvents.CloseWrite) || mask.HasFlag(FileObserverEvents.Modify))
					watcher.Changed += (s, e) => Raise(mask.HasFlag(FileObserverEvents.CloseWrite) ? FileObserverEvents.CloseWrite : FileObserverEvents.Modify, e.Name);
				if (mask.HasFlag(FileObserverEvents.Create))
					watcher.Created += (s, e) => Raise(FileObserverEvents.Create, e.Name);
				if (mask.HasFlag(FileObserverEvents.Delete))
					watcher.Deleted += (s, e) => Raise(FileObserverEvents.Delete, e.Name);
				watcher.EnableRaisingEvents = true;
			}
		}

		void Raise(FileObserverEvents e, string name)
		{
			try
			{
				OnEvent(e, name);
			}
			catch (Exception ex)
			{
				StandIn.Device.ReportCrash(ex);
			}
		}

		public virtual void StopWatching()
		{
			lock (this)
			{
				watcher?.Dispose();
				watcher = null;
			}
		}
	}

	[Flags]
	public enum FileObserverEvents
	{
		Modify = 2,
		CloseWrite = 8,
		Create = 256,
		Delete = 512,
	}
}
