// Tests of the platform stand-in's device rules: the main thread, permissions, preferences,
// the activity lifecycle and services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using StandIn;
using Xunit;

namespace SyreTo.Tests
{
	[Collection("Device")]
	public class PlatformTests
	{
		static readonly List<string> log = new List<string>();

		static void Log(string entry)
		{
			lock (log)
				log.Add(entry);
		}

		static string[] Logged()
		{
			lock (log)
			{
				var copy = log.ToArray();
				log.Clear();
				return copy;
			}
		}

		static void Fresh()
		{
			Device.Reset();
			Logged();
		}

		[Application]
		public class TestApp : Application
		{
			public override void OnCreate() => Log("app.OnCreate");
		}

		[Activity(MainLauncher = true)]
		public class FirstActivity : Activity
		{
			protected override void OnCreate(Bundle b) => Log("first.OnCreate");
			protected override void OnRestart() => Log("first.OnRestart");
			protected override void OnStart() => Log("first.OnStart");
			protected override void OnResume() => Log("first.OnResume");
			protected override void OnPause() => Log("first.OnPause");
			protected override void OnStop() => Log("first.OnStop");
			protected override void OnDestroy() => Log("first.OnDestroy");
			protected override void OnActivityResult(int code, Result result, Intent data) => Log("first.OnActivityResult " + code + " " + result);

			public override void OnRequestPermissionsResult(int code, string[] permissions, Permission[] results)
			{
				for (int i = 0; i < permissions.Length; i++)
					Log(permissions[i] + "=" + results[i]);
			}
		}

		public class SecondActivity : Activity
		{
			protected override void OnCreate(Bundle b) => Log("second.OnCreate");
			protected override void OnResume() => Log("second.OnResume");
			protected override void OnDestroy() => Log("second.OnDestroy");
		}

		[Fact]
		public async Task Await_continues_on_the_main_thread_and_PostDelayed_waits()
		{
			Fresh();
			var task = Device.Run(async () =>
			{
				await Task.Run(() => Thread.Sleep(10));
				return Device.IsMainThread;
			});
			Assert.True(await task.WaitAsync(TimeSpan.FromSeconds(5)));

			var watch = System.Diagnostics.Stopwatch.StartNew();
			long ranAfter = -1;
			bool onMain = false;
			new Handler(Looper.MainLooper).PostDelayed(() =>
			{
				ranAfter = watch.ElapsedMilliseconds;
				onMain = Device.IsMainThread;
			}, 100);
			Thread.Sleep(150);
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			Assert.True(ranAfter >= 100, "ran after " + ranAfter + " ms");
			Assert.True(onMain);
		}

		[Fact]
		public void A_permission_is_granted_only_when_declared_and_allowed()
		{
			Fresh();
			var manifest = Path.Combine(Device.DataDirectory, "AndroidManifest.xml");
			File.WriteAllText(manifest, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"test.app\">"
				+ "<uses-permission android:name=\"android.permission.CAMERA\" /></manifest>");
			Device.ManifestPath = manifest;
			try
			{
				Device.Launch(typeof(PlatformTests).Assembly, typeof(FirstActivity));
				var activity = Device.CurrentActivity;
				var both = new[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.AccessFineLocation };

				Device.Run(() => activity.RequestPermissions(both, 7));
				Assert.Equal(7, Device.PendingPermissions.RequestCode);
				Logged();
				Device.AnswerPermissions(true);
				Assert.Equal(new[] { "android.permission.CAMERA=Granted", "android.permission.ACCESS_FINE_LOCATION=Denied" }, Logged());
				Assert.Equal(Permission.Granted, activity.CheckSelfPermission(Android.Manifest.Permission.Camera));
				Assert.False(Device.IsGranted(Android.Manifest.Permission.AccessFineLocation));

				// Declared but denied by the user.
				Device.Reset();
				Device.ManifestPath = manifest;
				Device.Launch(typeof(PlatformTests).Assembly, typeof(FirstActivity));
				Device.Run(() => Device.CurrentActivity.RequestPermissions(new[] { Android.Manifest.Permission.Camera }, 8));
				Logged();
				Device.AnswerPermissions(false);
				Assert.Equal(new[] { "android.permission.CAMERA=Denied" }, Logged());
				Assert.Null(Device.PendingPermissions);
			}
			finally
			{
				Device.ManifestPath = null;
			}
		}

		[Fact]
		public void Shared_preferences_are_kept_across_a_restart()
		{
			Fresh();
			var folder = Device.DataDirectory;
			Device.Launch(typeof(PlatformTests).Assembly, typeof(FirstActivity));
			var editor = Device.Application.GetSharedPreferences("settings", FileCreationMode.Private).Edit();
			editor.PutString("name", "hail").PutBoolean("on", true).Apply();

			Device.Reset();
			Device.DataDirectory = folder;
			Device.Launch(typeof(PlatformTests).Assembly, typeof(FirstActivity));
			var prefs = Device.Application.GetSharedPreferences("settings", FileCreationMode.Private);
			Assert.Equal("hail", prefs.GetString("name", null));
			Assert.True(prefs.GetBoolean("on", false));
			Assert.Throws<Java.Lang.ClassCastException>(() => prefs.GetBoolean("name", false));
			prefs.Edit().Remove("name").Commit();
			Assert.False(prefs.Contains("name"));
		}

