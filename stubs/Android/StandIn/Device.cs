// Stand-in for the Android device itself: its storage folder, screen, main thread, permission
// prompts, location, camera, push messages, foreground/background, and the app's running
// components (application, activities, services, receivers, dialogs, notifications). The device
// runner and the tests drive it; nothing of the app imports it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;

namespace StandIn
{
	/// <summary>An open permission prompt: what the activity asked for.</summary>
	public sealed class PermissionPrompt
	{
		internal PermissionPrompt(Activity activity, string[] permissions, int requestCode)
		{
			Activity = activity;
			Permissions = permissions;
			RequestCode = requestCode;
		}

		public Activity Activity { get; }
		public string[] Permissions { get; }
		public int RequestCode { get; }
	}

	public static partial class Device
	{
		public const int ScreenWidth = 1080;
		public const int ScreenHeight = 1920;
		/// <summary>Pixels per dp.</summary>
		public const float Density = 3f;
		/// <summary>The Android API level the device runs (Build.VERSION.SdkInt).</summary>
		public const int SdkInt = 28;

		static readonly object gate = new object();
		static string dataDirectory;
		static readonly List<Task> tracked = new List<Task>();
		static readonly List<Activity> activities = new List<Activity>();
		static XDocument manifest;
		static bool manifestRead;

		/// <summary>The device's storage root (files/, cache/, shared_prefs/ live under it).</summary>
		public static string DataDirectory
		{
			get
			{
				lock (gate)
				{
					if (dataDirectory == null)
					{
						var env = Environment.GetEnvironmentVariable("SYRETO_DEVICE_DIR");
						dataDirectory = string.IsNullOrEmpty(env) ? NewTempFolder() : env;
						Directory.CreateDirectory(dataDirectory);
					}
					return dataDirectory;
				}
			}
			set
			{
				lock (gate)
				{
					dataDirectory = value;
					if (value != null)
						Directory.CreateDirectory(value);
				}
			}
		}

		static string NewTempFolder() => Path.Combine(Path.GetTempPath(), "syreto-device-" + Guid.NewGuid().ToString("N").Substring(0, 8));

		/// <summary>The app's assembly (set by Launch); its Resource class gives the resource ids.</summary>
		public static Assembly AppAssembly { get; set; }

		public static Application Application { get; private set; }

		/// <summary>The activity on top (null when none runs).</summary>
		public static Activity CurrentActivity
		{
			get
			{
				lock (gate)
					return activities.Count == 0 ? null : activities[activities.Count - 1];
			}
		}

		public static bool IsInBackground { get; private set; }

		// ---- Records ----

		/// <summary>Activities started that are not the app's own (links, mail, share sheets, settings).</summary>
		public static List<Intent> StartedIntents { get; } = new List<Intent>();

		/// <summary>Posted notifications by id.</summary>
		public static Dictionary<int, Notification> Notifications { get; } = new Dictionary<int, Notification>();

		public static List<string> Toasts { get; } = new List<string>();

		/// <summary>Open dialogs, the last one on top.</summary>
		public static List<Dialog> Dialogs { get; } = new List<Dialog>();

		/// <summary>Exceptions that escaped a message of the main thread or a service's worker (on a
		/// device they would crash the app); also written to standard error.</summary>
		public static List<Exception> Crashes { get; } = new List<Exception>();

		internal static void ReportCrash(Exception e)
		{
			lock (gate)
				Crashes.Add(e);
			Console.Error.WriteLine("[device] uncaught exception: " + e);
		}

		// ---- Main thread ----

		public static bool IsMainThread => Looper.MainLooper.IsCurrentThread;

		public static void Post(Action action) => Looper.MainLooper.Enqueue(action, 0);

		/// <summary>Runs the action on the main thread and waits for it; its exception is rethrown.</summary>
		public static void Run(Action action)
		{
			Run<object>(() =>
			{
				action();
				return null;
			});
		}

		public static T Run<T>(Func<T> func)
		{
			if (IsMainThread)
				return func();
			var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
			Post(() =>
			{
				try
				{
					done.SetResult(func());
				}
				catch (Exception e)
				{
					done.SetException(e);
				}
			});
			return done.Task.GetAwaiter().GetResult();
		}

		/// <summary>Lets the device wait for background work (HTTP calls, workers) in Idle.</summary>
		public static void Track(Task task)
		{
			if (task == null)
				return;
			lock (gate)
				tracked.Add(task);
		}

