// Stand-in for Android.Util.DisplayMetrics of Mono.Android: the screen's size and density (filled
// from StandIn.Device by Resources.DisplayMetrics and Display.GetMetrics, through SetToDevice).
namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		/// <summary>Sets all the fields to the device's screen.</summary>
		internal void SetToDevice()
		{
			WidthPixels = StandIn.Device.ScreenWidth;
			HeightPixels = StandIn.Device.ScreenHeight;
			Density = StandIn.Device.Density;
			ScaledDensity = StandIn.Device.Density;
			DensityDpi = (int)(StandIn.Device.Density * 160);
		}

		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		/// <summary>Pixels per dp.</summary>
		public float Density { get; set; }
		public int DensityDpi { get; set; }
		public float ScaledDensity { get; set; }
	}
}
