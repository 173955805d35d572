using System;
using System.IO;
using System.Threading;
using Square.OkHttp3;
using WelbeBex.Uploader.Models;

namespace WelbeBex.Uploader
{
	public partial class Uploader
	{
		/// <summary>
		/// The chunk size of the request body and the send buffer of the upload's sockets, so
		/// progress follows what has really gone out.
		/// </summary>
		const int UploadBufferSize = 64 * 1024;

		/// <summary>
		/// The client every upload goes through, made on first use: its sockets have the
		/// UploadBufferSize send buffer, and it holds nothing of any one upload.
		/// </summary>
		static readonly Lazy<OkHttpClient> UploadClient = new Lazy<OkHttpClient>(() => new OkHttpClient.Builder()
			.SocketFactory(new RestrictedSocketFactory(UploadBufferSize))
			.Build());

		/// <summary>
		/// Starts sending the task's cached file to its URL (its HTTP method and content type)
		/// and returns the operation that reports on it: InProgress as the bytes go out, then
		/// Complete with the status code and response text on a 2xx answer, Failed on any other
		/// answer or error, or Cancelled. The operation is in PendingOperations until it ends.
		/// Returns null when the cached file is missing.
		/// </summary>
		Operation Upload(InternalUploadTaskWrapper task)
		{
			var stream = RetrieveFileStreamForTask(task);
			if (stream == null)
			{
				Logger.Debug($"Upload: no cached file for {task.Identifier} at {task.FilePath}");
				return null;
			}

			long totalBytes = stream.Length;
			var operation = new Operation(SynchronizationContext.Current, totalBytes)
			{
				Identifier = task.Identifier,
				FileLocation = task.FilePath,
			};

			Exception writeError = null;
			var body = new ProgressUploadBody(stream, task.ContentType, UploadBufferSize, (bytesSent, error) =>
			{
				if (error != null)
				{
					writeError = error;
					return;
				}
				operation.PostProgress(UploadStatus.InProgress, bytesSent, totalBytes, task.Identifier);
			});

			var builder = new Request.Builder().Url(task.URL.ToString());
			builder = task.HTTPMethod == HTTPUploadMethod.POST ? builder.Post(body) : builder.Put(body);
			var request = builder.Build();

			var call = UploadClient.Value.NewCall(request);
			operation.NativeTask = call;

			lock (uploadPadlock)
			{
				PendingOperations.Add(operation);
			}

			Logger.Debug($"Upload: {request} ({totalBytes} bytes of {task.ContentType}) for {task.Identifier}");
			call.Enqueue(new UploadCallback(this, operation, stream, totalBytes, () => writeError));
			return operation;
		}

		void UploadEnded(Operation operation, Stream stream, UploadStatus status, long bytesSent, long totalBytes, int statusCode, string responseText, Exception error)
		{
			stream.Dispose();
			lock (uploadPadlock)
			{
				PendingOperations.Remove(operation);
			}
			Logger.Debug($"Upload: {operation.Identifier} ended {status} {statusCode} {responseText}");
			operation.PostProgress(status, bytesSent, totalBytes, operation.Identifier, statusCode, responseText, error);
		}

		/// <summary>
		/// Receives the answer to an upload on OkHttp's worker thread.
		/// </summary>
		sealed class UploadCallback : Java.Lang.Object, ICallback
		{
			readonly Uploader uploader;
			readonly Operation operation;
			readonly Stream stream;
			readonly long totalBytes;
			readonly Func<Exception> writeError;

			public UploadCallback(Uploader uploader, Operation operation, Stream stream, long totalBytes, Func<Exception> writeError)
			{
				this.uploader = uploader;
				this.operation = operation;
				this.stream = stream;
				this.totalBytes = totalBytes;
				this.writeError = writeError;
			}

			public void OnFailure(ICall call, Java.IO.IOException e)
			{
				var status = call.IsCanceled ? UploadStatus.Cancelled : UploadStatus.Failed;
				uploader.UploadEnded(operation, stream, status, operation.BytesSent, totalBytes, -1, e?.Message, writeError() ?? e);
			}

			public void OnResponse(ICall call, Response response)
			{
				var code = response.Code();
				string text;
				try
				{
					text = response.Body()?.String();
				}
				finally
				{
					response.Close();
				}
				if (string.IsNullOrEmpty(text))
				{
					text = response.Message();
				}
				if (code >= 200 && code < 300 && writeError() == null)
				{
					uploader.UploadEnded(operation, stream, UploadStatus.Complete, totalBytes, totalBytes, code, text, null);
				}
				else
				{
					uploader.UploadEnded(operation, stream, UploadStatus.Failed, operation.BytesSent, totalBytes, code, text, writeError());
				}
			}
		}
	}
}
