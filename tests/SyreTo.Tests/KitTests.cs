/*
 * Exercises the shared UI kit and the photo uploader on a device. The JSON and weather-report
 * tests need no UI. The lifecycle, alert and toggle tests call Launch to reset the device and
 * start a bare KitActivity, make their view changes inside StandIn.Device.Run, and then assert on
 * what was recorded. Recorder logs each lifecycle callback as "name.Step" into a shared list, and
 * Steps builds expected lists in the same format. The upload test points the uploader at a local
 * HttpListener through the SYRETO_API_URL environment variable and restores the old value
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Android.Views;
using SyreTo.Models;
using WelbeBex.Uploader;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Xunit;

namespace SyreTo.Tests
{
	/// <summary>
	/// The maker's kit (WelbeBex.Xplat) and the photo uploader, on the device.
	/// </summary>
	[Collection("Device")]
	public class KitTests
	{
		/// <summary>
		/// An empty activity type gives Launch a concrete XAppCompatActivity to start; each test
		/// sets the content controller itself.
		/// </summary>
		public class KitActivity : XAppCompatActivity
		{
		}

		/// <summary>
		/// Logs every lifecycle callback into a list shared by several recorders, so one list shows
		/// how two controllers' calls interleave.
		/// </summary>
		class Recorder : XViewController
		{
			readonly string name;
			readonly List<string> log;

			public Recorder(Android.App.Activity activity, string name, List<string> log) : base(activity)
			{
				this.name = name;
				this.log = log;
			}

			/// <summary>
			/// Produces entries such as "root.LoadedShared", which is the format Steps generates
			/// for expectations.
			/// </summary>
			void Add(string step) => log.Add(name + "." + step);
			public override void OnViewLoadedShared() => Add("LoadedShared");
			public override void OnViewLoadedNative() => Add("LoadedNative");
			public override void OnViewAppearingShared(bool animated) => Add("AppearingShared");
			public override void OnViewAppearingNative(bool animated) => Add("AppearingNative");
			public override void OnViewAppearedShared(bool animated) => Add("AppearedShared");
			public override void OnViewAppearedNative(bool animated) => Add("AppearedNative");
			public override void OnViewDisappearingShared(bool animated) => Add("DisappearingShared");
			public override void OnViewDisappearingNative(bool animated) => Add("DisappearingNative");
			public override void OnViewDisappearedShared(bool animated) => Add("DisappearedShared");
			public override void OnViewDisappearedNative(bool animated) => Add("DisappearedNative");
			public override void OnViewUnloadedShared() => Add("UnloadedShared");
			public override void OnViewUnloadedNative() => Add("UnloadedNative");
		}

		/// <summary>
		/// Resetting the device first keeps activities and dialogs from an earlier test out of this
		/// one. It then waits up to five seconds for the activity to settle. The cast throws if any
		/// other activity is current.
		/// </summary>
		static KitActivity Launch()
		{
			StandIn.Device.Reset();
			StandIn.Device.Launch(typeof(KitTests).Assembly, typeof(KitActivity));
			StandIn.Device.Idle(TimeSpan.FromSeconds(5));
			return (KitActivity)StandIn.Device.CurrentActivity;
		}

		/// <summary>
		/// Example: Steps("pushed", "LoadedShared", "LoadedNative") gives { "pushed.LoadedShared",
		/// "pushed.LoadedNative" }.
		/// </summary>
		static string[] Steps(string name, params string[] steps) => steps.Select(s => name + "." + s).ToArray();

		[Fact]
		public void WeatherReportSurvivesAJsonRoundTrip()
		{
			// A report in the shape the server sends: numeric id and type, coordinates, nested
			// question/answer details and a timestamp object.
			var server = JSONObject.Parse("{\"id\":12,\"type\":2,\"latitude\":-33,\"longitude\":151.25,\"comments\":\"Golf balls\",\"deviceID\":\"d-1\","
				+ "\"details\":[{\"question\":\"How big was the hail?\",\"answer\":\"4.10cm\"}],\"timestamp\":{\"iso8601\":\"2024-01-31T05:12:00Z\"}}");
			var report = new WeatherReport(server);

			// The app's own JSON has no timestamp, so Substring drops its final closing brace and
			// the timestamp member is appended inside the object before it is parsed back.
			var json = report.ToJSONObject().ToJSONString();
			// The server adds the timestamp to what the app sends.
			var back = new WeatherReport(JSONObject.Parse(json.Substring(0, json.Length - 1) + ",\"timestamp\":{\"iso8601\":\"2024-01-31T05:12:00Z\"}}"));

			Assert.Equal(12, back.ID);
			Assert.Equal(report.Type, back.Type);
			Assert.Equal(-33f, back.Latitude);
			Assert.Equal(151.25f, back.Longitude);
			Assert.Equal("Golf balls", back.Comments);
			Assert.Equal("d-1", back.DeviceID);
			Assert.Equal(new[] { "How big was the hail?" }, back.Questions);
			Assert.Equal(new[] { "4.10cm" }, back.Answers);
			// The timestamp is compared with the first parse, which checks that both parses read
			// the same server value identically.
			Assert.Equal(report.Timestamp, back.Timestamp);
		}

		/// <summary>
		/// Runs in a zone far from UTC, so a zone-less string read as local time would shift the
		/// instant. The Z-suffixed string and the zone-less string must both give the same UTC
		/// time.
		/// </summary>
		[Fact]
		public Task WeatherReportTimeIsUTCWithOrWithoutAZoneAndMayBeMissing() => JobTests.InTimeZone("Australia/Sydney", () =>
		{
			// Deliberately left unclosed so each case can append its own timestamp member and
			// closing brace.
			const string report = "{\"type\":1,\"latitude\":-33,\"longitude\":151";
			foreach (var time in new[] { "2024-01-31T05:12:00Z", "2024-01-31T05:12:00" })
			{
				var timestamp = new WeatherReport(JSONObject.Parse(report + ",\"timestamp\":{\"iso8601\":\"" + time + "\"}}")).Timestamp;
				Assert.Equal(new DateTime(2024, 1, 31, 5, 12, 0, DateTimeKind.Utc), timestamp.ToUniversalTime());
			}
			// Without a timestamp member the property stays at default(DateTime) rather than
			// throwing.
			Assert.Equal(default(DateTime), new WeatherReport(JSONObject.Parse(report + "}")).Timestamp);
			return Task.CompletedTask;
		});

		[Fact]
		public void JsonGettersGiveNullWhenMissingOrNullAndCoerceNumbers()
		{
			var json = JSONObject.Parse("{\"whole\":-33,\"real\":2.75,\"text\":\"42\",\"flag\":true,\"none\":null,\"list\":[\"a\",{\"k\":1}]}");

			Assert.Null(json.GetInt("missing"));
			Assert.Null(json.GetString("none"));
			Assert.Null(json.GetDouble("none"));
			Assert.Null(json.GetBool("missing"));
			// Asking for a number as an object gives null, not an exception.
			Assert.Null(json.GetObject("whole"));
			Assert.Equal(-33.0, json.GetDouble("whole"));
			// Getters coerce values: 2.75 read as an int is 2 (truncated, not rounded), and the
			// string "42" parses as a long.
			Assert.Equal(2, json.GetInt("real"));
			Assert.Equal(42L, json.GetLong("text"));
			Assert.True(json.GetBool("flag"));

			var list = json.GetArray("list");
			Assert.Equal(2, list.Count);
			Assert.Equal("a", list.First());
			Assert.Equal(1, list.AsObjects()[1].GetInt("k"));

			// Inserting at index 0 shifts "a" to index 1. Remove(1) then drops it, leaving the new
			// object first and {"k":1} second, so the count is still 2.
			list.AddObject(new JSONObject(), 0);
			list.Remove(1);
			Assert.IsType<JSONObject>(list.First());
			Assert.Equal(2, list.Count());

			var written = new JSONObject();
			// A null is written as JSON null rather than skipped, and the output keeps keys in
			// insertion order.
			written.SetDouble("lat", null);
			written.SetInt("n", 3);
			Assert.Equal("{\"lat\":null,\"n\":3}", written.ToJSONString());
		}

		[Fact]
		public void PushAndPopCallTheLifecycleInOrder()
		{
			var activity = Launch();
			var log = new List<string>();
			XNavigationController nav = null;
			Recorder root = null, pushed = null;
			// Setting the navigation controller as content loads and shows the root within one
			// main-thread call, so the log is complete when Run returns.
			StandIn.Device.Run(() =>
			{
				root = new Recorder(activity, "root", log);
				nav = new XNavigationController(activity, root);
				activity.SetContentController(nav);
			});
			Assert.Equal(Steps("root", "LoadedShared", "LoadedNative", "AppearingShared", "AppearingNative", "AppearedShared", "AppearedNative"), log);

			log.Clear();
			StandIn.Device.Run(() =>
			{
				pushed = new Recorder(activity, "pushed", log);
				pushed.Title = "Second";
				nav.PushController(pushed);
			});
			// On push, the root starts disappearing before the new controller loads, and the
			// root's Disappeared steps fall between pushed's Appearing and Appeared steps. Every
			// phase calls Shared before Native.
			Assert.Equal(Steps("root", "DisappearingShared", "DisappearingNative")
				.Concat(Steps("pushed", "LoadedShared", "LoadedNative", "AppearingShared", "AppearingNative"))
				.Concat(Steps("root", "DisappearedShared", "DisappearedNative"))
				.Concat(Steps("pushed", "AppearedShared", "AppearedNative")), log);
			Assert.Equal(2, nav.Controllers.Length);
			Assert.Same(nav, pushed.NavigationController);
			// The pushed controller's view becomes the first child of the navigation controller's
			// content view.
			Assert.Same(pushed.View, nav.ControllerContentView.GetChildAt(0));

			log.Clear();
			StandIn.Device.Run(() => nav.PopController());
			// Pop mirrors push, and the popped controller unloads last, after the root has fully
			// appeared.
			Assert.Equal(Steps("pushed", "DisappearingShared", "DisappearingNative")
				.Concat(Steps("root", "AppearingShared", "AppearingNative"))
				.Concat(Steps("pushed", "DisappearedShared", "DisappearedNative"))
				.Concat(Steps("root", "AppearedShared", "AppearedNative"))
				.Concat(Steps("pushed", "UnloadedShared", "UnloadedNative")), log);
			Assert.Single(nav.Controllers);
			// Popping detaches the controller from its navigation controller.
			Assert.Null(pushed.NavigationController);
		}

		[Fact]
		public void AlertButtonRunsItsHandlerThenClosedWithItsIndex()
		{
			var activity = Launch();
			var calls = new List<string>();
			StandIn.Device.Run(() =>
			{
				var controller = new XViewController(activity);
				activity.SetContentController(controller);
				// The spinner is opened first so the test can check that opening a second alert
				// replaces it.
				new Alert { Title = "Wait", Mode = AlertMode.LoadingSpinner }.Open(controller);
				new Alert
				{
					Title = "Token",
					Message = "abc",
					Mode = AlertMode.ActionSheet,
					PrimaryButton = "OK",
					SecondaryButtons = new[] { new Alert.Button { Label = "Copy", Handler = () => calls.Add("handler") } },
					Closed = index => calls.Add("closed " + index),
				}.Open(controller);
			});

			Android.App.Dialog dialog;
			lock (StandIn.Device.Dialogs)
			{
				// The second alert replaced the spinner.
				dialog = Assert.Single(StandIn.Device.Dialogs);
			}
			// Buttons are found by their label by walking the dialog's whole view tree.
			var copy = Descendants(dialog.ContentView).OfType<Android.Widget.Button>().Single(b => b.Text == "Copy");
			StandIn.Device.Run(() => copy.PerformClick());

			// The button's own handler runs before Closed. Closed receives 1 for this first
			// secondary button, and the click also dismisses the dialog.
			Assert.Equal(new[] { "handler", "closed 1" }, calls);
			lock (StandIn.Device.Dialogs)
			{
				Assert.Empty(StandIn.Device.Dialogs);
			}
		}

		/// <summary>
		/// Depth-first and pre-order: it yields the view itself, then each child's subtree in
		/// child-index order.
		/// </summary>
		static IEnumerable<View> Descendants(View view)
		{
			yield return view;
			if (view is ViewGroup group)
			{
				for (int i = 0; i < group.ChildCount; i++)
				{
					foreach (var child in Descendants(group.GetChildAt(i)))
					{
						yield return child;
					}
				}
			}
		}

		[Fact]
		public void ToggleSwitchReportsOnlyRealChanges()
		{
			var activity = Launch();
			var values = new List<bool>();
			StandIn.Device.Run(() =>
			{
				// Assigning On its current value raises no ValueChanged, so these three
				// assignments give two events.
				var toggle = new XToggleSwitch(activity);
				toggle.ValueChanged += (s, e) => values.Add(e.On);
				toggle.On = true;
				toggle.On = true;
				toggle.On = false;
			});
			Assert.Equal(new[] { true, false }, values);
		}

		[Fact]
		public async Task QueuedPhotoIsPutToTheServerThenRemoved()
		{
			Launch();
			// The uploader is initialised with the application context before any task is added.
			await Uploader.Initialise(Android.App.Application.Context);

			var port = FreePort();
			var previous = Environment.GetEnvironmentVariable("SYRETO_API_URL");
			// Set before AddUploadTask so the upload is sent to the local listener on the probed
			// port.
			Environment.SetEnvironmentVariable("SYRETO_API_URL", $"http://127.0.0.1:{port}");
			using (var listener = new HttpListener())
			{
				listener.Prefixes.Add($"http://127.0.0.1:{port}/");
				listener.Start();
				try
				{
					// Started before the task is queued; WaitAsync later limits the wait for the
					// request to 20 seconds.
					var received = listener.GetContextAsync();
					var task = new PhotoUploadTask
					{
						Identifier = Guid.NewGuid().ToString(),
						Image = Image.FromColour(Colour.Red, 40, 30),
						Timestamp = DateTime.UtcNow,
						PhotoID = 7,
					};
					// The JPEG is readable from the stream a task hands out.
					using (var jpeg = task.GetFileAsStream())
					{
						// 0xFF is the first byte of the JPEG start-of-image marker FF D8, which
						// the request body is also checked for.
						Assert.Equal(0xFF, jpeg.ReadByte());
					}
					Uploader.AddUploadTask(task);

					var context = await received.WaitAsync(TimeSpan.FromSeconds(20));
					byte[] body;
					using (var copy = new MemoryStream())
					{
						context.Request.InputStream.CopyTo(copy);
						body = copy.ToArray();
					}
					Assert.Equal("PUT", context.Request.HttpMethod);
					Assert.Equal("/weather-reports/7/photo", context.Request.Url.AbsolutePath);
					Assert.Equal("image/jpeg", context.Request.ContentType);
					Assert.Equal(new byte[] { 0xFF, 0xD8 }, body.Take(2));
					// The test answers with a 204 and then expects the uploader to drop both the
					// task and its stored stream.
					context.Response.StatusCode = 204;
					context.Response.Close();

					// The class list is saved before the master list, so wait for both.
					JobTests.Eventually(() => !Uploader.GetPendingUploadTasksOfType<PhotoUploadTask>().Any(t => t.Identifier == task.Identifier) && Uploader.RetrieveStreamForUploadTask(task) == null, "the upload task was not removed");
					// Checked again after Eventually so that a failure shows which of the two
					// removals did not happen.
					Assert.DoesNotContain(Uploader.GetPendingUploadTasksOfType<PhotoUploadTask>(), t => t.Identifier == task.Identifier);
					Assert.Null(Uploader.RetrieveStreamForUploadTask(task));
				}
				finally
				{
					// Restored whether or not the test passes, so later tests see the previous API
					// URL.
					Environment.SetEnvironmentVariable("SYRETO_API_URL", previous);
				}
			}
		}

		/// <summary>
		/// Binding port 0 makes the OS choose a free loopback port; the port is read and the probe
		/// is released so HttpListener can bind it.
		/// </summary>
		internal static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}
	}
}
