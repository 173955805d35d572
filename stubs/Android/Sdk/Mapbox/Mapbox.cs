// Stand-in for Com.Mapbox.Mapboxsdk.Mapbox of the Mapbox Maps SDK: the SDK's entry point. Nothing
// here reads the application context or the access token, so neither is kept.
namespace Com.Mapbox.Mapboxsdk
{
	public sealed class Mapbox : global::Java.Lang.Object
	{
		static Mapbox instance;

		Mapbox()
		{
		}

		public static Mapbox GetInstance(global::Android.Content.Context context, string accessToken)
		{
			if (instance == null)
				instance = new Mapbox();
			return instance;
		}
	}
}
