// Stand-in for the namespace Android.Gms.Tasks of Google Play services: the app's messaging service
// imports it but uses no type from it, so an internal type here only makes the namespace exist.
namespace Android.Gms.Tasks
{
	static class NamespaceMarker
	{
	}
}
