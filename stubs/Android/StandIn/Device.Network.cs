// Stand-in for the device's network state (ConnectivityManager reads it).
namespace StandIn
{
	public static partial class Device
	{
		/// <summary>Whether the device has a network (Wi-Fi); true unless a test turns it off.</summary>
		public static bool Connected { get; set; } = true;
	}
}

namespace StandIn
{
	public static partial class Device
	{
		/// <summary>The clipboard's text.</summary>
		public static string Clipboard { get; set; }
	}
}
