// Stand-in for the device's notification shade: the user taps a posted notification.
using System;
using Android.App;

namespace StandIn
{
	public static partial class Device
	{
		/// <summary>The user taps notification `id`: its content intent is sent, and an AutoCancel
		/// notification is removed.</summary>
		public static void OpenNotification(int id)
		{
			Notification n;
			lock (Notifications)
			{
				if (!Notifications.TryGetValue(id, out n))
					throw new InvalidOperationException("No notification " + id + ".");
				if (n.Flags.HasFlag(NotificationFlags.AutoCancel))
					Notifications.Remove(id);
			}
			if (IsInBackground)
				Foreground();
			Run(() => n.ContentIntent?.Send());
		}
	}
}
