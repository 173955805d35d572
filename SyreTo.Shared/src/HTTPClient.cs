/*
 * Talks to the app's server. Each public call builds a JSON body where it has one and goes through
 * SendAsync. SendAsync joins APIBaseURL with the path, sends the request on one shared HttpClient,
 * and turns a timeout, an unreachable server or a non-success status into an HttpRequestException
 * with a readable message. Read then turns the response text into models, wrapping parse failures
 * in the same exception type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using SyreTo.Models;
using SyreTo.Models.Data;
using WelbeBex.Xplat;

namespace SyreTo
{
	/// <summary>
	/// The calls to the SyreTo API. Each one throws, through its task, an exception whose message can
	/// be shown to the user.
	/// </summary>
	public static class HTTPClient
	{
		/// <summary>
		/// One client serves every call, so connections are reused. Its 30 s timeout surfaces as
		/// the TaskCanceledException caught in SendAsync.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		/// <summary>
		/// The API's address: the environment variable SYRETO_API_URL when set, else BuildConfig's.
		/// </summary>
		public static string APIBaseURL
		{
			get
			{
				// Read on every access, so a changed variable takes effect on the next request.
				var url = Environment.GetEnvironmentVariable("SYRETO_API_URL");
				// Trimming matters because every path starts with '/'; a base ending in '/' would
				// otherwise produce '//'.
				return (string.IsNullOrEmpty(url) ? BuildConfig.APIBaseURL : url).TrimEnd('/');
			}
		}

		public static async Task<List<WeatherReport>> GetAllWeatherReports()
		{
			var json = await SendAsync(HttpMethod.Get, "/weather-reports", null);
			return Read(() => JSONArray.Parse(json).AsObjects().Select(o => new WeatherReport(o)).ToList());
		}

		public static async Task<WeatherReport> ReportWeatherEvent(WeatherEvent weatherEvent)
		{
			var body = new WeatherReport(weatherEvent).ToJSONObject();
			var json = await SendAsync(HttpMethod.Post, "/weather-reports", body);
			return Read(() => new WeatherReport(JSONObject.Parse(json)));
		}

		public static async Task<JSONObject> GetAppDataAsync()
		{
			var json = await SendAsync(HttpMethod.Get, "/app-data", null);
			return Read(() => JSONObject.Parse(json));
		}

		/// <summary>
		/// Sends this device's configuration and returns the server's copy of it.
		/// </summary>
		public static async Task<Device> RegisterDeviceAsync()
		{
			var body = DeviceManager.Instance().DeviceConfiguration.ToJSONObject();
			var json = await SendAsync(HttpMethod.Post, "/devices", body);
			return Read(() => new Device(JSONObject.Parse(json)));
		}

		public static async Task UpdateDeviceAsync(Device device)
		{
			// Escaping keeps an ID in a single path segment; for example "a/b" becomes "a%2Fb".
			await SendAsync(HttpMethod.Put, $"/devices/{Uri.EscapeDataString(device.DeviceID)}", device.ToJSONObject());
		}

		public static async Task UpdateDevicePushTokenAsync(Device device)
		{
			var body = new JSONObject();
			body.SetString("pushToken", device.PushToken);
			await SendAsync(HttpMethod.Put, $"/devices/{Uri.EscapeDataString(device.DeviceID)}/push-token", body);
		}

		static async Task<string> SendAsync(HttpMethod method, string path, JSONObject body)
		{
			using (var request = new HttpRequestMessage(method, APIBaseURL + path))
			{
				if (body != null)
				{
					request.Content = new StringContent(body.ToJSONString(), Encoding.UTF8, "application/json");
				}

				HttpResponseMessage response;
				try
				{
					response = await client.SendAsync(request);
				}
				catch (TaskCanceledException ex)
				{
					throw new HttpRequestException("The server took too long to answer.", ex);
				}
				catch (HttpRequestException ex)
				{
					throw new HttpRequestException("The server could not be reached.", ex);
				}

				// The body is read before disposal, because disposing the response releases its
				// content.
				using (response)
				{
					var text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode)
					{
						// Error bodies are read with throwOnError false, so an unreadable body
						// gives null and the status's reason phrase is used instead. For example,
						// a 404 with {"error":"not found"} becomes "The server answered 404: not
						// found".
						var reason = Read(() => JSONObject.Parse(text).GetString("error"), false) ?? response.ReasonPhrase;
						throw new HttpRequestException($"The server answered {(int)response.StatusCode}: {reason}", null, response.StatusCode);
					}
					// Logged only for successful answers; failures leave through the throw above.
					Log.Debug($"{method} {path}: {(int)response.StatusCode}");
					return text;
				}
			}
		}

		/// <summary>
		/// Reads the server's answer; an answer that cannot be read throws (or gives the default).
		/// </summary>
		static T Read<T>(Func<T> read, bool throwOnError = true)
		{
			try
			{
				return read();
			}
			catch (Exception) when (!throwOnError)
			{
				// Gives null for the reference types used here, which lets the caller fall back
				// with ??.
				return default(T);
			}
			catch (Exception ex)
			{
				throw new HttpRequestException("The server's answer could not be read.", ex);
			}
		}
	}
}
