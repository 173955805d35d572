using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using SyreToApi;
using Xunit;

namespace SyreTo.Tests
{
	/// <summary>
	/// A phone with the app installed afresh. On a phone each start of the app is a new process, so
	/// the app's statics (LocationManager, DeviceManager...) begin anew; here the app, the device
	/// stand-in and the runner are loaded into a load context of their own for that.
	/// </summary>
	sealed class Phone
	{
		// SkiaSharp stays shared: its native library calls back into one managed copy only.
		static readonly string[] Own = { "Device", "SyreTo", "Mono.Android", "CameraView", "MapboxSdk.Plugins.LocationLayer", "Serilog", "Xamarin.Essentials" };

		readonly Process process = new Process();
		readonly object runner;

		/// <summary>A phone whose storage is <paramref name="dataDirectory"/> (another process of the same install), or new storage.</summary>
		public Phone(string dataDirectory = null)
		{
			if(dataDirectory != null)
			{
				Set("StandIn.Device", "DataDirectory", dataDirectory);
			}
			runner = Activator.CreateInstance(process.LoadFromAssemblyName(new AssemblyName("Device")).GetType("StandIn.DeviceRunner"));
		}

		public string Launch() => (string)Call(runner, "Launch");

		public string Execute(string line) => (string)Call(runner, "Execute", line);

		/// <summary>A static property of the device (StandIn.Device, the Mapbox stand-in) or the app (SyreTo.Settings...).</summary>
		public object Get(string type, string property) => Type(type).GetProperty(property).GetValue(null);

		/// <summary>Sets a static property or field of the device or the app.</summary>
		public void Set(string type, string member, object value)
		{
			var property = Type(type).GetProperty(member);
			if(property != null)
			{
				property.SetValue(null, value);
			}
			else
			{
				Type(type).GetField(member).SetValue(null, value);
			}
		}

		/// <summary>The process ends: the device forgets it (its storage stays where it was).</summary>
		public void Reset() => Call(null, "Reset", Type("StandIn.Device"));

		Type Type(string name) => process.LoadFromAssemblyName(new AssemblyName(name.StartsWith("StandIn") || name.StartsWith("Com.Mapbox") ? "Mono.Android" : "SyreTo")).GetType(name, true);

		static object Call(object target, string method, object argument = null)
		{
			var type = target?.GetType() ?? (Type)argument;
			var arguments = target == null || argument == null ? new object[0] : new[] { argument };
			try
			{
				return type.GetMethod(method, arguments.Select(a => a.GetType()).ToArray()).Invoke(target, arguments);
			}
			catch(TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		sealed class Process : AssemblyLoadContext
		{
			protected override Assembly Load(AssemblyName name) =>
				Own.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
		}
	}

	/// <summary>
	/// The app's jobs (shared/gaps/jobs.md, J1-J24), each from MainActivity on a fresh phone,
	/// driven through the device runner's commands against the API replacement on a free port.
	/// </summary>
	[Collection("Device")]
	public class JobTests : IAsyncLifetime
	{
		const string Sydney = "-33.8688 151.2093";

		WebApplication server;
		string url;
		Phone device = new Phone();

		ApiStore Store => ApiServer.Store(server);

		public async Task InitializeAsync()
		{
			server = await ApiServer.StartAsync("http://127.0.0.1:0");
			url = server.Urls.First();
			Environment.SetEnvironmentVariable("SYRETO_API_URL", url);
		}

		public async Task DisposeAsync()
		{
			device.Reset();
			await server.DisposeAsync();
		}

		// ---- helpers

		/// <summary>Runs the commands; each must not answer with an error.</summary>
		string Do(params string[] commands)
		{
			var output = new StringBuilder();
			foreach(var command in commands)
			{
				var answer = device.Execute(command);
				Assert.False(answer.StartsWith("error"), command + " -> " + answer);
				output.AppendLine(answer);
			}
			return output.ToString();
		}

		string Screen() => device.Execute("screen");

		/// <summary>First launch: onboarding OK, the location prompt answered, and (allowed) a fix in Sydney.</summary>
		string Start(bool allowLocation = true, bool fix = true)
		{
			device.Launch();
			Do("tap OK", allowLocation ? "allow" : "deny");
			if(allowLocation && fix)
			{
				Do("location " + Sydney);
			}
			return Screen();
		}

