// Stand-in for Com.Mapbox.Mapboxsdk.Maps.UiSettings of the Mapbox Maps SDK: places the map view's
// ornaments (compass, logo, attribution) through their layout params and visibility. The compass
// shows only while the map is turned away from north.
using Android.Views;
using Android.Widget;

namespace Com.Mapbox.Mapboxsdk.Maps
{
	public sealed class UiSettings : global::Java.Lang.Object
	{
		readonly MapView mapView;
		bool attributionEnabled = true;

		internal UiSettings(MapView mapView)
		{
			this.mapView = mapView;
		}

		public int LogoGravity {
			get { return (int)Params(mapView.LogoOrnament).Gravity; }
			set {
				var layoutParams = Params(mapView.LogoOrnament);
				layoutParams.Gravity = (GravityFlags)value;
				mapView.LogoOrnament.LayoutParameters = layoutParams;
			}
		}

		public bool AttributionEnabled {
			get { return attributionEnabled; }
			set {
				attributionEnabled = value;
				mapView.AttributionOrnament.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		public void SetLogoMargins(int left, int top, int right, int bottom)
		{
			SetMargins(mapView.LogoOrnament, left, top, right, bottom);
		}

		public void SetCompassMargins(int left, int top, int right, int bottom)
		{
			SetMargins(mapView.CompassOrnament, left, top, right, bottom);
		}

		internal void OnBearingChanged(double bearing)
		{
			if (mapView.CompassOrnament != null)
				mapView.CompassOrnament.Visibility = bearing == 0 ? ViewStates.Invisible : ViewStates.Visible;
		}

		static FrameLayout.LayoutParams Params(View ornament) => (FrameLayout.LayoutParams)ornament.LayoutParameters;

		static void SetMargins(View ornament, int left, int top, int right, int bottom)
		{
			var layoutParams = Params(ornament);
			layoutParams.SetMargins(left, top, right, bottom);
			ornament.LayoutParameters = layoutParams;
		}
	}
}
