/*
 * Firebase Cloud Messaging service that keeps the device's push token current on the server and
 * turns incoming data messages into system notifications. OnNewToken stores the token on the
 * shared device configuration and then sends it to the server in the background through
 * SaveDevice. OnMessageReceived reads the "message" data field and passes it to SendNotification.
 * SendNotification builds a notification under a fixed title that reopens MainActivity when
 * tapped.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using Firebase.Messaging;
using Serilog;
using SyreTo.Models.Data;
using WelbeBex.Xplat;

namespace SyreTo.Push
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class SyreToFirebaseMessengingService : FirebaseMessagingService
    {
        NotificationManager notificationManager;

        const string notificationTitle = "SyreTo";
        const string generalNotificationChannelID = "1";
        const string generalNotificationChannelDescription = "General Notifications";

        public override void OnNewToken(string newToken)
        {
            base.OnNewToken(newToken);

            Log.Info("Firebase Token: " + newToken);

            DeviceManager.Instance().DeviceConfiguration.PushToken = newToken;

            SaveDevice(newToken);
        }

        public override void OnMessageReceived(RemoteMessage remoteMessage)
        {
            base.OnMessageReceived(remoteMessage);

            try
            {
                // A message without this key, or any other failure while handling it, is caught
                // below and only logged, so no notification is shown.
                string notificationMessage = remoteMessage.Data["message"];

                Log.Debug("From:    " + remoteMessage.From);
                Log.Debug("Message: " + notificationMessage);

                SendNotification(notificationTitle, notificationMessage);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to process incoming notification " + ex.Message);
            }
        }

        void SendNotification(string title, string message)
        {
            var activityIntent = new Intent(this, typeof(MainActivity));
            activityIntent.AddFlags(ActivityFlags.SingleTop);

            // OneShot makes the pending intent usable for a single launch.
            var pendingIntent = PendingIntent.GetActivity(this, 0, activityIntent, PendingIntentFlags.OneShot);
            
            notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

            // Android 8.0 and later require a channel for notifications. On those versions the
            // channel's high importance, lights, vibration and sound apply, while the builder's
            // vibrate and sound settings serve older versions.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(generalNotificationChannelID, generalNotificationChannelDescription, NotificationImportance.High);

                channel.EnableLights(true);
                channel.LightColor = (int)Color.Red;
                channel.EnableVibration(true);
                channel.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification), new AudioAttributes.Builder()
                     .SetContentType(AudioContentType.Sonification)
                     .SetUsage(AudioUsageKind.Notification)
                     .Build());

                notificationManager.CreateNotificationChannel(channel);
            }

            var notificationBuilder = new NotificationCompat.Builder(this, generalNotificationChannelID)
            .SetSmallIcon(Resource.Mipmap.icon)
            .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Mipmap.icon))
            .SetContentTitle(title)
            .SetContentText(message)
            .SetAutoCancel(true)
            .SetVisibility((int)NotificationVisibility.Private)
            .SetContentIntent(pendingIntent)
            .SetVibrate(vibrationPattern)
            .SetSound(Android.Media.RingtoneManager.GetDefaultUri(RingtoneType.Notification));

            // A fixed ID of 0 means each new notification replaces the previous one instead of
            // stacking.
            notificationManager.Notify(0, notificationBuilder.Build());
        }

        void SaveDevice(string deviceTokenString)
        {
            // The upload runs off the calling thread; failures are logged, and the token stays
            // stored locally on the configuration.
            Async.DoInBackground(async () =>
            {
                try
                {
                    var device = DeviceManager.Instance().DeviceConfiguration;
                    device.PushToken = deviceTokenString;
                    
                    Log.Debug("Registered for remote notifications, device token string: " + deviceTokenString);
                    
                    await HTTPClient.UpdateDevicePushTokenAsync(device);
                }
                catch (Exception ex)
                {
                    Log.Error("Exception attempting to update device token", ex);
                }
            });

        }


        // Vibration pattern in milliseconds: wait 500, then vibrate 500.
        long[] vibrationPattern = { 500, 500 };
    }
}