		/// <summary>Taps the view on the line after the line with TEXT whose type is TYPE (a switch beside its label).</summary>
		string TapAfter(string text, string type)
		{
			var lines = Screen().Split('\n');
			var from = Array.FindIndex(lines, l => l.Contains(text));
			Assert.True(from >= 0, text + " is not on the screen");
			var match = lines.Skip(from).Select(l => Regex.Match(l, @"@(\d+) " + type + @"\b")).First(m => m.Success);
			return Do("tap @" + match.Groups[1].Value);
		}

		/// <summary>Reports hail (default size) without a photo and with a comment; the success alert stays open.</summary>
		void ReportHail()
		{
			Do("tap add_button_up", "tap add_event_hail", "wait 1", "tap NEXT", "allow", "tap SKIP");
			Do("type Describe what = Golf balls", "tap SUBMIT");
		}

		/// <summary>Waits up to 15 s for the condition; fails with <paramref name="what"/> if it does not come true.</summary>
		internal static void Eventually(Func<bool> condition, string what)
		{
			var until = DateTime.UtcNow.AddSeconds(15);
			while(!condition())
			{
				Assert.True(DateTime.UtcNow < until, what);
				Thread.Sleep(100);
			}
		}

		/// <summary>Runs the test with the process's local time zone (TZ) set to <paramref name="zone"/>.</summary>
		internal static async Task InTimeZone(string zone, Func<Task> test)
		{
			var previous = Environment.GetEnvironmentVariable("TZ");
			Environment.SetEnvironmentVariable("TZ", zone);
			TimeZoneInfo.ClearCachedData();
			try
			{
				await test();
			}
			finally
			{
				Environment.SetEnvironmentVariable("TZ", previous);
				TimeZoneInfo.ClearCachedData();
			}
		}

		JsonObject ThisDevice() => Store.Device((string)device.Get("SyreTo.Settings", "AppInstallUUID"));

		async Task PostReport(int type, double latitude, double longitude)
		{
			using var client = new HttpClient();
			var body = FormattableString.Invariant($"{{\"type\":{type},\"latitude\":{latitude},\"longitude\":{longitude},\"comments\":null,\"deviceID\":\"other\",\"details\":[]}}");
			var response = await client.PostAsync(url + "/weather-reports", new StringContent(body, Encoding.UTF8, "application/json"));
			response.EnsureSuccessStatusCode();
		}

		static string Picture() => Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", "about_logo.png");

		// ---- J1, J2

		[Fact]
		public void J1_FirstLaunchShowsOnboardingUntilOK()
		{
			device.Launch();
			var screen = Screen();
			Assert.Contains("dialog AlertDialog", screen);
			Assert.Contains("Each marker shows a report.", screen);
			Do("tap OK");
			Assert.True((bool)device.Get("SyreTo.Settings", "HasSeenOnboarding"));
			Do("allow");
			Assert.DoesNotContain("dialog", Screen());
		}

		[Fact]
		public void J2_AllowedLocationCentresTheMapOnMe()
		{
			var screen = Start();
			Assert.Contains("map camera -33.8688,151.2093 zoom 6", screen);
			Assert.Contains("location layer at -33.8688,151.2093", screen);
		}

		[Fact]
		public void J2_RefusedLocationLeavesTheDefaultMap()
		{
			var screen = Start(allowLocation: false);
			Assert.Contains("map camera -25.2744,133.7751 zoom 2.5", screen);
		}

		// ---- J3, J4, J5

		[Fact]
		public Task J3_ReportsShowAsMarkersTitledWithTheirTime() => InTimeZone("Australia/Sydney", async () =>
		{
			for(int type = 1; type <= 5; type++)
			{
				await PostReport(type, -33 - type, 151);
			}
			var screen = Start();
			var time = DateTime.Parse((string)Store.Report(1)["timestamp"]["iso8601"]).ToLocalTime().ToString("HH:mm");
			Assert.Equal(5, Regex.Matches(screen, "marker \"" + time + "\"").Count);
			Assert.Contains("at -38,151", screen);
			// Reports just made are the newest: full size (half the small icon: 10 dp) in any zone.
			Assert.Equal(5, Regex.Matches(screen, "icon 27x27").Count);
		});

		[Fact]
		public async Task J4_RefreshShowsNewReports()
		{
			var screen = Start();
			Assert.DoesNotContain("marker", screen);
			await PostReport(2, -34, 150);
			Do("tap refresh");
			Assert.Contains("at -34,150", Screen());
		}

