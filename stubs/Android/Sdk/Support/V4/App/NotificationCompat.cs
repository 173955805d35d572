// Stand-in for Android.Support.V4.App.NotificationCompat (Android support library): its Builder
// makes a platform Notification from what was set.
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Android.Support.V4.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			readonly string channelId;
			int smallIcon;
			Bitmap largeIcon;
			string title;
			string text;
			bool autoCancel;
			int visibility;
			PendingIntent contentIntent;
			long[] vibrate;
			Android.Net.Uri sound;

			/// <summary>
			/// The context is ignored in this stub, unlike the support library's Builder, which
			/// keeps it to build through the platform's Notification.Builder.
			/// </summary>
			public Builder(Context context, string channelId)
			{
				this.channelId = channelId;
			}

			public Builder SetSmallIcon(int icon)
			{
				smallIcon = icon;
				return this;
			}

			public Builder SetLargeIcon(Bitmap icon)
			{
				largeIcon = icon;
				return this;
			}

			public Builder SetContentTitle(string title)
			{
				this.title = title;
				return this;
			}

			public Builder SetContentText(string text)
			{
				this.text = text;
				return this;
			}

			public Builder SetAutoCancel(bool autoCancel)
			{
				this.autoCancel = autoCancel;
				return this;
			}

			public Builder SetVisibility(int visibility)
			{
				this.visibility = visibility;
				return this;
			}

			public Builder SetContentIntent(PendingIntent intent)
			{
				contentIntent = intent;
				return this;
			}

			public Builder SetVibrate(long[] pattern)
			{
				vibrate = pattern;
				return this;
			}

			public Builder SetSound(Android.Net.Uri sound)
			{
				this.sound = sound;
				return this;
			}

			public Notification Build()
			{
				// When is read at Build here; the support library sets it when the Builder is
				// made.
				var notification = new Notification
				{
					ChannelId = channelId,
					Icon = smallIcon,
					LargeIcon = largeIcon,
					ContentIntent = contentIntent,
					Flags = autoCancel ? NotificationFlags.AutoCancel : 0,
					Visibility = (NotificationVisibility)visibility,
					Vibrate = vibrate,
					Sound = sound,
					When = Java.Lang.JavaSystem.CurrentTimeMillis(),
				};
				if (title != null)
					notification.Extras.PutString(Notification.ExtraTitle, title);
				if (text != null)
					notification.Extras.PutString(Notification.ExtraText, text);
				return notification;
			}
		}
	}
}
