// Stand-in for Android.Net.ConnectivityManager and NetworkInfo of Mono.Android: the device is
// connected (Wi-Fi) unless StandIn.Device.Connected says otherwise.
using System;
using Android.OS;
using Android.Runtime;
using StandIn;

namespace Android.Net
{
	public class ConnectivityManager : Java.Lang.Object
	{
		internal ConnectivityManager()
		{
		}

		/// <summary>The active network, or null when the device is offline.</summary>
		public NetworkInfo ActiveNetworkInfo => Device.Connected ? new NetworkInfo(NetworkInfo.State.Connected, ConnectivityType.Wifi) : null;
	}

	public class NetworkInfo : Java.Lang.Object, IParcelable
	{
		readonly State state;

		internal NetworkInfo(State state, ConnectivityType type)
		{
			this.state = state;
			Type = type;
		}

		public ConnectivityType Type { get; }

		public bool IsConnected => state == State.Connected;

		public State GetState() => state;

		/// <summary>Java enum NetworkInfo.State: one instance per value, compared by reference.</summary>
		public sealed class State : Java.Lang.Object
		{
			readonly string name;

			State(string name)
			{
				this.name = name;
			}

			public static readonly State Connecting = new State("CONNECTING");
			public static readonly State Connected = new State("CONNECTED");
			public static readonly State Suspended = new State("SUSPENDED");
			public static readonly State Disconnecting = new State("DISCONNECTING");
			public static readonly State Disconnected = new State("DISCONNECTED");
			public static readonly State Unknown = new State("UNKNOWN");

			public override string ToString() => name;
		}
	}

	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
	}
}
