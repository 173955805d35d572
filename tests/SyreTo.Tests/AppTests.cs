/*
 * Runs the app's HTTP client and a few app parts against an in-process API server. ApiFixture
 * starts that server once per test class and keeps it until the class ends. The constructor calls
 * Use before each test: it sets SYRETO_API_URL and relaunches the app on StandIn.Device only when
 * something else is running there. Tests call HTTPClient and then read the server's ApiStore to
 * see what actually arrived. The rest check resources, strings and timestamp parsing by
 * reflection. The "Device" collection keeps these tests from running at the same time as other
 * classes that share the device and that variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using SyreTo.Controllers;
using SyreTo.Models;
using SyreTo.Models.Data;
using SyreToApi;
using Xunit;

namespace SyreTo.Tests
{
	/// <summary>
	/// The API replacement on a free port, SYRETO_API_URL pointing at it, and the app launched on
	/// the device (its Application gives Settings their storage).
	/// </summary>
	public sealed class ApiFixture : IAsyncLifetime
	{
		/// <summary>
		/// The running server; it is disposed in DisposeAsync when the class's tests are done.
		/// </summary>
		public WebApplication Server { get; private set; }

		/// <summary>
		/// The first bound URL, which holds the port the OS actually chose; it serves both as
		/// SYRETO_API_URL and as the prefix of the expected share URLs.
		/// </summary>
		public string BaseURL { get; private set; }

		/// <summary>
		/// Read from the server on each access, so tests see exactly what the server stored.
		/// </summary>
		public ApiStore Store => ApiServer.Store(Server);

		public async Task InitializeAsync()
		{
			// Port 0 makes the OS pick a free port, so no fixed port can clash.
			Server = await ApiServer.StartAsync("http://127.0.0.1:0");
			BaseURL = Server.Urls.First();
		}

		/// <summary>
		/// Points the app at this server and makes sure the app runs (other tests may have reset the device).
		/// </summary>
		public void Use()
		{
			Environment.SetEnvironmentVariable("SYRETO_API_URL", BaseURL);
			// Relaunches only when the device runs something other than App, for example after
			// another class reset it; otherwise the running app and its Settings storage stay, and
			// AppInstallUUID stays the same between tests.
			if (!(StandIn.Device.Application is App))
			{
				StandIn.Device.Reset();
				StandIn.Device.Launch(typeof(App).Assembly);
				StandIn.Device.Idle(TimeSpan.FromSeconds(10));
			}
		}

		public async Task DisposeAsync()
		{
			await Server.DisposeAsync();
		}
	}

	/// <summary>
	/// HTTPClient against the API replacement, and the app's parts that the jobs rest on. The device and SYRETO_API_URL are process-wide, hence the collection.
	/// </summary>
	[Collection("Device")]
	public class AppTests : IClassFixture<ApiFixture>
	{
		readonly ApiFixture api;

		/// <summary>
		/// xUnit builds a new instance for each test, so Use runs before every test and restores a
		/// URL that an earlier test changed.
		/// </summary>
		public AppTests(ApiFixture api)
		{
			this.api = api;
			api.Use();
		}

		/// <summary>
		/// Value 2.5 with Unit "cm" is what the report test expects back as the answer "2.50cm".
		/// </summary>
		static SingleValueWeatherEvent Hail(string comment) => new SingleValueWeatherEvent
		{
			Type = WeatherEventType.Hail,
			Question = "How big was the hail?",
			Unit = "cm",
			Value = 2.5f,
			Latitude = -33.86f,
			Longitude = 151.21f,
			Comment = comment,
		};

		[Fact]
		public async Task ReportedEventComesBackInTheListWithItsShareURL()
		{
			var report = await HTTPClient.ReportWeatherEvent(Hail("Hail on the harbour"));

			Assert.NotNull(report.ID);
			Assert.Equal($"{api.BaseURL}/weather-reports/{report.ID}", report.ShareURL);
			// Read as local time in a zone away from UTC, the timestamp would be off by hours
			// instead of under a minute.
			Assert.True(Math.Abs((DateTime.UtcNow - report.Timestamp).TotalMinutes) < 1, "timestamp is now, read as UTC");

			var listed = (await HTTPClient.GetAllWeatherReports()).Single(r => r.ID == report.ID);
			Assert.Equal(report.ShareURL, listed.ShareURL);
			Assert.Equal(WeatherEventType.Hail, listed.Type);
			Assert.Equal("Hail on the harbour", listed.Comments);
			// The answer carries two decimals and then the unit: 2.5f and "cm" give "2.50cm".
			Assert.Equal("2.50cm", listed.Answers.Single());
			Assert.Equal(Settings.AppInstallUUID, listed.DeviceID);
			// Precision 3 compares the floats rounded to three decimals.
			Assert.Equal(-33.86f, listed.Latitude, 3);
		}

		[Fact]
		public async Task DeviceIsRegisteredThenUpdated()
		{
			// An id the server does not know yet: the running app has registered this install's.
			DeviceManager.Instance().DeviceConfiguration = new Device { DeviceID = "new-install", ShareReportDataEnabled = true, TwitterUsername = "stormwatcher" };

			// Registration sends DeviceManager's DeviceConfiguration and gets back the device as
			// the server holds it.
			var registered = await HTTPClient.RegisterDeviceAsync();
			Assert.Equal("new-install", registered.DeviceID);
			Assert.Equal(Device.DevicePlatform.Android, registered.Platform);
			Assert.True(registered.ShareReportDataEnabled);
			Assert.Equal("stormwatcher", registered.TwitterUsername);

			registered.NotificationsAtLocationEnabled = true;
			registered.NotificationsLatitude = -34.5f;
			registered.NotificationsLongitude = 150.25f;
			await HTTPClient.UpdateDeviceAsync(registered);

			// The store keeps the device as JSON under the server's field names (for example
			// notificationLocationLatitude), so these asserts check the client's mapping of each
			// property.
			var stored = api.Store.Device("new-install");
			Assert.True((bool)stored["notificationsAtLocationEnabled"]);
			Assert.Equal(-34.5, (double)stored["notificationLocationLatitude"], 3);
			Assert.Equal("stormwatcher", (string)stored["twitterUsername"]);
		}

		[Fact]
		public async Task PushTokenIsUpdatedForTheDevice()
		{
			// A Device with no ID set; the registered copy carries the ID under which the push
			// token is looked up.
			DeviceManager.Instance().DeviceConfiguration = new Device();
			var device = await HTTPClient.RegisterDeviceAsync();
			device.PushToken = "token-1";
			await HTTPClient.UpdateDevicePushTokenAsync(device);
			Assert.Equal("token-1", (string)api.Store.Device(device.DeviceID)["pushToken"]);
		}

		[Fact]
		public async Task UnreachableServerFailsInTheTaskWithAMessageForTheUser()
		{
			// The test relies on nothing accepting connections on this loopback port.
			Environment.SetEnvironmentVariable("SYRETO_API_URL", "http://127.0.0.1:9");
			try
			{
				// The call is started outside ThrowsAsync, so a synchronous throw would escape
				// here and fail the test; the exception must come through the returned task.
				var call = HTTPClient.UpdateDeviceAsync(new Device());
				var error = await Assert.ThrowsAsync<HttpRequestException>(() => call);
				Assert.Equal("The server could not be reached.", error.Message);
			}
			finally
			{
				// Restores the fixture's URL so that later tests reach the server again.
				api.Use();
			}
		}

		[Fact]
		public void LocationScreenLeftBeforeItsMapIsReadyKeepsTheSavedArea()
		{
			// The saved area that leaving the screen must not overwrite.
			DeviceManager.Instance().DeviceConfiguration = new Device { NotificationsLatitude = -34.5f, NotificationsLongitude = 150.25f };
			// The map is ready a message later: push and pop in one go leave before it.
			StandIn.Device.Run(() =>
			{
				var activity = (BaseActivity)StandIn.Device.CurrentActivity;
				var navigation = new NavigationController(activity, new WelbeBex.Xplat.UI.Droid.XViewController(activity));
				activity.SetContentController(navigation);
				navigation.PushController(new SelectLocationController(activity));
				// The pop happens in the same Run as the push, so the screen is gone before its
				// map is ready.
				navigation.PopController(false);
			});
			Assert.Equal(-34.5f, DeviceManager.Instance().DeviceConfiguration.NotificationsLatitude);
			Assert.Equal(150.25f, DeviceManager.Instance().DeviceConfiguration.NotificationsLongitude);
		}

		[Fact]
		public void FixTimestampIsReadAsUTC()
		{
			// The string carries no zone: the result is Local, and converting it back to UTC gives
			// the same clock time, which shows it was read as UTC.
			var fix = new TimestampedGeoCoordinate(-33.86, 151.21, "2024-01-31T05:12:00");
			Assert.Equal(DateTimeKind.Local, fix.Timestamp.Kind);
			Assert.Equal(new DateTime(2024, 1, 31, 5, 12, 0, DateTimeKind.Utc), fix.Timestamp.ToUniversalTime());

			// The "s" format gives the same zone-less shape as above.
			var now = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
			// If the string were read as local time, the result would be shifted by the zone
			// offset, and east of UTC the difference would be hours.
			Assert.True(DateTime.Now.Subtract(new TimestampedGeoCoordinate(0, 0, now).Timestamp).TotalMinutes < 1);
		}

		[Fact]
		public void ResourceIdsKeepTheirNumbersAndCoverEveryDrawable()
		{
			// These IDs are pinned to fixed numbers.
			Assert.Equal(2131755008, Resource.Xml.provider_path);
			Assert.Equal(2131755009, Resource.Xml.xamarin_essentials_fileprovider_file_paths);

			// Collects every public static constant of every nested Resource class as its integer
			// value.
			var ids = typeof(Resource).GetNestedTypes()
				.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral))
				.Select(f => (int)f.GetValue(null)).ToList();
			// Equal counts mean that no two constants share an ID.
			Assert.Equal(ids.Count, ids.Distinct().Count());

			// Every PNG in the output drawable folder must have a Resource.Drawable field named
			// after the file without its extension; the file count is pinned.
			var drawables = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "drawable"), "*.png");
			Assert.Equal(41, drawables.Length);
			foreach (var png in drawables)
			{
				Assert.NotNull(typeof(Resource.Drawable).GetField(Path.GetFileNameWithoutExtension(png)));
			}
			// The icon ID must be assigned, that is, not zero.
			Assert.NotEqual(0, Resource.Mipmap.icon);
		}

		[Fact]
		public void EveryStringHasAText()
		{
			// Only public static string properties are counted; each must have non-blank text, and
			// its name is the failure message.
			var strings = typeof(Strings).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)).ToList();
			Assert.Equal(38, strings.Count);
			Assert.All(strings, p => Assert.False(string.IsNullOrWhiteSpace((string)p.GetValue(null)), p.Name));
		}
	}
}
