// Stand-in for Android.Gms.Common.Apis.GoogleApiClient (Google Play services): Play services are
// present on this device, so Connect succeeds, and OnConnected is called on the main thread.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using StandIn;

namespace Android.Gms.Common.Apis
{
	public abstract class GoogleApiClient : Java.Lang.Object
	{
		public abstract bool IsConnected { get; }

		public abstract void Connect();

		public interface IConnectionCallbacks : IJavaObject
		{
			void OnConnected(Bundle connectionHint);

			void OnConnectionSuspended(int cause);
		}

		public interface IOnConnectionFailedListener : IJavaObject
		{
			void OnConnectionFailed(ConnectionResult result);
		}

		public class Builder : Java.Lang.Object
		{
			readonly IConnectionCallbacks connectionCallbacks;
			readonly List<Api> apis = new List<Api>();

			public Builder(Context context, IConnectionCallbacks connectedListener, IOnConnectionFailedListener connectionFailedListener)
			{
				// Connecting never fails here, so the failure listener is not kept.
				connectionCallbacks = connectedListener;
			}

			public Builder AddApi(Api api)
			{
				apis.Add(api);
				return this;
			}

			public GoogleApiClient Build()
			{
				if (apis.Count == 0)
					throw new Java.Lang.IllegalArgumentException("must call addApi() to add at least one API");
				return new Client(connectionCallbacks);
			}
		}

		sealed class Client : GoogleApiClient
		{
			readonly IConnectionCallbacks callbacks;
			bool connecting;
			bool connected;

			internal Client(IConnectionCallbacks callbacks)
			{
				this.callbacks = callbacks;
			}

			public override bool IsConnected => connected;

			/// <summary>
			/// Connects asynchronously; a client that is connected or connecting ignores the call.
			/// </summary>
			public override void Connect()
			{
				lock (this)
				{
					if (connected || connecting)
						return;
					connecting = true;
				}
				Device.Post(() =>
				{
					lock (this)
					{
						connecting = false;
						connected = true;
					}
					callbacks.OnConnected(null);
				});
			}
		}
	}
}
