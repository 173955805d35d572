// Stand-in for Java.Net.Socket, InetAddress and SocketException of Mono.Android: a TCP socket of the
// host (System.Net.Sockets).
using System;
using System.Net;
using System.Net.Sockets;

namespace Java.Net
{
	public class Socket : Java.Lang.Object
	{
		readonly System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(SocketType.Stream, ProtocolType.Tcp);

		/// <summary>An unconnected socket.</summary>
		public Socket()
		{
		}

		public Socket(string host, int port)
		{
			// Unlike Java, which treats a null host as the loopback address and throws
			// UnknownHostException for a host it cannot resolve, this stub throws
			// ArgumentNullException for a null host and reports an unresolvable host as a
			// SocketException.
			Connect(() => socket.Connect(host, port));
		}

		public Socket(string host, int port, InetAddress localHost, int localPort)
		{
			Connect(() =>
			{
				socket.Bind(new IPEndPoint(localHost?.Address ?? IPAddress.IPv6Any, localPort));
				socket.Connect(host, port);
			});
		}

		public Socket(InetAddress host, int port)
		{
			Connect(() => socket.Connect(host.Address, port));
		}

		public Socket(InetAddress address, int port, InetAddress localAddr, int localPort)
		{
			Connect(() =>
			{
				socket.Bind(new IPEndPoint(localAddr?.Address ?? IPAddress.IPv6Any, localPort));
				socket.Connect(address.Address, port);
			});
		}

		void Connect(Action connect)
		{
			try
			{
				connect();
			}
			catch (System.Net.Sockets.SocketException e)
			{
				socket.Dispose();
				throw new SocketException(e.Message);
			}
		}

		/// <summary>The host socket (for an HTTP client that connects through a SocketFactory).</summary>
		internal System.Net.Sockets.Socket NetSocket => socket;

		/// <summary>SO_SNDBUF in bytes.</summary>
		public int SendBufferSize
		{
			get => socket.SendBufferSize;
			set
			{
				if (value <= 0)
					throw new Java.Lang.IllegalArgumentException("negative send size");
				socket.SendBufferSize = value;
			}
		}

		public void Close() => socket.Dispose();
	}

	public class InetAddress : Java.Lang.Object
	{
		internal InetAddress(IPAddress address)
		{
			Address = address;
		}

		internal IPAddress Address { get; }
	}

	public class SocketException : Java.IO.IOException
	{
		public SocketException(string message) : base(message)
		{
		}
	}
}
