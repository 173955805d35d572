// Stand-in for Firebase.Messaging.FirebaseMessagingService (Firebase Cloud Messaging): when the
// app is launched, the app's service (the [Service] subclass with the MESSAGING_EVENT filter) gets
// a token on first start (kept on the device) and each push message the device receives. As on
// Android, the service is created for the work, handles it on a worker thread, and stops itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using StandIn;

namespace Firebase.Messaging
{
	public class FirebaseMessagingService : Service
	{
		const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

		static Type appService;

		// Work for this service runs one item at a time; the service stops when none is left.
		Task work = Task.CompletedTask;
		int pending;

		public virtual void OnNewToken(string token)
		{
		}

		public virtual void OnMessageReceived(RemoteMessage message)
		{
		}

		public sealed override IBinder OnBind(Intent intent) => null;

		/// <summary>
		/// Called by the device when it launches the app, as Firebase's init provider runs then.
		/// </summary>
		internal static void StartOnLaunch()
		{
			appService = Device.AppAssembly?.GetTypes().FirstOrDefault(t =>
				typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract
				&& t.GetCustomAttribute<ServiceAttribute>() != null
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions != null && f.Actions.Contains(MessagingEvent)));
			Device.PushReceived -= OnPush;
			Device.PushReceived += OnPush;

			// The token is made once for the app's data and kept there.
			var tokenFile = Path.Combine(Device.DataDirectory, "firebase", "token");
			if (!File.Exists(tokenFile))
			{
				var token = NewToken();
				Directory.CreateDirectory(Path.GetDirectoryName(tokenFile));
				File.WriteAllText(tokenFile, token);
				Device.Post(() => Handle(service => service.OnNewToken(token)));
			}
		}

		static string NewToken()
		{
			static string Random(int bytes) => Convert.ToBase64String(RandomNumberGenerator.GetBytes(bytes)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
			// An instance id and a registration part.
			return Random(8) + ":" + Random(105);
		}

		static void OnPush(IDictionary<string, string> data)
		{
			var message = new RemoteMessage(data);
			Handle(service => service.OnMessageReceived(message));
		}

		/// <summary>
		/// Main thread: creates the app's service if it is not running and queues the work on it.
		/// Without such a service the work is dropped.
		/// </summary>
		static void Handle(Action<FirebaseMessagingService> action)
		{
			if (appService == null)
				return;
			var service = (FirebaseMessagingService)Device.CreateService(appService);
			service.pending++;
			service.work = service.work.ContinueWith(_ =>
			{
				try
				{
					action(service);
				}
				catch (Exception e)
				{
					Device.ReportCrash(e);
				}
				Device.Post(() =>
				{
					if (--service.pending == 0)
						service.StopSelf();
				});
			}, TaskScheduler.Default);
			Device.Track(service.work);
		}
	}
}
