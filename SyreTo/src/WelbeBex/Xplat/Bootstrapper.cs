using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace WelbeBex.Xplat
{
	/// <summary>
	/// The kit's services: a persistent settings store and information about the app.
	/// </summary>
	public static class Bootstrapper
	{
		public static SettingsStore SettingsStore { get; } = new SettingsStore();

		public static AppInformation AppInfo { get; } = new AppInformation();
	}

	/// <summary>
	/// Key-value settings kept in the app's shared preferences, so they last across launches.
	/// </summary>
	public class SettingsStore
	{
		const string PreferencesName = "WelbeBex.Xplat.Settings";

		static ISharedPreferences Preferences =>
			Application.Context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);

		/// <summary>
		/// The stored value, or the default when the key has never been set.
		/// </summary>
		public bool? GetBool(string key, bool defaultValue)
		{
			return Preferences.GetBoolean(key, defaultValue);
		}

		/// <summary>
		/// Stores the value. With synchronise the write reaches storage before this returns;
		/// otherwise it is written in the background.
		/// </summary>
		public void SetBool(string key, bool value, bool synchronise)
		{
			var editor = Preferences.Edit().PutBoolean(key, value);
			if (synchronise)
			{
				editor.Commit();
			}
			else
			{
				editor.Apply();
			}
		}
	}

	public class AppInformation
	{
		/// <summary>
		/// The app's version name from its package, or else the version of the app's assembly.
		/// </summary>
		public string Version()
		{
			var context = Application.Context;
			if (context != null)
			{
				try
				{
					var info = context.PackageManager.GetPackageInfo(context.PackageName, (PackageInfoFlags)0);
					if (!string.IsNullOrEmpty(info?.VersionName))
					{
						return info.VersionName;
					}
				}
				catch (PackageManager.NameNotFoundException)
				{
				}
			}
			return Assembly.GetExecutingAssembly().GetName().Version?.ToString();
		}
	}
}
