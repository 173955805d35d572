// Stand-in for Com.Mapbox.Mapboxsdk.Annotations.Marker and MarkerOptions of the Mapbox Maps SDK: a
// point annotation (position, title, icon) that the map keeps and lists; nothing is drawn.
using Com.Mapbox.Mapboxsdk.Geometry;

namespace Com.Mapbox.Mapboxsdk.Annotations
{
	public class Marker : global::Java.Lang.Object
	{
		internal Marker(MarkerOptions options)
		{
			Position = options.position;
			Title = options.title;
			Icon = options.icon;
		}

		public LatLng Position { get; }

		public string Title { get; }

		public Icon Icon { get; }
	}

	public class MarkerOptions : global::Java.Lang.Object
	{
		internal LatLng position;
		internal string title;
		internal Icon icon;

		public MarkerOptions Position(LatLng position)
		{
			this.position = position;
			return this;
		}

		public void SetTitle(string title)
		{
			this.title = title;
		}

		public void SetIcon(Icon icon)
		{
			this.icon = icon;
		}
	}
}
