// Stand-in for the Android system's activity and service managers: starts the app's activities
// (back stack, launch modes, results), records the rest, and runs services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace StandIn
{
	public static partial class Device
	{
		sealed class ServiceRecord
		{
			public Service Service;
			public int LastStartId;
			public bool Started;
			public Android.OS.IBinder Binder;
			public bool BinderFetched;
			public readonly List<IServiceConnection> Connections = new List<IServiceConnection>();
		}

		sealed class Binding
		{
			public Type Type;
			public Intent Intent;
			public IServiceConnection Connection;
			public bool AutoCreate;
		}

		static readonly Dictionary<Type, ServiceRecord> services = new Dictionary<Type, ServiceRecord>();
		static readonly List<Binding> bindings = new List<Binding>();
		static readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object>();

		static void ResetComponents()
		{
			services.Clear();
			bindings.Clear();
			systemServices.Clear();
		}

		// ---- Activities ----

		static Type AppActivityType(Intent intent)
		{
			var type = intent.Component?.Type;
			if (type == null && intent.Component != null && AppAssembly != null)
				type = AppAssembly.GetType(intent.Component.ClassName);
			return type != null && typeof(Activity).IsAssignableFrom(type) && !type.IsAbstract ? type : null;
		}

		/// <summary>Context.StartActivity / StartActivityForResult: an app activity is created and run
		/// through its lifecycle on the main thread; any other intent is recorded in StartedIntents.</summary>
		internal static void StartActivity(Context from, Intent intent, int requestCode)
		{
			if (intent == null)
				throw new ArgumentNullException(nameof(intent));
			var type = AppActivityType(intent);
			if (type == null)
			{
				lock (gate)
					StartedIntents.Add(intent);
				return;
			}
			var caller = from as Activity;
			// Unless this runs on the main thread while an activity is running, the new activity
			// is created and resumed before this returns, whereas Android's StartActivity always
			// returns first.
			if (IsMainThread && Application != null && CurrentActivity != null)
				Post(() => StartAppActivity(caller, intent, requestCode, type));
			else
				Run(() => StartAppActivity(caller, intent, requestCode, type));
		}

		static void StartAppActivity(Activity caller, Intent intent, int requestCode, Type type)
		{
			var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
			var current = CurrentActivity;
			Activity existing;
			lock (gate)
				existing = activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
			// Only the SingleTop flag of the intent is read here; Android also acts on other
			// flags, such as ClearTop.
			bool reuse = existing != null && (mode == LaunchMode.SingleInstance || mode == LaunchMode.SingleTask
				|| (existing == current && (mode == LaunchMode.SingleTop || intent.Flags.HasFlag(ActivityFlags.SingleTop))));
			if (reuse)
			{
				// The existing instance comes to the top and hears the new intent.
				bool wasResumed = existing.State == Activity.LifecycleState.Resumed;
				if (existing != current && current != null && current.State == Activity.LifecycleState.Resumed)
					current.PerformPause();
				if (wasResumed)
					existing.PerformPause();
				existing.PerformNewIntent(intent);
				lock (gate)
				{
					// A reused SingleTask or SingleInstance activity is only moved to the top
					// here, and the activities that were above it stay on the stack; Android
					// finishes those activities.
					activities.Remove(existing);
					activities.Add(existing);
				}
				if (!IsInBackground)
				{
					if (existing.State == Activity.LifecycleState.Stopped)
						existing.PerformStart();
					existing.PerformResume();
				}
				if (existing != current && current != null && current.State == Activity.LifecycleState.Paused)
					current.PerformStop();
				return;
			}
			var activity = (Activity)CreateComponent(type);
			activity.Intent = intent;
			activity.RequestCode = requestCode;
			activity.Caller = caller;
			if (current != null && current.State == Activity.LifecycleState.Resumed)
				current.PerformPause();
			lock (gate)
				activities.Add(activity);
			activity.PerformCreate(null);
			if (!IsInBackground)
			{
				activity.PerformStart();
				activity.PerformResume();
			}
			if (current != null && current.State == Activity.LifecycleState.Paused)
				current.PerformStop();
		}

		/// <summary>Activity.Finish: the activity leaves the stack; the one below resumes (hearing the
		/// result first if it asked for one); then the finished one stops and is destroyed.</summary>
		internal static void Finish(Activity activity)
		{
			Post(() =>
			{
				bool wasTop = activity == CurrentActivity;
				if (activity.State == Activity.LifecycleState.Resumed)
					activity.PerformPause();
				lock (gate)
					activities.Remove(activity);
				var next = CurrentActivity;
				if (wasTop && next != null && !IsInBackground)
				{
					if (next.State == Activity.LifecycleState.Stopped)
						next.PerformStart();
					if (activity.Caller == next && activity.RequestCode >= 0)
						next.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
					next.PerformResume();
				}
				if (activity.State != Activity.LifecycleState.Created && activity.State != Activity.LifecycleState.Stopped)
					activity.PerformStop();
				activity.PerformDestroy();
			});
		}

		// ---- Services ----

		static Type AppServiceType(Intent intent)
		{
			var type = intent.Component?.Type;
			return type != null && typeof(Service).IsAssignableFrom(type) && !type.IsAbstract ? type : null;
		}

		/// <summary>Creates an app service, with the application as its base, and runs OnCreate
		/// (main thread). SDK stand-ins use it for services the platform starts by itself.</summary>
		internal static Service CreateService(Type serviceType)
		{
			if (services.TryGetValue(serviceType, out var rec))
				return rec.Service;
			var service = (Service)CreateComponent(serviceType);
			rec = new ServiceRecord { Service = service };
			services[serviceType] = rec;
			service.OnCreate();
			// Bindings made without AutoCreate connect once the service exists.
			foreach (var b in bindings.Where(b => b.Type == serviceType).ToArray())
				Connect(rec, b);
			return service;
		}

		internal static ComponentName StartService(Context from, Intent intent)
		{
			var type = AppServiceType(intent);
			if (type == null)
				return null;
			Post(() =>
			{
				var service = CreateService(type);
				var rec = services[type];
				rec.Started = true;
				int startId = ++rec.LastStartId;
				service.OnStartCommand(intent, 0, startId);
			});
			return intent.Component;
		}

		/// <summary>Service.StopSelf(startId): stops unless a later start came in; the service is
		/// destroyed when it is stopped and no AutoCreate binding holds it.</summary>
		internal static bool StopSelf(Service service, int startId)
		{
			var rec = services.Values.FirstOrDefault(r => r.Service == service);
			if (rec == null || (startId >= 0 && startId != rec.LastStartId))
				return false;
			rec.Started = false;
			DestroyIfUnused(rec);
			return true;
		}

		static void DestroyIfUnused(ServiceRecord rec)
		{
			var type = rec.Service.GetType();
			if (rec.Started || bindings.Any(b => b.Type == type && b.AutoCreate))
				return;
			services.Remove(type);
			rec.Service.OnDestroy();
			// Android does not call OnServiceDisconnected when a service is destroyed, only when
			// its process is lost; this stub calls it for each connection.
			foreach (var conn in rec.Connections)
				conn.OnServiceDisconnected(new ComponentName(PackageName, type.FullName));
		}

		internal static bool BindService(Context from, Intent intent, IServiceConnection conn, Bind flags)
		{
			var type = AppServiceType(intent);
			if (type == null)
				return false;
			var binding = new Binding { Type = type, Intent = intent, Connection = conn, AutoCreate = flags.HasFlag(Bind.AutoCreate) };
			Post(() =>
			{
				bindings.Add(binding);
				if (services.TryGetValue(type, out var rec))
					Connect(rec, binding);
				else if (binding.AutoCreate)
					CreateService(type);
			});
			return true;
		}

		static void Connect(ServiceRecord rec, Binding b)
		{
			// The first binder is kept for every later binding whatever its intent; Android calls
			// OnBind once for each distinct intent.
			if (!rec.BinderFetched)
			{
				rec.Binder = rec.Service.OnBind(b.Intent);
				rec.BinderFetched = true;
			}
			if (rec.Binder == null || rec.Connections.Contains(b.Connection))
				return;
			rec.Connections.Add(b.Connection);
			b.Connection.OnServiceConnected(b.Intent.Component, rec.Binder);
		}

		/// <summary>
		/// A connection that was never bound is ignored here, where Android throws
		/// IllegalArgumentException.
		/// </summary>
		internal static void UnbindService(IServiceConnection conn)
		{
			Post(() =>
			{
				var gone = bindings.Where(b => b.Connection == conn).ToArray();
				foreach (var b in gone)
				{
					bindings.Remove(b);
					if (services.TryGetValue(b.Type, out var rec) && rec.Connections.Remove(conn))
					{
						if (rec.Connections.Count == 0)
							rec.Service.OnUnbind(b.Intent);
						DestroyIfUnused(rec);
					}
				}
			});
		}

		// ---- System services ----

		internal static Java.Lang.Object GetSystemService(string name)
		{
			lock (gate)
			{
				if (!systemServices.TryGetValue(name, out var service))
				{
					// Only these four services exist here; any other name gives null, even where
					// Android provides a service by that name.
					service = name switch
					{
						Context.NotificationService => new NotificationManager(),
						Context.ClipboardService => new ClipboardManager(),
						Context.ConnectivityService => new Android.Net.ConnectivityManager(),
						Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
						_ => null,
					};
					if (service != null)
						systemServices[name] = service;
				}
				return service;
			}
		}
	}
}
