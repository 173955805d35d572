// Stand-in for Com.Mapbox.Mapboxsdk.Annotations.Icon and IconFactory of the Mapbox Maps SDK: a
// marker image (a bitmap under an id), made from bitmaps by the factory.
using System.Threading;
using Android.Graphics;

namespace Com.Mapbox.Mapboxsdk.Annotations
{
	public class Icon : global::Java.Lang.Object
	{
		internal Icon(string id, Bitmap bitmap)
		{
			Id = id;
			Bitmap = bitmap;
		}

		public string Id { get; }

		public Bitmap Bitmap { get; }
	}

	public sealed class IconFactory : global::Java.Lang.Object
	{
		const string IconIdPrefix = "com.mapbox.icons.icon_";
		static IconFactory instance;
		static int nextId;

		IconFactory()
		{
		}

		public static IconFactory GetInstance(global::Android.Content.Context context)
		{
			return instance ??= new IconFactory();
		}

		public Icon FromBitmap(Bitmap bitmap)
		{
			return new Icon(IconIdPrefix + Interlocked.Increment(ref nextId), bitmap);
		}
	}
}