		[Fact]
		public void J5_ShareAPictureOfTheMap()
		{
			Start();
			Do("tap share_map_android", "wait 1.5");
			var screen = Screen();
			Assert.Contains("act=android.intent.action.SEND typ=image/png", screen);
			Assert.Contains("syreto_map.png", screen);
			Assert.DoesNotContain("Generating image", screen);
			Assert.True(File.Exists(Path.Combine((string)device.Get("StandIn.Device", "DataDirectory"), "cache", "syreto_map.png")));
		}

		// ---- J6, J7, J8

		[Fact]
		public void J6_AddMenuOpensAndCloses()
		{
			Start();
			Do("tap add_button_up");
			Assert.Contains("What are you seeing?", Screen());
			Do("tap add_button_up");
			Eventually(() => !Screen().Contains("What are you seeing?"), "the add menu did not close");
		}

		[Fact]
		public void J7_HailReportSendsTheSizeOnTheRuler()
		{
			Start();
			Do("tap add_button_up", "tap add_event_hail", "wait 1");
			Assert.Contains("\"1.4cm\"", Screen());
			Do("drag HorizontalScrollView -300 0");
			var size = Regex.Match(Screen(), "\"(\\d\\.\\d)cm\"").Groups[1].Value;
			Assert.NotEqual("1.4", size);
			Do("tap NEXT", "allow", "tap SKIP", "tap SUBMIT");
			var report = Store.Report(1);
			Assert.Equal(1, (int)report["type"]);
			Assert.Equal("How big was the hail?", (string)report["details"][0]["question"]);
			var sent = float.Parse(((string)report["details"][0]["answer"]).Replace("cm", ""), System.Globalization.CultureInfo.InvariantCulture);
			Assert.Equal(size, sent.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
		}

		[Fact]
		public void J7_J8_NoLocationPermissionNoReport()
		{
			Start(allowLocation: false);
			Do("tap add_button_up", "tap add_event_hail");
			Assert.Contains("Unable to Locate You", Screen());
			Do("tap OK", "tap add_event_flood");
			Assert.Contains("Unable to Locate You", Screen());
		}

		[Fact]
		public void J8_FloodWindAndRainSendTheChosenAnswer()
		{
			Start();
			Do("tap add_button_up", "tap add_event_flood", "tap Road flooded", "allow", "tap SKIP", "tap SUBMIT", "tap Not now", "tap No");
			// A later launch keeps what was granted: no prompt comes again.
			Restart();
			Do("location " + Sydney, "tap add_button_up", "tap add_event_wind", "tap 2-7cm", "tap SKIP", "tap SUBMIT", "tap Not now");
			Do("tap add_button_up", "tap add_event_rain", "tap Torrential", "tap SKIP", "tap SUBMIT", "tap Not now");
			Assert.Equal("Road flooded", (string)Store.Report(1)["details"][0]["answer"]);
			Assert.Equal(2, (int)Store.Report(1)["type"]);
			Assert.StartsWith("2-7cm", (string)Store.Report(2)["details"][0]["answer"]);
			Assert.Equal(3, (int)Store.Report(2)["type"]);
			Assert.Equal("Torrential", (string)Store.Report(3)["details"][0]["answer"]);
			Assert.Equal(5, (int)Store.Report(3)["type"]);
		}

		// ---- J9, J10, J24

		[Fact]
		public void J9_J10_J24_PhotoIsTakenSentAndUploaded()
		{
			Start();
			Do("tap add_button_up", "tap add_event_hail", "tap NEXT", "allow", "camera " + Picture(), "tap camera_shutter_up");
			Assert.Contains("Add a Comment", Screen());
			Do("type Describe what = Golf balls", "tap SUBMIT");
			var screen = Screen();
			Assert.Contains("Weather report submitted successfully", screen);
			Assert.Equal("Golf balls", (string)Store.Report(1)["comments"]);
			Eventually(() => Store.Photo(1) != null, "the photo was not uploaded");
			Assert.Equal("image/jpeg", Store.Photo(1).Value.ContentType);
		}

		[Fact]
		public void J9_CameraRefusedExplainsSettingsGrantItAndSkipStillWorks()
		{
			Start();
			Do("tap add_button_up", "tap add_event_hail", "tap NEXT", "deny");
			Assert.Contains("SyreTo needs access to the camera", Screen());
			Do("tap Go to Settings");
			Assert.Contains("MANAGE_ALL_APPLICATIONS_SETTINGS", Screen());
			Do("background", "allow camera", "foreground");
			Assert.Contains("camera_shutter_up", Screen());
			Do("tap SKIP");
			Assert.Contains("Add a Comment", Screen());
		}

		[Fact]
		public void J10_NoFixNoReport()
		{
			Start(fix: false);
			Do("tap add_button_up", "tap add_event_hail", "tap NEXT", "allow", "tap SKIP", "tap SUBMIT");
			Assert.Contains("unable to get a fix", Screen());
			// A position from an earlier start is outdated: still no fix, no report.
			Do("tap OK", "location " + Sydney);
			Restart();
			Do("tap add_button_up", "tap add_event_hail", "tap NEXT", "tap SKIP", "tap SUBMIT");
			Assert.Contains("unable to get a fix", Screen());
			Assert.Empty(Store.AllReports());
		}

		/// <summary>The next start of the app, with the same storage, as a new process.</summary>
		void Restart()
		{
			var storage = (string)device.Get("StandIn.Device", "DataDirectory");
			device.Reset();
			device = new Phone(storage);
			device.Launch();
		}

		[Fact]
		public async Task J24_FailedPhotoUploadIsRetriedWhenTheAppStartsAgain()
		{
			Start();
			// Uploads on mobile data are not allowed in this session: the photo is queued.
			device.Set("WelbeBex.Uploader.Uploader", "AllowUploadsOnMobileData", false);
			Do("tap add_button_up", "tap add_event_hail", "tap NEXT", "allow", "camera " + Picture(), "tap camera_shutter_up", "tap SUBMIT", "wait 1");
			Assert.NotNull(Store.Report(1));
			Assert.Null(Store.Photo(1));
			var storage = (string)device.Get("StandIn.Device", "DataDirectory");
			// The next start tries it, but the server is down: the upload fails and stays queued.
			var store = Store;
			await server.StopAsync();
			Restart();
			Do("wait 2");
			Assert.Null(store.Photo(1));
			Assert.NotEmpty(Directory.GetFiles(Path.Combine(storage, "cache"), "*.upload", SearchOption.AllDirectories));
			// The start after that, with the server back, uploads it.
			await server.DisposeAsync();
			server = await ApiServer.StartAsync(url, store);
			Restart();
			Eventually(() => store.Photo(1) != null, "the photo was not retried");
			Eventually(() => Directory.GetFiles(Path.Combine(storage, "cache"), "*.upload", SearchOption.AllDirectories).Length == 0, "the cached copy stayed");
		}

		// ---- J11, J12, J13

		[Fact]
		public void J11_ShareMyReportsLink()
		{
			Start();
			ReportHail();
			Do("tap Share", "wait 1.5");
			Assert.Contains("android.intent.extra.TEXT=" + url + "/weather-reports/1", Screen());
		}

		[Fact]
		public void J12_AfterTheFirstReportIDecideOnSharing()
		{
			Start();
			ReportHail();
			Do("tap Not now");
			Assert.Contains("Allow access to your reports?", Screen());
			Do("tap Yes");
			Eventually(() => (bool?)ThisDevice()?["shareReportDataEnabled"] == true, "the sharing choice was not sent");
			Assert.True((bool)ThisDevice()["shareImageDataEnabled"]);
		}

		[Fact]
		public void J13_CancelOrGoBackAStep()
		{
			Start();
			Do("tap add_button_up", "tap add_event_flood", "tap Road flooded", "allow");
			Assert.Contains("Add a Photo", Screen());
			Do("back");
			Assert.Contains("HOW SEVERE IS THE FLOODING?", Screen());
			Do("tap close_button");
			var screen = Screen();
			Assert.DoesNotContain("HOW SEVERE", screen);
			Assert.Contains("add_button_up", screen);
			Assert.Empty(Store.AllReports());
		}

		// ---- J14 - J17

		[Fact]
		public void J14_J15_J16_AboutWithContactAndLinks()
		{
			Start();
			Do("tap info_button");
			var screen = Screen();
			Assert.Contains("About SyreTo", screen);
			Assert.Contains("Who Is Behind SyreTo", screen);
			Do("tap team@syreto.example", "tap © Mapbox", "tap © OpenStreetMap", "tap Improve this Map", "tap Tap this message");
			screen = Screen();
			Assert.Contains("dat=mailto:team@syreto.example", screen);
			Assert.Contains("dat=https://www.mapbox.com/about/maps/", screen);
			Assert.Contains("dat=http://www.openstreetmap.org/copyright", screen);
			Assert.Contains("dat=https://www.mapbox.com/map-feedback/", screen);
			Assert.Contains("dat=https://www.mapbox.com/telemetry/", screen);
		}

		[Fact]
		public void J17_TelemetrySwitchIsKeptAndReachesMapbox()
		{
			Start();
			Do("tap info_button");
			Assert.Contains("XToggleSwitch checked", Screen());
			TapAfter("Enable Mapbox Telemetry", "XToggleSwitch");
			Assert.False((bool)device.Get("SyreTo.Settings", "MGLMapboxMetricsEnabled"));
			Assert.Equal(false, device.Get("Com.Mapbox.Mapboxsdk.Maps.Telemetry", "UserRequestState"));
			Restart();
			Assert.Equal(false, device.Get("Com.Mapbox.Mapboxsdk.Maps.Telemetry", "UserRequestState"));
			Do("tap info_button");
			Assert.Contains("XToggleSwitch unchecked", Screen());
			TapAfter("Enable Mapbox Telemetry", "XToggleSwitch");
			Assert.Equal(true, device.Get("Com.Mapbox.Mapboxsdk.Maps.Telemetry", "UserRequestState"));
		}

		// ---- J18 - J21

		[Fact]
		public void J18_J19_NotificationsForAChosenArea()
		{
			Start();
			Do("tap info_button", "tap Settings");
			Assert.Contains("within 50 km of your location", Screen());
			TapAfter("NOTIFICATIONS", "XToggleSwitch");
			Do("tap Location");
			Assert.Contains("Choose Location", Screen());
			Assert.Contains("map camera -33.8688,151.2093 zoom 10", Screen());
			Do("drag MapView -300 0", "tap SELECT LOCATION", "tap close_button");
			Eventually(() => (bool?)ThisDevice()?["notificationsAtLocationEnabled"] == true, "notifications were not turned on");
			var longitude = (double)ThisDevice()["notificationLocationLongitude"];
			Assert.True(longitude > 151.22, "the chosen area is not where the map was dragged: " + longitude);
		}

		[Fact]
		public void J20_ImageSharingWithTwitterCredit()
		{
			Start();
			Do("tap info_button", "tap Settings");
			Assert.DoesNotContain("TWITTER HANDLE", Screen());
			TapAfter("ALLOW IMAGE ACCESS", "XToggleSwitch");
			Do("type @yourtwitterhandle = @stormchaser", "back", "tap close_button");
			Eventually(() => (string)ThisDevice()?["twitterUsername"] == "@stormchaser", "the handle was not sent");
			Assert.True((bool)ThisDevice()["shareImageDataEnabled"]);
			Assert.False((bool)ThisDevice()["shareReportDataEnabled"]);
		}

		[Fact]
		public void J23_DeviceAndPushTokenStayKnownToTheServerAcrossLaunches()
		{
			Start();
			// The map appears again (About closes): the phone registers again, its push token with it.
			Do("tap info_button", "tap close_button");
			Assert.Equal(1, (int)ThisDevice()["platform"]);
			var token = (string)ThisDevice()["pushToken"];
			Assert.False(string.IsNullOrEmpty(token), "the push token was lost");
			Do("tap info_button", "tap Settings");
			TapAfter("NOTIFICATIONS", "XToggleSwitch");
			Do("back");
			Eventually(() => (bool?)ThisDevice()?["notificationsAtLocationEnabled"] == true, "notifications were not turned on");
			// The next start registers again, with none of this: the server keeps what it knows.
			Restart();
			Do("location " + Sydney, "tap info_button", "longtap 1.0");
			Assert.True((bool)ThisDevice()["notificationsAtLocationEnabled"], "the notifications choice was lost");
			Assert.Equal(token, (string)ThisDevice()["pushToken"]);
			Assert.Contains("\"" + token + "\"", Screen());
		}

		[Fact]
		public void J21_PushTokenIsShownAndCopied()
		{
			Start();
			Do("tap info_button", "longtap 1.0");
			var token = (string)ThisDevice()["pushToken"];
			var screen = Screen();
			Assert.True(screen.Contains("\"" + token + "\""), "the token dialog does not show " + token + ":\n" + screen.Substring(screen.IndexOf("dialog")));
			Do("tap Copy");
			Assert.Equal(token, device.Get("StandIn.Device", "Clipboard"));
		}

		// ---- J22

		[Fact]
		public void J22_PushAlertOpensTheApp()
		{
			Start();
			Do("background", "push message=Hail reported 3 km from you");
			Assert.Contains("notification 0: SyreTo: Hail reported 3 km from you", Screen());
			Do("tap Hail reported 3 km");
			Assert.False((bool)device.Get("StandIn.Device", "IsInBackground"));
			Assert.Contains("activity MainActivity", Screen());
		}
	}
}