		/// <summary>Waits until the main queue has nothing due now and no tracked work runs;
		/// false if that did not happen within the timeout.</summary>
		public static bool Idle(TimeSpan timeout)
		{
			if (IsMainThread)
				throw new InvalidOperationException("Idle would wait for the main thread on the main thread.");
			var until = DateTime.UtcNow + timeout;
			int quiet = 0;
			while (true)
			{
				bool busy;
				lock (gate)
				{
					tracked.RemoveAll(t => t.IsCompleted);
					busy = tracked.Count > 0;
				}
				busy |= Looper.MainLooper.Busy || http.Busy;
				// Quiet twice in a row: work finishing on one side may just have posted to the other.
				quiet = busy ? 0 : quiet + 1;
				if (quiet >= 2)
					return true;
				if (DateTime.UtcNow >= until)
					return false;
				Thread.Sleep(10);
			}
		}

		// ---- Manifest and permissions ----

		static string manifestPath;

		/// <summary>The app's manifest: AndroidManifest.xml beside the app unless set (tests).</summary>
		public static string ManifestPath
		{
			get => manifestPath ?? Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
			set
			{
				lock (gate)
				{
					manifestPath = value;
					manifestRead = false;
				}
			}
		}

		internal static XDocument Manifest
		{
			get
			{
				lock (gate)
				{
					if (!manifestRead)
					{
						manifestRead = true;
						manifest = File.Exists(ManifestPath) ? XDocument.Load(ManifestPath) : null;
					}
					return manifest;
				}
			}
		}

		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		/// <summary>The package name the manifest declares.</summary>
		public static string PackageName => (string)Manifest?.Root?.Attribute("package") ?? "app.syreto.android";

		/// <summary>The manifest's android:versionName (null when it has none).</summary>
		public static string VersionName => (string)Manifest?.Root?.Attribute(AndroidNs + "versionName");

		/// <summary>The manifest's android:versionCode (0 when it has none).</summary>
		public static int VersionCode => int.TryParse((string)Manifest?.Root?.Attribute(AndroidNs + "versionCode"), out var code) ? code : 0;

		/// <summary>The permissions the app's manifest declares (uses-permission).</summary>
		public static IReadOnlyCollection<string> DeclaredPermissions =>
			Manifest?.Root?.Elements("uses-permission").Select(e => (string)e.Attribute(AndroidNs + "name")).Where(n => n != null).ToArray()
			?? new string[0];

		/// <summary>The open permission prompt, or null.</summary>
		public static PermissionPrompt PendingPermissions { get; private set; }

		/// <summary>The app's granted permissions, kept with its other files for as long as it is
		/// installed, as Android keeps them.</summary>
		static string GrantsPath => Path.Combine(DataDirectory, "granted_permissions");

		public static bool IsGranted(string permission)
		{
			lock (gate)
				return File.Exists(GrantsPath) && File.ReadAllLines(GrantsPath).Contains(permission);
		}

		/// <summary>Grants or revokes one permission of the app, as a prompt's answer or the app's page
		/// in the system settings does; only a permission the manifest declares can be granted.</summary>
		public static void SetGranted(string permission, bool grant)
		{
			if (grant && !DeclaredPermissions.Contains(permission))
				throw new InvalidOperationException("The app's manifest does not declare " + permission + ".");
			lock (gate)
			{
				var grants = File.Exists(GrantsPath) ? File.ReadAllLines(GrantsPath).ToList() : new List<string>();
				grants.Remove(permission);
				if (grant)
					grants.Add(permission);
				File.WriteAllLines(GrantsPath, grants);
			}
		}

		/// <summary>What a support Fragment's RequestPermissions calls (through its FragmentActivity):
		/// opens the prompt. If every permission is already granted, answers at once; while a prompt
		/// is open, a new request gets an empty result, as on Android.</summary>
		public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
		{
			if (PendingPermissions != null)
				Post(() => DeliverPermissions(new PermissionPrompt(activity, new string[0], requestCode)));
			else if (permissions.All(IsGranted))
				Post(() => DeliverPermissions(new PermissionPrompt(activity, permissions, requestCode)));
			else
				PendingPermissions = new PermissionPrompt(activity, permissions, requestCode);
		}

		/// <summary>The user's answer to the open prompt: allow grants each permission the manifest
		/// declares; then the activity hears the result on the main thread.</summary>
		public static void AnswerPermissions(bool allow)
		{
			var prompt = PendingPermissions ?? throw new InvalidOperationException("No permission prompt is open.");
			PendingPermissions = null;
			if (allow)
				foreach (var p in prompt.Permissions.Intersect(DeclaredPermissions))
					SetGranted(p, true);
			Run(() => DeliverPermissions(prompt));
		}

		static void DeliverPermissions(PermissionPrompt prompt)
		{
			var results = prompt.Permissions.Select(p => IsGranted(p) ? Permission.Granted : Permission.Denied).ToArray();
			prompt.Activity.OnRequestPermissionsResult(prompt.RequestCode, prompt.Permissions, results);
		}

		// ---- Sensors and messages ----

		public static Location LastLocation { get; private set; }

		/// <summary>Raised on the main thread for each new fix.</summary>
		public static event Action<Location> LocationChanged;

