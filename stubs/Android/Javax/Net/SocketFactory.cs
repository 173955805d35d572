// Stand-in for Javax.Net.SocketFactory of Mono.Android: makes sockets (an HTTP client may be given one).
using System;
using Android.Runtime;
using Java.Net;

namespace Javax.Net
{
	public abstract class SocketFactory : Java.Lang.Object
	{
		protected SocketFactory()
		{
		}

		protected SocketFactory(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>An unconnected socket; factories that cannot make one throw, as in Java.</summary>
		public virtual Socket CreateSocket() => throw new SocketException("Unconnected sockets not implemented");

		public abstract Socket CreateSocket(string host, int port);

		public abstract Socket CreateSocket(string host, int port, InetAddress localHost, int localPort);

		public abstract Socket CreateSocket(InetAddress host, int port);

		public abstract Socket CreateSocket(InetAddress address, int port, InetAddress localAddress, int localPort);
	}
}
