// Stand-in for Com.Mapbox.Mapboxsdk.Maps.MapboxMapOptions and IOnMapReadyCallback of the Mapbox Maps
// SDK: the options a map view is created with (its style), and the map-ready callback.
namespace Com.Mapbox.Mapboxsdk.Maps
{
	public class MapboxMapOptions : global::Java.Lang.Object
	{
		public MapboxMapOptions StyleUrl(string styleUrl)
		{
			Style = styleUrl;
			return this;
		}

		internal string Style { get; private set; }
	}

	public interface IOnMapReadyCallback : global::Android.Runtime.IJavaObject
	{
		void OnMapReady(MapboxMap mapboxMap);
	}
}
