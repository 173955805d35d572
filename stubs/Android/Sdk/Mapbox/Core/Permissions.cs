// Stand-in for the namespace Com.Mapbox.Android.Core.Permissions of mapbox-android-core: 004's
// plugin imports it and uses nothing from it, so it only has to exist.
namespace Com.Mapbox.Android.Core.Permissions
{
	static class NamespaceAnchor
	{
	}
}
