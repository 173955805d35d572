// Stand-in for Square.OkHttp3.RequestBody (OkHttp): the body of a request, written to the
// connection while the request is sent.
using Square.OkIO;

namespace Square.OkHttp3
{
	public abstract class RequestBody : Java.Lang.Object
	{
		public abstract MediaType ContentType();

		/// <summary>
		/// The number of bytes WriteTo writes, or -1 if unknown (the body is then sent chunked).
		/// </summary>
		public virtual long ContentLength()
		{
			return -1;
		}

		public abstract void WriteTo(IBufferedSink sink);
	}
}