		[Fact]
		public void Launch_runs_the_lifecycle_and_results_come_back()
		{
			Fresh();
			Device.Launch(typeof(PlatformTests).Assembly, typeof(FirstActivity));
			Assert.Equal(new[] { "app.OnCreate", "first.OnCreate", "first.OnStart", "first.OnResume" }, Logged());
			var first = Device.CurrentActivity;
			Assert.IsType<FirstActivity>(first);

			Device.Background();
			Device.Foreground();
			Assert.Equal(new[] { "first.OnPause", "first.OnStop", "first.OnRestart", "first.OnStart", "first.OnResume" }, Logged());

			// An app activity for a result; a link is another app's, so it is recorded.
			Device.Run(() => first.StartActivityForResult(new Intent(first, typeof(SecondActivity)), 5));
			Device.Run(() => first.StartActivity(new Intent(Intent.ActionView).SetData(Android.Net.Uri.Parse("mailto:a@b.c"))));
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			var second = Device.CurrentActivity;
			Assert.IsType<SecondActivity>(second);
			Assert.Equal("mailto:a@b.c", Device.StartedIntents[0].DataString);
			Assert.Equal(new[] { "first.OnPause", "second.OnCreate", "second.OnResume", "first.OnStop" }, Logged());

			Device.Run(() =>
			{
				second.SetResult(Result.Ok);
				second.Finish();
			});
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			Assert.Equal(new[] { "first.OnRestart", "first.OnStart", "first.OnActivityResult 5 Ok", "first.OnResume", "second.OnDestroy" }, Logged());

			Device.Back();
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			Assert.Equal(new[] { "first.OnPause", "first.OnStop", "first.OnDestroy" }, Logged());
			Assert.Null(Device.CurrentActivity);
			Assert.Empty(Device.Crashes);
		}

		public class Worker : IntentService
		{
			public static readonly Binder TheBinder = new Binder();

			public Worker() : base("worker")
			{
			}

			protected override void OnHandleIntent(Intent intent) => Log("handled off main: " + !Device.IsMainThread);
			public override IBinder OnBind(Intent intent) => TheBinder;
			public override void OnDestroy() => Log("destroyed");
		}

		class Connection : Java.Lang.Object, IServiceConnection
		{
			public void OnServiceConnected(ComponentName name, IBinder service) => Log("connected " + (service == Worker.TheBinder));
			public void OnServiceDisconnected(ComponentName name) => Log("disconnected");
		}

		[Fact]
		public void An_intent_service_works_off_the_main_thread_and_stops_when_done()
		{
			Fresh();
			Device.Launch(typeof(PlatformTests).Assembly, typeof(FirstActivity));
			Logged();
			var app = Device.Application;
			Device.Run(() =>
			{
				app.StartService(new Intent(app, typeof(Worker)));
				app.BindService(new Intent(app, typeof(Worker)), new Connection(), Bind.NotForeground);
			});
			Assert.True(Device.Idle(TimeSpan.FromSeconds(5)));
			// A binding without AutoCreate does not keep the service once it stops itself.
			var entries = Logged();
			Assert.Equal(4, entries.Length);
			Assert.Contains("connected True", entries);
			Assert.Contains("handled off main: True", entries);
			Assert.Equal(new[] { "destroyed", "disconnected" }, entries[2..]);
		}

		[Fact]
		public void Exif_tags_and_size_are_read_from_a_jpeg()
		{
			var tiff = "4D4D002A00000008" + "0002" + "0112000300000001" + "00060000" + "010F000200000004" + "41626300" + "00000000";
			var jpeg = Convert.FromHexString("FFD8" + "FFE1002E" + "457869660000" + tiff
				+ "FFC00011" + "08" + "0010" + "0020" + "03" + "011100021100031100" + "FFD9");
			var path = Path.Combine(Path.GetTempPath(), "exif-" + Guid.NewGuid().ToString("N") + ".jpg");
			File.WriteAllBytes(path, jpeg);
			var exif = new Android.Media.ExifInterface(path);
			File.Delete(path);
			Assert.Equal(6, exif.GetAttributeInt(Android.Media.ExifInterface.TagOrientation, 1));
			Assert.Equal("Abc", exif.GetAttribute(Android.Media.ExifInterface.TagMake));
			Assert.Equal("32", exif.GetAttribute(Android.Media.ExifInterface.TagImageWidth));
			Assert.Equal("16", exif.GetAttribute(Android.Media.ExifInterface.TagImageLength));
			Assert.Null(exif.GetAttribute(Android.Media.ExifInterface.TagGpsLatitude));
			Assert.Equal(1, exif.GetAttributeInt(Android.Media.ExifInterface.TagFlash, 1));
		}
	}
}
