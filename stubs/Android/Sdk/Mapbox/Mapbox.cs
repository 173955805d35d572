// Stand-in for Com.Mapbox.Mapboxsdk.Mapbox of the Mapbox Maps SDK: the SDK's entry point, which keeps
// the application context and the access token the maps load with.
namespace Com.Mapbox.Mapboxsdk
{
	public sealed class Mapbox : global::Java.Lang.Object
	{
		static Mapbox instance;

		readonly global::Android.Content.Context context;
		string accessToken;

		Mapbox(global::Android.Content.Context context, string accessToken)
		{
			this.context = context;
			this.accessToken = accessToken;
		}

		public static Mapbox GetInstance(global::Android.Content.Context context, string accessToken)
		{
			if (instance == null)
				instance = new Mapbox(context, accessToken);
			else
				instance.accessToken = accessToken;
			return instance;
		}

		public static string AccessToken => instance?.accessToken;
	}
}
