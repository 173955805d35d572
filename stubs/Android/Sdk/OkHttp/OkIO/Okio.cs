// Stand-in for Square.OkIO: Okio's ISource/ISink/IBufferedSink and the Okio factory (named OkIO
// in the binding), over System.IO streams.
using System;
using Android.Runtime;

namespace Square.OkIO
{
	public interface ISource : IJavaObject
	{
		/// <summary>
		/// Moves at least 1 and up to byteCount bytes into the buffer; -1 when the source is done.
		/// </summary>
		long Read(OkBuffer sink, long byteCount);

		void Close();
	}

	public interface ISink : IJavaObject
	{
		/// <summary>
		/// Sends every buffered byte on to where the sink writes.
		/// </summary>
		void Flush();
	}

	public interface IBufferedSink : ISink
	{
		OkBuffer Buffer { get; }
	}

	public static class OkIO
	{
		public static ISource Source(System.IO.Stream @in)
		{
			if (@in == null)
				throw new Java.Lang.IllegalArgumentException("in == null");
			return new StreamSource(@in);
		}

		sealed class StreamSource : Java.Lang.Object, ISource
		{
			// Okio reads a stream at most one segment at a time.
			const int SegmentSize = 8192;

			readonly System.IO.Stream stream;

			internal StreamSource(System.IO.Stream stream)
			{
				this.stream = stream;
			}

			public long Read(OkBuffer sink, long byteCount)
			{
				if (byteCount < 0)
					throw new Java.Lang.IllegalArgumentException("byteCount < 0: " + byteCount);
				if (byteCount == 0)
					return 0;
				var read = sink.ReadFrom(stream, (int)Math.Min(byteCount, SegmentSize));
				return read == 0 ? -1 : read;
			}

			public void Close() => stream.Dispose();
		}
	}

	/// <summary>
	/// A buffered sink over a stream (Okio's RealBufferedSink): bytes put in Buffer reach the
	/// stream on Flush.
	/// </summary>
	sealed class StreamSink : Java.Lang.Object, IBufferedSink
	{
		readonly System.IO.Stream stream;
		readonly OkBuffer buffer = new OkBuffer();

		internal StreamSink(System.IO.Stream stream)
		{
			this.stream = stream;
		}

		public OkBuffer Buffer => buffer;

		public void Flush()
		{
			buffer.WriteAllTo(stream);
			stream.Flush();
		}
	}
}
