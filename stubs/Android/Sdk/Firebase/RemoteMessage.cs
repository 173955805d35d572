// Stand-in for Firebase.Messaging.RemoteMessage (Firebase Cloud Messaging): a data message as the
// device received it (StandIn.Device.Push).
using System.Collections.Generic;

namespace Firebase.Messaging
{
	public class RemoteMessage : Java.Lang.Object
	{
		internal RemoteMessage(IDictionary<string, string> data)
		{
			Data = new Dictionary<string, string>(data);
		}

		public IDictionary<string, string> Data { get; }

		/// <summary>
		/// The sender; the app has no Firebase project configured here, so there is none.
		/// </summary>
		public string From => null;
	}
}
