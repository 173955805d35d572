// Stand-in for Android.Util.DisplayMetrics of Mono.Android: the screen's size and density (filled
// from StandIn.Device by Resources.DisplayMetrics and Display.GetMetrics).
namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		/// <summary>Pixels per dp.</summary>
		public float Density { get; set; }
		public int DensityDpi { get; set; }
		public float ScaledDensity { get; set; }
	}
}
