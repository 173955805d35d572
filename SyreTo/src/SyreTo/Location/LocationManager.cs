/*
 * Static facade that forwards location calls to one ILocationProvider chosen at launch. Initialise
 * must run once before use. AuthorisationStatus and RequestAuthorisationAsync go through
 * checkInitialised, which throws InvalidOperationException while no provider is set. A second
 * Initialise throws LocationManagerAlreadyInitialisedException.
 */
using System;
using System.Threading.Tasks;

namespace SyreTo.Location
{
	public static class LocationManager
	{
		private static ILocationProvider provider;

		public static AuthorisationStatus AuthorisationStatus => checkInitialised().AuthorisationStatus;

		private static ILocationProvider checkInitialised()
		{
			if (provider == null)
				throw new InvalidOperationException("Please call LocationManager.Initialise(ILocationProvider provider) at app launch.");

			return provider;
		}

		public static void Initialise(ILocationProvider provider)
		{
			if (LocationManager.provider != null)
				throw new LocationManagerAlreadyInitialisedException("LocationManager has already been initialised.");

			// A null argument throws ArgumentNullException and leaves the manager uninitialised,
			// so Initialise can still be called again with a real provider.
			LocationManager.provider = provider ?? throw new ArgumentNullException("provider", "provider can not be null.");
		}

		public static async Task<AuthorisationStatus> RequestAuthorisationAsync()
		{
			var locationProvider = checkInitialised();

			return await locationProvider.RequestAuthorisationAsync();
		}

		/// <summary>
		/// These members use the provider field directly rather than through checkInitialised, so
		/// Initialise must already have run.
		/// </summary>
		public static TimestampedGeoCoordinate LastKnownLocation => provider.LastKnownLocation;

		public static bool IsLastKnownLocationOutdated() => provider.IsLastKnownLocationOutdated();

		public static void StartReceivingLocationUpdates()
		{
			Log.Info("StartReceivingLocationUpdates()");
			provider.StartReceivingLocationUpdates();
		}

		public static void StopReceivingLocationUpdates()
		{
			Log.Info("StopReceivingLocationUpdates()");
			provider.StopReceivingLocationUpdates();
		}

		public class LocationManagerAlreadyInitialisedException : Exception
		{
			public LocationManagerAlreadyInitialisedException(string message) : base(message)
			{
			}
		}
	}

	/// <summary>
	/// Carries an authorisation status to event handlers; the private setter fixes the value at
	/// construction.
	/// </summary>
	public class AuthorisationStatusEventArgs : EventArgs
	{
		public AuthorisationStatusEventArgs(AuthorisationStatus authorisationStatus)
		{
			AuthorisationStatus = authorisationStatus;
		}

		public AuthorisationStatus AuthorisationStatus { get; private set; }
	}
}
