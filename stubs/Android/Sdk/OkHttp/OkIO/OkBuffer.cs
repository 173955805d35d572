// Stand-in for Square.OkIO.OkBuffer (Okio's Buffer): bytes waiting between a source and a sink.
using System;

namespace Square.OkIO
{
	public class OkBuffer : Java.Lang.Object
	{
		byte[] data = new byte[8192];
		int start;
		int end;

		/// <summary>
		/// Reads up to count bytes from the stream into the buffer; 0 at the end of the stream.
		/// </summary>
		internal int ReadFrom(System.IO.Stream stream, int count)
		{
			if (data.Length - end < count)
			{
				var grown = new byte[Math.Max(data.Length * 2, end - start + count)];
				Array.Copy(data, start, grown, 0, end - start);
				end -= start;
				start = 0;
				data = grown;
			}
			var read = stream.Read(data, end, count);
			end += read;
			return read;
		}

		/// <summary>
		/// Moves every byte of the buffer to the stream.
		/// </summary>
		internal void WriteAllTo(System.IO.Stream stream)
		{
			stream.Write(data, start, end - start);
			start = end = 0;
		}
	}
}
