// Stand-in for Square.OkHttp3.Request (OkHttp): an HTTP request's URL, method, headers and body.
using System;
using System.Collections.Generic;

namespace Square.OkHttp3
{
	public sealed class Request : Java.Lang.Object
	{
		internal Uri Url;
		internal string Method;
		internal List<KeyValuePair<string, string>> Headers;
		internal RequestBody Body;

		public override string ToString() => $"Request{{method={Method}, url={Url}}}";

		public class Builder : Java.Lang.Object
		{
			Uri url;
			string method = "GET";
			RequestBody body;
			readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

			public Builder Url(string url)
			{
				// Only http and https URLs are accepted here; OkHttp's Builder also takes ws: and
				// wss: URLs and turns them into http: and https:, where this stub throws.
				if (!Uri.TryCreate(url, UriKind.Absolute, out var parsed) || (parsed.Scheme != "http" && parsed.Scheme != "https"))
					throw new Java.Lang.IllegalArgumentException("unexpected url: " + url);
				this.url = parsed;
				return this;
			}

			/// <summary>
			/// Sets the header, replacing any header of that name.
			/// </summary>
			public Builder Header(string name, string value)
			{
				headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
				headers.Add(new KeyValuePair<string, string>(name, value));
				return this;
			}

			public Builder Post(RequestBody body) => Method("POST", body);

			public Builder Put(RequestBody body) => Method("PUT", body);

			Builder Method(string method, RequestBody body)
			{
				// POST and PUT must have a body.
				if (body == null)
					throw new Java.Lang.IllegalArgumentException("method " + method + " must have a request body.");
				this.method = method;
				this.body = body;
				return this;
			}

			public Request Build()
			{
				if (url == null)
					throw new Java.Lang.IllegalStateException("url == null");
				return new Request
				{
					Url = url,
					Method = method,
					Headers = new List<KeyValuePair<string, string>>(headers),
					Body = body,
				};
			}
		}
	}
}
