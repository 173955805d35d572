// Stand-in for the namespace Com.Mapbox.Mapboxsdk.Location of the Mapbox Maps SDK: the app imports it
// (MapController.cs) and uses nothing from it, so it only has to exist. Keep public names out of it
// (the app uses LocationManager, LocationProvider and PermissionsManager of its own unqualified).
namespace Com.Mapbox.Mapboxsdk.Location
{
	static class NamespaceAnchor
	{
	}
}
