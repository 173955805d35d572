// Stand-in for Android.Gms.Common.Apis.Api (Google Play services): names an API that a
// GoogleApiClient connects to.
namespace Android.Gms.Common.Apis
{
	public class Api : Java.Lang.Object
	{
		internal Api(string name)
		{
			Name = name;
		}

		internal string Name { get; }

		public override string ToString() => Name;
	}
}
