// Stand-in for Java.IO.OutputStream and FileOutputStream of Mono.Android: writes to a host file.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Java.IO
{
	public abstract class OutputStream : Java.Lang.Object
	{
		public abstract void Write(int oneByte);

		public virtual void Write(byte[] buffer) => Write(buffer, 0, buffer.Length);

		public virtual void Write(byte[] buffer, int offset, int count)
		{
			// Unlike Java's OutputStream, which checks offset and count and throws
			// IndexOutOfBoundsException before writing anything, this loop has no check and may
			// write some bytes before an IndexOutOfRangeException.
			for (int i = 0; i < count; i++)
				Write(buffer[offset + i]);
		}

		/// <summary>The binding's async form of write(byte[]): runs the write off the calling thread.</summary>
		public Task WriteAsync(byte[] buffer) => Task.Run(() => Write(buffer));

		public virtual void Flush()
		{
		}

		public virtual void Close()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}

	public class FileOutputStream : OutputStream
	{
		FileStream stream;

		public FileOutputStream(File file) : this(file, false)
		{
		}

		public FileOutputStream(File file, bool append)
		{
			try
			{
				stream = new FileStream(file.Path, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
			}
			catch (Exception e) when (e is DirectoryNotFoundException || e is UnauthorizedAccessException || e is System.IO.IOException)
			{
				throw new FileNotFoundException(file.Path + ": " + e.Message);
			}
		}

		FileStream Stream => stream ?? throw new IOException("Stream Closed");

		public override void Write(int oneByte) => Stream.WriteByte((byte)oneByte);

		public override void Write(byte[] buffer, int offset, int count) => Stream.Write(buffer, offset, count);

		public override void Flush() => Stream.Flush();

		public override void Close()
		{
			stream?.Dispose();
			stream = null;
		}
	}
}
