// Stand-in for Java.IO.File of Mono.Android: a path on the host's file system (the device's data folder).
using System;
using Android.Runtime;

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		readonly string path;

		public File(string pathname)
		{
			path = pathname ?? throw new ArgumentNullException(nameof(pathname));
		}

		public File(File parent, string child)
			: this(parent == null ? child : System.IO.Path.Combine(parent.Path, child))
		{
		}

		protected File(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Path => path;
		public string AbsolutePath => System.IO.Path.GetFullPath(path);

		bool Exists() => System.IO.File.Exists(path) || System.IO.Directory.Exists(path);

		/// <summary>Creates the file if it is not there; false if it already was.</summary>
		public bool CreateNewFile()
		{
			if (Exists())
				return false;
			try
			{
				using (new System.IO.FileStream(path, System.IO.FileMode.CreateNew)) { }
				return true;
			}
			catch (System.IO.DirectoryNotFoundException e)
			{
				throw new IOException(e.Message);
			}
			catch (UnauthorizedAccessException e)
			{
				throw new IOException(e.Message);
			}
		}

		public override string ToString() => path;
	}
}
