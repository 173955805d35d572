/*
 * Declares location authorisation states and a provider contract: callers read or request
 * authorisation, start and stop updates, then read the last timestamped fix and ask whether it is
 * outdated.
 */
namespace SyreTo.Location
{
    using System.Threading.Tasks;
    using WelbeBex.Xplat;

    public enum AuthorisationStatus
    {
        NotDetermined,
        Denied,
        WhenInUse,
        Always
    }

    public interface ILocationProvider
    {
        AuthorisationStatus AuthorisationStatus { get; }
        Task<AuthorisationStatus> RequestAuthorisationAsync();
        void StartReceivingLocationUpdates();
        void StopReceivingLocationUpdates();
        TimestampedGeoCoordinate LastKnownLocation { get; }
        bool IsLastKnownLocationOutdated();
    }
}
