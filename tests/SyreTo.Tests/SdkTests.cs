using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Arch.Lifecycle;
using Android.Content.PM;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.OS;
using Firebase.Messaging;
using Square.OkHttp3;
using Square.OkIO;
using StandIn;
using Xunit;

namespace SyreTo.Tests
{
	// The device is one per process: tests that drive it run one at a time.
	[Collection("Device")]
	public class SdkTests : IDisposable
	{
		static TimeSpan Wait => TimeSpan.FromSeconds(10);

		public void Dispose() => Device.ManifestPath = null;

		static SdkTestActivity Launch()
		{
			Device.Reset();
			// The permissions the tests ask for are declared, so "allow" grants them.
			var manifest = Path.Combine(Device.DataDirectory, "AndroidManifest.xml");
			File.WriteAllText(manifest, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"test.sdk\">"
				+ "<uses-permission android:name=\"android.permission.ACCESS_FINE_LOCATION\" /><uses-permission android:name=\"android.permission.CAMERA\" /></manifest>");
			Device.ManifestPath = manifest;
			Device.Launch(typeof(SdkTests).Assembly, typeof(SdkTestActivity));
			Device.Idle(Wait);
			return (SdkTestActivity)Device.CurrentActivity;
		}

		[Fact]
		public void LocationFixReachesRegisteredListenerUntilRemoved()
		{
			Launch();
			var listener = new Listener();
			var client = Device.Run(() =>
			{
				var c = new GoogleApiClient.Builder(Device.Application, listener, listener).AddApi(LocationServices.API).Build();
				c.Connect();
				return c;
			});
			Device.Idle(Wait);
			Assert.True(client.IsConnected);
			Device.Run(() => LocationServices.FusedLocationApi.RequestLocationUpdates(client, new LocationRequest().SetPriority(LocationRequest.PriorityHighAccuracy), listener));

			// No fix without a location permission.
			Device.SetLocation(51.5, -0.1);
			Device.Idle(Wait);
			Assert.Empty(listener.Fixes);

			Device.Run(() => Device.CurrentActivity.RequestPermissions(new[] { Android.Manifest.Permission.AccessFineLocation }, 1));
			Device.AnswerPermissions(true);
			Device.SetLocation(48.1, 11.6);
			Device.Idle(Wait);
			Assert.Equal(48.1, listener.Fixes.Single().Latitude);

			Device.Run(() => LocationServices.FusedLocationApi.RemoveLocationUpdates(client, listener));
			Device.SetLocation(40, 0);
			Device.Idle(Wait);
			Assert.Single(listener.Fixes);
		}

		[Fact]
		public void PushMessageReachesMessagingServiceAfterToken()
		{
			SdkTestMessagingService.Tokens.Clear();
			SdkTestMessagingService.Messages.Clear();
			Launch();
			Assert.Single(SdkTestMessagingService.Tokens);

			Device.Push(new Dictionary<string, string> { ["message"] = "Hail reported 3 km from you" });
			Device.Idle(Wait);
			Assert.Equal("Hail reported 3 km from you", SdkTestMessagingService.Messages.Single()["message"]);
		}

		[Fact]
		public async Task OkHttpPutStreamsCustomBodyThroughAppSocketFactory()
		{
			var port = KitTests.FreePort();
			using var server = new HttpListener();
			server.Prefixes.Add($"http://127.0.0.1:{port}/");
			server.Start();
			var received = Task.Run(async () =>
			{
				var context = await server.GetContextAsync();
				var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
				var seen = (context.Request.HttpMethod, context.Request.ContentType, body);
				context.Response.StatusCode = 201;
				context.Response.Close();
				return seen;
			});

			var progress = new List<long>();
			var data = new MemoryStream(Encoding.UTF8.GetBytes("0123456789"));
			var request = new Request.Builder().Url($"http://127.0.0.1:{port}/weather-reports/7/photo").Put(new StreamBody(data, 4, progress)).Build();
			var sockets = new SocketFactory();
			var response = new OkHttpClient.Builder().SocketFactory(sockets).Build().NewCall(request).Execute();

			Assert.Equal(201, response.Code());
			Assert.Equal(("PUT", "image/jpeg", "0123456789"), await received);
			Assert.Equal(new long[] { 4, 8, 10 }, progress);
			Assert.Equal(1, sockets.Made);
		}

