using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using WelbeBex.Xplat;

namespace SyreTo.Location
{
    /// <summary>
    /// Responsible for managing app-specific permissions - eg, requesting permissions
    /// </summary>
    public class PermissionsManager
    {
        #region Permissions Delegate

        /// <summary>
        /// Delegate for monitoring app-specific permissions are changed
        /// </summary>
        public interface Delegate
        {
            /// <summary>
            /// Called when a notable app-specific permission has been changed
            /// </summary>
            void LocationPermissionChanged();
        }

        #endregion

        #region Singleton management

        /// <summary>
        /// Created once by the static constructor, so every caller shares one observer list and one
        /// set of requested-permission flags.
        /// </summary>
        static readonly PermissionsManager instance;

        static PermissionsManager()
        {
            instance = new PermissionsManager();
        }

        /// <summary>
        /// Observers are held weakly so that registering here never keeps an activity or view
        /// alive; a collected observer is skipped when notifying, but its empty entry stays in the
        /// list.
        /// </summary>
        private List<WeakReference<Delegate>> authorizationDelegates = new List<WeakReference<Delegate>>();

        PermissionsManager()
        {
        }

        public static PermissionsManager Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        #region Permissions

        private const string _PermissionsRequestedKeyPrefix = "Permission_";
        private const string _PermissionsRequestedKeySuffix = "_Requested";

        /// <summary>
        /// Create a settings key with which to store whether the app has previously requested a system permission
        /// </summary>
        /// <returns>The permissions requested settings key.</returns>
        /// <param name="permission">The Permission to create the key for</param>
        private string GetPermissionsRequestedSettingsKey(string permission)
        {
            // For example, "android.permission.ACCESS_FINE_LOCATION" gives
            // "Permission_android.permission.ACCESS_FINE_LOCATION_Requested".
            return _PermissionsRequestedKeyPrefix + permission + _PermissionsRequestedKeySuffix;
        }

