// Stand-in for the Android.Media types of Mono.Android that notifications use: the default
// ringtone's Uri and audio attributes, kept as values (nothing plays).
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Media
{
	public class RingtoneManager : Java.Lang.Object
	{
		/// <summary>
		/// Any type but Notification, even 0, gives the ringtone Uri here; Android returns null for
		/// a type with no ringtone, notification or alarm bit.
		/// </summary>
		public static Android.Net.Uri GetDefaultUri([GeneratedEnum] RingtoneType type)
		{
			switch (type)
			{
				case RingtoneType.Notification:
					return Android.Net.Uri.Parse("content://settings/system/notification_sound");
				default:
					return Android.Net.Uri.Parse("content://settings/system/ringtone");
			}
		}
	}

	[Flags]
	public enum RingtoneType
	{
		Ringtone = 1,
		Notification = 2,
	}

	public sealed class AudioAttributes : Java.Lang.Object, IParcelable
	{
		AudioAttributes(AudioContentType contentType, AudioUsageKind usage)
		{
			ContentType = contentType;
			Usage = usage;
		}

		public AudioContentType ContentType { get; }
		public AudioUsageKind Usage { get; }

		public class Builder : Java.Lang.Object
		{
			AudioContentType contentType;
			AudioUsageKind usage;

			public Builder SetContentType([GeneratedEnum] AudioContentType value)
			{
				contentType = value;
				return this;
			}

			public Builder SetUsage([GeneratedEnum] AudioUsageKind value)
			{
				usage = value;
				return this;
			}

			public AudioAttributes Build() => new AudioAttributes(contentType, usage);
		}
	}

	public enum AudioContentType
	{
		Unknown = 0,
		Sonification = 4,
	}

	public enum AudioUsageKind
	{
		Unknown = 0,
		Notification = 5,
	}
}
