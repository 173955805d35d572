// Stand-in for Android.App.Notification, NotificationManager, NotificationChannel and PendingIntent of
// Mono.Android: notifications are kept on the device (StandIn.Device.Notifications) where the runner
// shows them and can open them (their content intent is sent).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using StandIn;

namespace Android.App
{
	public class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";

		public Notification()
		{
		}

		protected Notification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string ChannelId { get; set; }
		public int Icon { get; set; }
		public Android.Graphics.Bitmap LargeIcon { get; set; }
		/// <summary>Title and text under ExtraTitle / ExtraText.</summary>
		public Bundle Extras { get; set; } = new Bundle();
		public PendingIntent ContentIntent { get; set; }
		public NotificationFlags Flags { get; set; }
		public NotificationVisibility Visibility { get; set; }
		public long[] Vibrate { get; set; }
		public Android.Net.Uri Sound { get; set; }
		public long When { get; set; }

		public override string ToString() => Extras.GetString(ExtraTitle) + ": " + Extras.GetString(ExtraText);
	}

	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	public enum NotificationVisibility
	{
		Secret = -1,
		Private = 0,
		Public = 1,
	}

	public enum NotificationImportance
	{
		Default = 3,
		High = 4,
	}

	public sealed class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }
		public string Name { get; set; }
		public NotificationImportance Importance { get; set; }
		public int LightColor { get; set; }

		/// <summary>Lights, vibration and sound are not shown by the device.</summary>
		public void EnableLights(bool lights)
		{
		}

		public void EnableVibration(bool vibration)
		{
		}

		public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes)
		{
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		internal NotificationManager()
		{
		}

		/// <summary>The device keeps no channels: nothing it shows depends on their settings.</summary>
		public void CreateNotificationChannel(NotificationChannel channel)
		{
		}

		/// <summary>Posts (or replaces) the notification with this id.</summary>
		public void Notify(int id, Notification notification)
		{
			if (notification == null)
				throw new ArgumentNullException(nameof(notification));
			lock (Device.Notifications)
				Device.Notifications[id] = notification;
		}

	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Context context;
		readonly Intent intent;
		readonly PendingIntentFlags flags;
		bool canceled;

		PendingIntent(Context context, Intent intent, PendingIntentFlags flags)
		{
			this.context = context;
			this.intent = new Intent(intent);
			this.flags = flags;
		}

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags)
			=> new PendingIntent(context, intent, flags);

		/// <summary>The intent it will send (for the device's display).</summary>
		internal Intent Intent => intent;

		/// <summary>Starts the activity.
		/// A OneShot intent works once, then throws CanceledException.</summary>
		public void Send()
		{
			if (canceled)
				throw new CanceledException();
			if (flags.HasFlag(PendingIntentFlags.OneShot))
				canceled = true;
			Device.StartActivity((Context)Device.Application ?? context, new Intent(intent), -1);
		}

		public void Cancel() => canceled = true;

		public sealed class CanceledException : Java.Lang.Exception
		{
			public CanceledException() : base("PendingIntent was canceled")
			{
			}
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 0x40000000,
	}
}
