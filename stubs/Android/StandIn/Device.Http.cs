// Stand-in for the device's view of network work: HTTP requests of System.Net.Http (which the app's
// API client and the OkHttp stand-in use) count as background work for Device.Idle.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace StandIn
{
	public static partial class Device
	{
		static readonly HttpWatch http = HttpWatch.Start();

		/// <summary>Counts HTTP requests in flight from the HttpClient handler's diagnostic events
		/// (".Stop" also comes after a failure).</summary>
		sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
		{
			int inFlight;

			public static HttpWatch Start()
			{
				var watch = new HttpWatch();
				DiagnosticListener.AllListeners.Subscribe(watch);
				return watch;
			}

			public bool Busy => Volatile.Read(ref inFlight) > 0;

			public void OnNext(DiagnosticListener listener)
			{
				if (listener.Name == "HttpHandlerDiagnosticListener")
					listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut", StringComparison.Ordinal));
			}

			public void OnNext(KeyValuePair<string, object> e)
			{
				if (e.Key == "System.Net.Http.HttpRequestOut.Start")
					Interlocked.Increment(ref inFlight);
				else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
					Interlocked.Decrement(ref inFlight);
			}

			public void OnCompleted()
			{
			}

			public void OnError(Exception error)
			{
			}
		}
	}
}
