/*
 * Map view contract: centre and zoom are set directly or through methods with optional animation,
 * and events report readiness and movement.
 */
namespace SyreTo.Views
{
    using WelbeBex.Xplat;
    using WelbeBex.Xplat.UI;
    using System;

    public interface IMapView : IView
    {
        GeoCoordinate CenterCoordinate { get; set; }

        double ZoomLevel { get; set; }

        void SetCenterCoordinate(GeoCoordinate coordinate, bool animated);

        void SetZoomLevel(double zoomLevel, bool animated);

        event EventHandler Ready;

        event EventHandler Moved;
    }
}
