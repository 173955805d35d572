/*
 * Receives the Mapbox snapshot bitmap and passes it on to MapController.OnSnapshotReady. Because
 * the controller is held only through a weak reference, a pending snapshot does not keep it alive,
 * and if the controller has already been collected the bitmap is dropped.
 */
using Android.Graphics;
using Com.Mapbox.Mapboxsdk.Maps;
using Java.Lang;

namespace SyreTo.Controllers
{
    public partial class MapController
    {
        public class SnapshotCallback : Object, MapboxMap.ISnapshotReadyCallback
        {
            private readonly System.WeakReference<MapController> mapController;

            public SnapshotCallback(MapController mapController)
            {
                this.mapController = new System.WeakReference<MapController>(mapController);
            }

            public void OnSnapshotReady(Bitmap snapshot)
            {
                if (mapController.TryGetTarget(out MapController target))
                {
                    target.OnSnapshotReady(snapshot);
                }
            }
        }
    }
}
