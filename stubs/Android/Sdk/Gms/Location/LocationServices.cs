// Stand-in for Android.Gms.Location.LocationServices and IFusedLocationProviderApi (Google Play
// services): the fused provider passes the device's fixes (StandIn.Device.LocationChanged) to the
// listeners that asked for updates, on the main thread, while the app holds a location permission.
using System.Collections.Generic;
using Android.Gms.Common.Apis;
using StandIn;

namespace Android.Gms.Location
{
	public class LocationServices : Java.Lang.Object
	{
		static readonly Api api = new Api("LocationServices.API");
		static readonly FusedLocationProvider fused = new FusedLocationProvider();

		public static Api API => api;

		public static IFusedLocationProviderApi FusedLocationApi => fused;
	}

	public interface IFusedLocationProviderApi : Android.Runtime.IJavaObject
	{
		IPendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener);

		IPendingResult RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener);
	}

	sealed class FusedLocationProvider : Java.Lang.Object, IFusedLocationProviderApi
	{
		// Listener -> its request; a listener that asks again replaces its request.
		readonly Dictionary<ILocationListener, LocationRequest> requests = new Dictionary<ILocationListener, LocationRequest>(ReferenceEqualityComparer.Instance);
		// The app run the requests belong to: a new run (the device was reset) starts with none.
		Android.App.Application app;

		public IPendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
		{
			if (!client.IsConnected)
				throw new Java.Lang.IllegalStateException("GoogleApiClient is not connected yet.");
			// Listens from the first request; again after the device was reset, which drops its
			// listeners.
			Device.LocationChanged -= Deliver;
			Device.LocationChanged += Deliver;
			bool isNew;
			lock (requests)
			{
				ForgetOtherRuns();
				isNew = !requests.ContainsKey(listener);
				requests[listener] = request;
			}
			// A new listener soon hears where the device is, if it knows.
			var last = Device.LastLocation;
			if (isNew && last != null)
				Device.Post(() => DeliverTo(listener, last));
			return new CompletedPendingResult();
		}

		public IPendingResult RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener)
		{
			if (!client.IsConnected)
				throw new Java.Lang.IllegalStateException("GoogleApiClient is not connected yet.");
			lock (requests)
				requests.Remove(listener);
			return new CompletedPendingResult();
		}

		void Deliver(Android.Locations.Location location)
		{
			ILocationListener[] listeners;
			lock (requests)
			{
				ForgetOtherRuns();
				listeners = new List<ILocationListener>(requests.Keys).ToArray();
			}
			foreach (var listener in listeners)
				DeliverTo(listener, location);
		}

		void ForgetOtherRuns()
		{
			if (app != Device.Application)
			{
				requests.Clear();
				app = Device.Application;
			}
		}

		void DeliverTo(ILocationListener listener, Android.Locations.Location location)
		{
			if (!Device.IsMainThread)
			{
				Device.Post(() => DeliverTo(listener, location));
				return;
			}
			lock (requests)
			{
				// Removed (perhaps by an earlier listener of this fix) since the fix came in.
				if (!requests.ContainsKey(listener))
					return;
			}
			if (!Device.IsGranted(Android.Manifest.Permission.AccessFineLocation) && !Device.IsGranted(Android.Manifest.Permission.AccessCoarseLocation))
				return;
			listener.OnLocationChanged(location);
		}
	}
}
