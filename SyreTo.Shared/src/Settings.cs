using System;
using System.Globalization;
using Android.Content;

namespace SyreTo
{
	/// <summary>
	/// The app's settings, kept in the app's shared preferences so they last across launches.
	/// </summary>
	public static class Settings
	{
		static ISharedPreferences Preferences =>
			Android.App.Application.Context.GetSharedPreferences("syreto_settings", FileCreationMode.Private);

		public static bool HasSeenOnboarding
		{
			get => Preferences.GetBoolean(nameof(HasSeenOnboarding), false);
			set => Preferences.Edit().PutBoolean(nameof(HasSeenOnboarding), value).Apply();
		}

		/// <summary>
		/// Null until the user has been asked.
		/// </summary>
		public static bool? HasReviewedSharingSettings
		{
			get => Preferences.Contains(nameof(HasReviewedSharingSettings)) ? Preferences.GetBoolean(nameof(HasReviewedSharingSettings), false) : (bool?)null;
			set
			{
				var editor = Preferences.Edit();
				if (value.HasValue)
				{
					editor.PutBoolean(nameof(HasReviewedSharingSettings), value.Value);
				}
				else
				{
					editor.Remove(nameof(HasReviewedSharingSettings));
				}
				editor.Apply();
			}
		}

		/// <summary>
		/// Mapbox telemetry is on until the user turns it off. Each change is handed to the Mapbox
		/// SDK's telemetry, as the stored choice is when the app starts (<see cref="ApplyMGLMapboxMetrics"/>).
		/// </summary>
		public static bool MGLMapboxMetricsEnabled
		{
			get => Preferences.GetBoolean(nameof(MGLMapboxMetricsEnabled), true);
			set
			{
				Preferences.Edit().PutBoolean(nameof(MGLMapboxMetricsEnabled), value).Apply();
				ApplyMGLMapboxMetrics();
			}
		}

		public static void ApplyMGLMapboxMetrics()
		{
			if (MGLMapboxMetricsEnabled)
			{
				Com.Mapbox.Mapboxsdk.Maps.Telemetry.EnableOnUserRequest();
			}
			else
			{
				Com.Mapbox.Mapboxsdk.Maps.Telemetry.DisableOnUserRequest();
			}
		}

		/// <summary>
		/// This install's id, made the first time it is read and kept from then on.
		/// </summary>
		public static string AppInstallUUID
		{
			get
			{
				var uuid = Preferences.GetString(nameof(AppInstallUUID), null);
				if (string.IsNullOrEmpty(uuid))
				{
					uuid = Guid.NewGuid().ToString();
					Preferences.Edit().PutString(nameof(AppInstallUUID), uuid).Apply();
				}
				return uuid;
			}
		}

		/// <summary>
		/// The last known position of the user; 0 when unknown.
		/// </summary>
		public static double UserLatitude
		{
			get => GetDouble(nameof(UserLatitude));
			set => SetDouble(nameof(UserLatitude), value);
		}

		public static double UserLongitude
		{
			get => GetDouble(nameof(UserLongitude));
			set => SetDouble(nameof(UserLongitude), value);
		}

		static double GetDouble(string key)
		{
			var text = Preferences.GetString(key, null);
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
		}

		static void SetDouble(string key, double value)
		{
			Preferences.Edit().PutString(key, value.ToString("R", CultureInfo.InvariantCulture)).Apply();
		}
	}
}