		[Fact]
		public void ProcessLifecycleFollowsBackgroundAndForeground()
		{
			Launch();
			var observer = new Observer();
			Device.Run(() => ProcessLifecycleOwner.Get().Lifecycle.AddObserver(observer));
			Device.Background();
			Device.Foreground();
			Assert.Equal(new[] { "start", "stop", "start" }, observer.Events);
		}

		[Fact]
		public void FragmentPermissionAnswerReachesTheFragment()
		{
			var activity = Launch();
			var fragment = new SdkTestFragment();
			Device.Run(() => activity.SupportFragmentManager.BeginTransaction().Add(fragment, "delegate").CommitAllowingStateLoss());
			Device.Idle(Wait);
			Assert.Same(fragment, Device.Run(() => activity.SupportFragmentManager.FindFragmentByTag("delegate")));

			Device.Run(() => fragment.RequestPermissions(new[] { Android.Manifest.Permission.Camera }, 4242));
			Device.AnswerPermissions(true);
			Assert.Equal((4242, Permission.Granted), fragment.Answer);
		}

		sealed class Listener : Java.Lang.Object, ILocationListener, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener
		{
			public readonly List<Android.Locations.Location> Fixes = new List<Android.Locations.Location>();
			public void OnLocationChanged(Android.Locations.Location location) => Fixes.Add(location);
			public void OnConnected(Bundle connectionHint) { }
			public void OnConnectionSuspended(int cause) { }
			public void OnConnectionFailed(Android.Gms.Common.ConnectionResult result) { }
		}

		// Writes its stream in chunks, flushing each, as the uploader's body does.
		sealed class StreamBody : RequestBody
		{
			readonly Stream data;
			readonly int chunk;
			readonly List<long> progress;

			public StreamBody(Stream data, int chunk, List<long> progress)
			{
				this.data = data;
				this.chunk = chunk;
				this.progress = progress;
			}

			public override long ContentLength() => data.Length;
			public override MediaType ContentType() => MediaType.Parse("image/jpeg");

			public override void WriteTo(IBufferedSink sink)
			{
				var source = OkIO.Source(data);
				long sent = 0, read;
				while ((read = source.Read(sink.Buffer, chunk)) != -1)
				{
					sink.Flush();
					progress.Add(sent += read);
				}
				source.Close();
			}
		}

		sealed class SocketFactory : Javax.Net.SocketFactory
		{
			public int Made;
			public override Java.Net.Socket CreateSocket()
			{
				Made++;
				return new Java.Net.Socket { SendBufferSize = 4096 };
			}
			public override Java.Net.Socket CreateSocket(string h, int p) => throw new NotSupportedException();
			public override Java.Net.Socket CreateSocket(string h, int p, Java.Net.InetAddress lh, int lp) => throw new NotSupportedException();
			public override Java.Net.Socket CreateSocket(Java.Net.InetAddress h, int p) => throw new NotSupportedException();
			public override Java.Net.Socket CreateSocket(Java.Net.InetAddress h, int p, Java.Net.InetAddress lh, int lp) => throw new NotSupportedException();
		}

		sealed class Observer : Java.Lang.Object, ILifecycleObserver
		{
			public readonly List<string> Events = new List<string>();
			[Lifecycle.Event.OnStart] void Started() => Events.Add("start");
			[Lifecycle.Event.OnStop] void Stopped() => Events.Add("stop");
		}
	}

	[Activity(MainLauncher = true)]
	public class SdkTestActivity : Android.Support.V7.App.AppCompatActivity
	{
	}

	public class SdkTestFragment : Android.Support.V4.App.Fragment
	{
		public (int, Permission) Answer;

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
			=> Answer = (requestCode, grantResults.Single());
	}

	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class SdkTestMessagingService : FirebaseMessagingService
	{
		public static readonly List<string> Tokens = new List<string>();
		public static readonly List<IDictionary<string, string>> Messages = new List<IDictionary<string, string>>();

		public override void OnNewToken(string token) => Tokens.Add(token);
		public override void OnMessageReceived(RemoteMessage message) => Messages.Add(message.Data);
	}
}
