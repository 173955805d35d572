// Stand-in for OkHttp's call (Square.OkHttp3.ICall as OkHttpClient.NewCall makes it): sends the
// request with System.Net.Http; the request body's WriteTo writes into the request stream as it
// goes out. Failures surface as Java.IO.IOException, as in OkHttp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using StandIn;

namespace Square.OkHttp3
{
	sealed class RealCall : Java.Lang.Object, ICall
	{
		readonly OkHttpClient client;
		readonly Request request;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		bool executed;

		internal RealCall(OkHttpClient client, Request request)
		{
			this.client = client;
			this.request = request;
		}

		public bool IsCanceled => cancel.IsCancellationRequested;

		public void Cancel() => cancel.Cancel();

		public Response Execute()
		{
			lock (this)
			{
				if (executed)
					throw new Java.Lang.IllegalStateException("Already Executed");
				executed = true;
			}
			return Send();
		}

		/// <summary>
		/// Runs the call on a worker thread and tells the callback the outcome there.
		/// </summary>
		public void Enqueue(ICallback responseCallback)
		{
			lock (this)
			{
				if (executed)
					throw new Java.Lang.IllegalStateException("Already Executed");
				executed = true;
			}
			var task = Task.Run(() =>
			{
				Response response;
				try
				{
					response = Send();
				}
				catch (Java.IO.IOException e)
				{
					responseCallback.OnFailure(this, e);
					return;
				}
				responseCallback.OnResponse(this, response);
			});
			Device.Track(task);
		}

		Response Send()
		{
			using (var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Url))
			{
				if (request.Body != null)
					message.Content = new BodyContent(request.Body);
				foreach (var header in request.Headers)
				{
					// Content headers belong to the body; the body's own content type wins.
					if (header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
					{
						if (message.Content != null && !(header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && message.Content.Headers.ContentType != null))
							message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
					else
						message.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
				try
				{
					using (var answer = client.Http.Send(message, HttpCompletionOption.ResponseContentRead, cancel.Token))
					{
						var bytes = ReadAll(answer.Content);
						var charset = answer.Content.Headers.ContentType?.CharSet;
						Encoding encoding;
						try
						{
							encoding = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset.Trim('"'));
						}
						catch (ArgumentException)
						{
							encoding = Encoding.UTF8;
						}
						return new Response((int)answer.StatusCode, answer.ReasonPhrase ?? "", new ResponseBody(bytes, encoding));
					}
				}
				catch (Exception) when (cancel.IsCancellationRequested)
				{
					throw new Java.IO.IOException("Canceled");
				}
				catch (Exception e) when (e is HttpRequestException || e is IOException || e is OperationCanceledException)
				{
					throw new Java.IO.IOException(e.GetBaseException().Message);
				}
			}
		}

		static byte[] ReadAll(HttpContent content)
		{
			using (var stream = content.ReadAsStream())
			using (var copy = new MemoryStream())
			{
				stream.CopyTo(copy);
				return copy.ToArray();
			}
		}

		/// <summary>
		/// The request body as System.Net.Http content: its length and type, and WriteTo writing
		/// into the request stream through a buffered sink.
		/// </summary>
		sealed class BodyContent : HttpContent
		{
			readonly RequestBody body;
			readonly long length;

			internal BodyContent(RequestBody body)
			{
				this.body = body;
				length = body.ContentLength();
				var type = body.ContentType();
				if (type != null)
					Headers.ContentType = MediaTypeHeaderValue.Parse(type.ToString());
			}

			protected override void SerializeToStream(Stream stream, TransportContext context, CancellationToken cancellationToken)
			{
				var sink = new Square.OkIO.StreamSink(stream);
				body.WriteTo(sink);
				sink.Flush();
			}

			protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
			{
				SerializeToStream(stream, context, CancellationToken.None);
				return Task.CompletedTask;
			}

			protected override bool TryComputeLength(out long length)
			{
				length = this.length;
				return length >= 0;
			}
		}
	}
}
