// Stand-in for Com.Mapbox.Mapboxsdk.Maps.Telemetry of the Mapbox Maps SDK: the end user's choice to
// take part in Mapbox's usage telemetry. It keeps the choice it is given and sends nothing.
namespace Com.Mapbox.Mapboxsdk.Maps
{
	public static class Telemetry
	{
		/// <summary>The user's last choice (true: take part), or null before the app has told it.</summary>
		public static bool? UserRequestState { get; private set; }

		public static void EnableOnUserRequest() => UserRequestState = true;

		public static void DisableOnUserRequest() => UserRequestState = false;
	}
}
