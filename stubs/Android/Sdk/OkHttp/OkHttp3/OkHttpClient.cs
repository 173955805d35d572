// Stand-in for Square.OkHttp3.OkHttpClient (OkHttp): makes calls, handed on to System.Net.Http.
// Connections are opened through the client's Javax.Net.SocketFactory when one is set, so the
// sockets it makes (and their send buffer sizes) carry the request.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Square.OkHttp3
{
	public class OkHttpClient : Java.Lang.Object
	{
		// OkHttp's default connect timeout.
		static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

		internal readonly HttpClient Http;

		public OkHttpClient() : this(new Builder())
		{
		}

		OkHttpClient(Builder builder)
		{
			var handler = new SocketsHttpHandler
			{
				ConnectTimeout = ConnectTimeout,
				// The device's network has no proxy and no cookie jar; OkHttp unpacks gzip bodies.
				UseProxy = false,
				UseCookies = false,
				AutomaticDecompression = DecompressionMethods.GZip,
			};
			var socketFactory = builder.socketFactory;
			if (socketFactory != null)
				handler.ConnectCallback = (context, cancel) => Connect(socketFactory, context.DnsEndPoint, cancel);
			Http = new HttpClient(handler) { Timeout = Timeout.InfiniteTimeSpan };
		}

		static async ValueTask<System.IO.Stream> Connect(Javax.Net.SocketFactory factory, DnsEndPoint endPoint, CancellationToken cancel)
		{
			var socket = factory.CreateSocket().NetSocket;
			try
			{
				socket.NoDelay = true;
				using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancel))
				{
					timeout.CancelAfter(ConnectTimeout);
					await socket.ConnectAsync(endPoint, timeout.Token).ConfigureAwait(false);
				}
				return new NetworkStream(socket, ownsSocket: true);
			}
			catch
			{
				socket.Dispose();
				throw;
			}
		}

		public ICall NewCall(Request request)
		{
			return new RealCall(this, request);
		}

		public class Builder : Java.Lang.Object
		{
			internal Javax.Net.SocketFactory socketFactory;

			public Builder SocketFactory(Javax.Net.SocketFactory socketFactory)
			{
				this.socketFactory = socketFactory;
				return this;
			}

			public OkHttpClient Build()
			{
				return new OkHttpClient(this);
			}
		}
	}
}