        /// <summary>
        /// Request a location-based Android app permission
        /// </summary>
        /// <param name="activity">The AppCompatActivity (Android)</param>
        /// <param name="permission">The Manifest.Permission to request</param>
        /// <param name="resultHandler">Intermediary handler for results from the system permissions</param>
        public async void RequestPermission(AppCompatActivity activity, string permission, Action<AuthorisationStatus> resultHandler)
        {
            #region Prepare Request

            // Look up permissions request key
            var permissionsRequestedKey = this.GetPermissionsRequestedSettingsKey(permission);

            // See if this is the first request
            if (((int)Build.VERSION.SdkInt) >= 23 && !(Bootstrapper.SettingsStore.GetBool(permissionsRequestedKey, false) ?? false))
            {
                #region Request permissions

                // Retrieve the DelegateFragment, or create a new one if this is the first request
                DelegateFragment frag = (activity.SupportFragmentManager.FindFragmentByTag("PermissionDelegateFragment") as DelegateFragment);
                // The fragment is looked up by tag so that repeated requests on one activity reuse
                // a single fragment and its table of pending handlers.
                if (frag == null)
                {
                    #region Add a new DelegateFragment to handle the Permissions callbacks

                    frag = new DelegateFragment();
                    // The commit is allowed after state is saved so that a late request does not
                    // throw; the fragment may not be attached yet, which its own RequestPermission
                    // waits out.
                    activity.SupportFragmentManager.BeginTransaction().Add(frag, "PermissionDelegateFragment").CommitAllowingStateLoss();

                    #endregion
                }

                // Request the permission
                frag.RequestPermission(permission, (AuthorisationStatus status) => {

                    // Call result handler
                    resultHandler?.Invoke(status);

                    // Inform delegates
                    if (permission == Android.Manifest.Permission.AccessFineLocation)
                    {
                        // Observers hear about a change only for fine location; other permissions
                        // reach the result handler alone.
                        this.authorizationDelegates.ForEach((WeakReference<Delegate> weakRef) =>
                        {
                            weakRef.Get<Delegate>()?.LocationPermissionChanged();
                        });
                    }
                });

                // Mark permissions as requested
                Bootstrapper.SettingsStore.SetBool(permissionsRequestedKey, true, false);

                #endregion
            }
            else
            {
                #region Return result immediately for this permission type

                // Check the current permission result
                var status = (ContextCompat.CheckSelfPermission(activity, permission) == Android.Content.PM.Permission.Granted)
                    ? AuthorisationStatus.Always : AuthorisationStatus.Denied;

                // Return result
                resultHandler?.Invoke(status);

                // Inform delegates
                if (permission == Android.Manifest.Permission.AccessFineLocation)
                {
                    // Observers are told here too even though nothing was asked, so they re-read
                    // the status whenever a request is made below API 23 or after the first
                    // request.
                    this.authorizationDelegates.ForEach((WeakReference<Delegate> weakRef) =>
                    {
                        weakRef.Get<Delegate>()?.LocationPermissionChanged();
                    });
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Below API 23 permissions are granted at install, so the requested flag is ignored and
        /// only the granted check decides.
        /// </summary>
        public AuthorisationStatus GetStatus(Context context, string permission)
        {
            // Retrieve the permissions requested key
            var permissionsRequestedKey = this.GetPermissionsRequestedSettingsKey(permission);

            // See if nominated permission requested
            if (((int)Build.VERSION.SdkInt) >= 23)
            {
                // Until RequestPermission has stored the flag, the status is NotDetermined even if
                // the system would report it as granted or denied.
                if (!(Bootstrapper.SettingsStore.GetBool(permissionsRequestedKey, false) ?? false))
                {
                    return AuthorisationStatus.NotDetermined;
                }
            }

            // Check the status
            if (ContextCompat.CheckSelfPermission(context, permission) != Android.Content.PM.Permission.Granted)
            {
                return AuthorisationStatus.Denied;
            }
            else
            {
                return AuthorisationStatus.Always;
            }
        }

        /// <summary>
        /// Observe the permission status of key device components (e.g. location)
        /// </summary>
        /// <param name="observer"></param>
        public void AddObserver(Delegate observer)
        {
            // Create a new weak reference
            var weakObserver = new WeakReference<Delegate>(observer);

            // See if the observer is already registered
            var index = this.authorizationDelegates.FindIndex((WeakReference<Delegate> reference) =>
            {
                // A collected reference yields null here, so only a live match is found.
                return reference.Get<Delegate>() == observer;
            });

            // If already registered, re-register, otherwise add a new observer
            if (index >= 0)
            {
                // The entry is replaced rather than added, so an observer registered twice is
                // still notified only once.
                this.authorizationDelegates[index] = weakObserver;
            }
            else
            {
                this.authorizationDelegates.Add(weakObserver);
            }
        }

        /// <summary>
        /// Remove an Authorisation Observer
        /// </summary>
        /// <param name="observer">The weak observer to remove from the collection of system permission observers</param>
        public void RemoveObserver(Delegate observer)
        {
            var index = this.authorizationDelegates.FindIndex((WeakReference<Delegate> reference) =>
            {
                return reference.Get<Delegate>() == observer;
            });

            if (index >= 0)
            {
                // Only the first match is removed, which is enough because AddObserver never keeps
                // duplicates.
                this.authorizationDelegates.RemoveAt(index);
            }
        }

        #endregion

        #region ApplicationDidBecomeActiveReceiver

        /// <summary>
        /// Receiver that listens for application state changes.
        /// Informs all observers that the location permission may have changed.
        /// </summary>
        [BroadcastReceiver(Enabled = true, Exported = false)]
        class ApplicationDidBecomeActiveReceiver : BroadcastReceiver
        {
            public WeakReference<PermissionsManager> target;

            public override void OnReceive(Context context, Intent intent)
            {
                try
                {
                    // Nothing is notified until target has been assigned.
                    if (target == null) { return; }
                    // Exceptions from observers are swallowed so that one failing listener cannot
                    // crash the broadcast receiver.
                    target.Get<PermissionsManager>()?.authorizationDelegates.ForEach((WeakReference<Delegate> weakRef) =>
                    {
                        weakRef.Get<Delegate>()?.LocationPermissionChanged();
                    });
                }
                catch
                {
                }
            }
        }

        #endregion

        #region DelegateFragment

        /// <summary>
        /// Delegate fragment handling various permissions results
        /// </summary>
        private class DelegateFragment : Android.Support.V4.App.Fragment
        {
            /// <summary>
            /// Keyed by permission, so at most one handler waits per permission at a time.
            /// </summary>
            private readonly Dictionary<string, Action<AuthorisationStatus>> pendingRequests = new Dictionary<string, Action<AuthorisationStatus>>();

            private bool activityAttached = false;

            public override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);

                // Retain instance
                this.RetainInstance = true;
            }

            public override void OnAttach(Activity activity)
            {
                base.OnAttach(activity);

                // Mark activity as attached upon attach
                this.activityAttached = true;
            }

            /// <summary>
            /// Request the given permission; the result handler is called
            /// once the user has responded to the system request
            /// </summary>
            public void RequestPermission(string permission, Action<AuthorisationStatus> resultHandler)
            {
                // Make sure we're available timing-wise
                if (this.activityAttached == false)
                {
                    // Retry shortly
                    Async.DoAfter(0.1, () =>
                    {
                        // Polls every 0.1 s until OnAttach has run, because requesting permissions
                        // from a detached fragment throws.
                        this.RequestPermission(permission, resultHandler);
                    });

                    return;
                }

                // Ignore duplicate requests
                if (this.pendingRequests.ContainsKey(permission) == false)
                {
                    // Add handler
                    this.pendingRequests[permission] = resultHandler;

                    // The request code is random and never checked on return; results are matched
                    // by permission name instead.
                    var requestCode = new Random().Next(0, 60000);

                    // Request permission
                    this.RequestPermissions(new String[] { permission }, requestCode);
                }
            }

            /// <summary>
            /// Called with the results of a permissions request
            /// </summary>
            public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
            {
                // Check _all_ permissions, just in-case there's multiple requests happening
                for (var x = 0; x < permissions.Length; ++x)
                {
                    // grantResults lines up with permissions by index.
                    var permission = permissions[x];

                    // If a pending request originated that corresponds to this permissions request, call out to the waiting handler
                    if (this.pendingRequests.TryGetValue(permission, out Action<AuthorisationStatus> handler))
                    {                        
                        // Clear any handlers
                        this.pendingRequests.Remove(permission);

                        // Check status
                        var status = (grantResults[x] == Permission.Granted) ? AuthorisationStatus.Always : AuthorisationStatus.Denied;
                        handler?.Invoke(status);

                        // Returns after the first matched permission, so a result that holds
                        // several permissions only resolves one pending handler.
                        return;
                    }
                }

                // Inform base method if not handled
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        #endregion
    }
}
