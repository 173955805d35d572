// Stand-in for Com.Mapbox.Mapboxsdk.Maps.MapboxMapOptions and IOnMapReadyCallback of the Mapbox Maps
// SDK: the options a map view is created with (its style URL is accepted; nothing draws a style),
// and the map-ready callback.
namespace Com.Mapbox.Mapboxsdk.Maps
{
	public class MapboxMapOptions : global::Java.Lang.Object
	{
		public MapboxMapOptions StyleUrl(string styleUrl)
		{
			return this;
		}
	}

	public interface IOnMapReadyCallback : global::Android.Runtime.IJavaObject
	{
		void OnMapReady(MapboxMap mapboxMap);
	}
}