		public static void SetLocation(double latitude, double longitude)
		{
			var fix = new Location("gps")
			{
				Latitude = latitude,
				Longitude = longitude,
				Time = Java.Lang.JavaSystem.CurrentTimeMillis(),
				Accuracy = 5f,
			};
			Run(() =>
			{
				LastLocation = fix;
				LocationChanged?.Invoke(fix);
			});
		}

		/// <summary>The image file (JPEG/PNG bytes) the camera sees; null gives a blank frame.</summary>
		public static byte[] CameraImage { get; set; }

		/// <summary>Raised on the main thread for each push message.</summary>
		public static event Action<IDictionary<string, string>> PushReceived;

		public static void Push(IDictionary<string, string> data)
		{
			var copy = new Dictionary<string, string>(data);
			Run(() => PushReceived?.Invoke(copy));
		}

		// ---- Foreground / background ----

		/// <summary>true = the app went to the background.</summary>
		public static event Action<bool> BackgroundChanged;

		/// <summary>The user leaves the app (home key): the current activity pauses and stops.</summary>
		public static void Background()
		{
			Run(() =>
			{
				if (IsInBackground)
					return;
				IsInBackground = true;
				var current = CurrentActivity;
				if (current != null)
				{
					if (current.State == Activity.LifecycleState.Resumed)
						current.PerformPause();
					current.PerformStop();
				}
				BackgroundChanged?.Invoke(true);
			});
		}

		/// <summary>The user returns to the app: the current activity starts and resumes.</summary>
		public static void Foreground()
		{
			Run(() =>
			{
				if (!IsInBackground)
					return;
				IsInBackground = false;
				var current = CurrentActivity;
				if (current != null)
				{
					current.PerformStart();
					current.PerformResume();
				}
				BackgroundChanged?.Invoke(false);
			});
		}

		// ---- App ----

		/// <summary>Starts the app as Android does: its [Application] class (OnCreate), then the
		/// activity marked MainLauncher through OnCreate, OnStart and OnResume.</summary>
		public static void Launch(Assembly app) => Launch(app, null);

		/// <summary>Launch with the given launcher activity (for an assembly with several, as a
		/// launcher shows each with its own icon).</summary>
		public static void Launch(Assembly app, Type launcherActivity)
		{
			var launchers = app.GetTypes().Where(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true).ToArray();
			var main = launcherActivity ?? (launchers.Length == 1 ? launchers[0]
				: throw new InvalidOperationException(launchers.Length == 0 ? "The app has no [Activity(MainLauncher = true)]."
					: "The app has several launcher activities; name the one to launch."));
			Run(() =>
			{
				AppAssembly = app;
				var appType = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t));
				Application = appType == null ? new Application() : (Application)CreateComponent(appType);
				Firebase.Messaging.FirebaseMessagingService.StartOnLaunch();
				Application.OnCreate();
				StartActivity(Application, new Intent(Application, main), -1);
			});
		}

		/// <summary>Makes an app component with its parameterless constructor, or the
		/// (IntPtr, JniHandleOwnership) one Xamarin components may declare.</summary>
		static object CreateComponent(Type type)
		{
			const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			var plain = type.GetConstructor(any, null, Type.EmptyTypes, null);
			if (plain != null)
				return plain.Invoke(null);
			var jni = type.GetConstructor(any, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null)
				?? throw new InvalidOperationException(type + " has no constructor the device can call.");
			return jni.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
		}

		/// <summary>The back key: cancels the top dialog if one is open, else goes to the activity.</summary>
		public static void Back()
		{
			Run(() =>
			{
				var dialog = Dialogs.LastOrDefault();
				if (dialog != null)
					dialog.OnBackPressed();
				else
					CurrentActivity?.OnBackPressed();
			});
		}

		/// <summary>For tests: as if the app's process died and the app was installed afresh: its
		/// components are dropped without callbacks, the main queue, every record and event
		/// subscriber cleared, and DataDirectory (which keeps the grants) is a new empty folder.</summary>
		public static void Reset()
		{
			Run(() =>
			{
				Looper.MainLooper.Clear();
				lock (gate)
				{
					activities.Clear();
					tracked.Clear();
					Crashes.Clear();
					dataDirectory = NewTempFolder();
					Directory.CreateDirectory(dataDirectory);
					manifestRead = false;
				}
				ResetComponents();
				Application = null;
				AppAssembly = null;
				IsInBackground = false;
				PendingPermissions = null;
				LastLocation = null;
				CameraImage = null;
				LocationChanged = null;
				PushReceived = null;
				BackgroundChanged = null;
				StartedIntents.Clear();
				Notifications.Clear();
				Toasts.Clear();
				Dialogs.Clear();
				SharedPreferences.ClearCache();
				Connected = true;
				Clipboard = null;
			});
		}
	}
}
