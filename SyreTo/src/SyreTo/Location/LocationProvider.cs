/*
 * Android location source built on Google Play services' fused location API, implementing
 * ILocationProvider for LocationManager. The constructor seeds a last-known fix from saved
 * Settings coordinates, and it connects the API client only if fine-location permission is already
 * granted. RequestAuthorisationAsync connects the client once permission is given. A connection
 * leads to OnConnected, which calls StartReceivingLocationUpdates to register this object as the
 * listener. Each OnLocationChanged then replaces the stored fix and writes it back to Settings.
 * Permission status is read against App.CurrentActivity, so an activity must be current before
 * these members are used.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Gms.Common.Apis;
using Android.Gms.Location;

using Java.Lang;

namespace SyreTo.Location
{
	public class LocationProvider : global::Java.Lang.Object, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, global::Android.Gms.Location.ILocationListener, ILocationProvider
	{
		/// <summary>
		/// Age in minutes beyond which IsLastKnownLocationOutdated reports the fix as stale.
		/// </summary>
		public static readonly int OutdatedTimeLimit = 2; // minutes


		private GoogleApiClient googleAPIClient;
		private LocationRequest locationRequest;
		private global::Android.Locations.Location lastKnown;

		/// <summary>
		/// Instance flag so LocationUpdatesStarted fires only for this provider's first fix,
		/// although the event itself is static.
		/// </summary>
		private bool locationUpdatesStartedInvoked;
		public static event EventHandler LocationUpdatesStarted;

		public LocationProvider()
		{
			googleAPIClient = new GoogleApiClient.Builder(Application.Context, this, this)
				.AddApi(LocationServices.API)
				.Build();

			// Set up the Fused Location Provider for receiving updates
			locationRequest = new LocationRequest();
			// Intervals are in milliseconds: ask for a fix every second and accept none faster.
			locationRequest.SetInterval(1000);
			locationRequest.SetFastestInterval(1000);
			locationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);

			// Both coordinates at zero are taken to mean there is no saved location.
			if (Settings.UserLatitude != 0 || Settings.UserLongitude != 0)
			{
				// We can use the last good known location, if we have it.
				lastKnown = new global::Android.Locations.Location("gps");
				lastKnown.Latitude = Settings.UserLatitude;
				lastKnown.Longitude = Settings.UserLongitude;

				// Backdates the seeded fix by 86,400,000 ms, one day, so
				// IsLastKnownLocationOutdated treats it as stale until a real update arrives.
				lastKnown.Time = global::Java.Lang.JavaSystem.CurrentTimeMillis() - (60L * 60L * 24L * 1000L);
			}

			var startNow = this.AuthorisationStatus != AuthorisationStatus.Denied && this.AuthorisationStatus != AuthorisationStatus.NotDetermined;
			if (startNow)
			{
				Log.Info("We have authorisation for location services.");
				googleAPIClient.Connect();
			}
		}

		public AuthorisationStatus AuthorisationStatus => PermissionsManager.Instance.GetStatus(App.CurrentActivity, Android.Manifest.Permission.AccessFineLocation);

		public async Task<AuthorisationStatus> RequestAuthorisationAsync()
		{
			// Only an undetermined permission triggers a prompt; a granted or denied status is
			// returned at once.
			if (this.AuthorisationStatus != AuthorisationStatus.NotDetermined)
				return this.AuthorisationStatus;

			var completionSource = new TaskCompletionSource<AuthorisationStatus>();

			try
			{
				// The cast requires App.CurrentActivity to be an AppCompatActivity. The callback
				// completes the task with whatever status the user chose, connecting the client
				// first if access was granted. A throw from the request itself faults the task
				// instead.
				PermissionsManager.Instance.RequestPermission((global::Android.Support.V7.App.AppCompatActivity)App.CurrentActivity, Android.Manifest.Permission.AccessFineLocation, (status) =>
						{
							if (status == AuthorisationStatus.Always || status == AuthorisationStatus.WhenInUse)
							{
								googleAPIClient?.Connect();
							}

							completionSource.SetResult(status);
						});
			}
			catch (System.Exception e)
			{
				completionSource.SetException(e);
			}

			return await completionSource.Task;
		}

		public void StartReceivingLocationUpdates()
		{
			// When the client is not yet connected, this only starts the connection and returns.
			// OnConnected calls back into this method once connected, and that call registers for
			// updates.
			if (!googleAPIClient.IsConnected)
			{
				var startNow = this.AuthorisationStatus != AuthorisationStatus.Denied && this.AuthorisationStatus != AuthorisationStatus.NotDetermined;
				if (startNow)
				{
					googleAPIClient?.Connect(); // it will connect when ready
				}

				return;
			}

			Log.Info("Starting location updates...");
			LocationServices.FusedLocationApi.RequestLocationUpdates(googleAPIClient, locationRequest, this);
			Log.Info("Location updates started.");
		}

		public void StopReceivingLocationUpdates()
		{
			if (!googleAPIClient.IsConnected)
			{
				Log.Error("The Google API Client is not connected, so we cannot call RemoveLocationUpdated() to stop receiving location updates.");
				return;
			}

			Log.Info("Stopping location updates...");
			LocationServices.FusedLocationApi.RemoveLocationUpdates(googleAPIClient, this);
			Log.Info("Location updates stopped.");
		}

		public TimestampedGeoCoordinate LastKnownLocation
		{
			get
			{
				if (this.AuthorisationStatus == AuthorisationStatus.Denied ||
					this.AuthorisationStatus == AuthorisationStatus.NotDetermined)
					return null;

				if (lastKnown == null)
					return null;

				// Location.Time is in Unix milliseconds; it is converted to UTC and formatted with
				// the invariant "s" pattern, yyyy-MM-ddTHH:mm:ss.
				var timestamp = DateTimeOffset.FromUnixTimeMilliseconds(lastKnown.Time).UtcDateTime;
				var timestampString = timestamp.ToString("s", System.Globalization.CultureInfo.InvariantCulture);

				return new TimestampedGeoCoordinate(lastKnown.Latitude, lastKnown.Longitude, timestampString);
			}
		}

		public bool IsLastKnownLocationOutdated()
		{
			if (this.AuthorisationStatus == AuthorisationStatus.Denied ||
				this.AuthorisationStatus == AuthorisationStatus.NotDetermined)
				return true;

			if (LastKnownLocation == null)
				return true;

			var timespan = DateTime.Now.Subtract(this.LastKnownLocation.Timestamp);
			return timespan.TotalMinutes > OutdatedTimeLimit;
		}

		void global::Android.Gms.Location.ILocationListener.OnLocationChanged(global::Android.Locations.Location location)
		{
			Log.Info("Device location updated: " + location);

			var timestamp = DateTimeOffset.FromUnixTimeMilliseconds(location.Time).UtcDateTime;
			var timestampString = timestamp.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			Log.Info(string.Format("Timestamp in milliseconds: {0}", location.Time));
			Log.Info("Timestamp in string: " + timestampString);

			// Each update replaces the fix and persists its coordinates, so the next constructor
			// can seed from them.
			lastKnown = location;

			Settings.UserLatitude = lastKnown.Latitude;
			Settings.UserLongitude = lastKnown.Longitude;

			if (!locationUpdatesStartedInvoked)
			{
				// Raised with a null sender and null arguments.
				LocationUpdatesStarted?.Invoke(null, null);
				locationUpdatesStartedInvoked = true;
			}
		}

		public void OnConnected(global::Android.OS.Bundle connectionHint)
		{
			Log.Info("Connected to GoogleApiClient");
			StartReceivingLocationUpdates();
		}

		public void OnConnectionSuspended(int cause)
		{
			Log.Warning("Connection to GoogleApiClient suspended");
		}

		public void OnConnectionFailed(global::Android.Gms.Common.ConnectionResult result)
		{
			Log.Warning("Connection to GoogleApiClient failed");
		}
	}
}
