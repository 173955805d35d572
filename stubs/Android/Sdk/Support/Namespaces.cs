// Stand-in for the namespaces Android.Support.Design.Widget and Android.Support.V4.Widget of the
// Android support libraries: the app imports them (MainActivity.cs) but uses no type from them,
// so an internal type here only makes each namespace exist.
namespace Android.Support.Design.Widget
{
	static class NamespaceMarker
	{
	}
}

namespace Android.Support.V4.Widget
{
	static class NamespaceMarker
	{
	}
}
