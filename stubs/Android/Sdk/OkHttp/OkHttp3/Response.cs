// Stand-in for Square.OkHttp3.Response and ResponseBody (OkHttp): the status and body of an
// answered request, read in full.
using System.Text;

namespace Square.OkHttp3
{
	public sealed class Response : Java.Lang.Object
	{
		readonly int code;
		readonly string message;
		readonly ResponseBody body;

		internal Response(int code, string message, ResponseBody body)
		{
			this.code = code;
			this.message = message;
			this.body = body;
		}

		public int Code() => code;

		public string Message() => message;

		public bool IsSuccessful => code >= 200 && code < 300;

		public ResponseBody Body() => body;

		public void Close()
		{
		}

		public override string ToString() => $"Response{{code={code}, message={message}}}";
	}

	public sealed class ResponseBody : Java.Lang.Object
	{
		readonly byte[] bytes;
		readonly Encoding encoding;

		internal ResponseBody(byte[] bytes, Encoding encoding)
		{
			this.bytes = bytes;
			this.encoding = encoding;
		}

		/// <summary>
		/// The body as text, in the charset its content type names (UTF-8 if none).
		/// </summary>
		public string String() => encoding.GetString(bytes);
	}
}
