// Stand-in for the SyreTo API server: keeps reports, photos and devices in memory and answers from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace SyreToApi
{
	/// <summary>
	/// Builds and starts the server. Program runs it from the command line; tests start it in-process.
	/// </summary>
	public static class ApiServer
	{
		/// <summary>
		/// Starts a server listening on <paramref name="url"/> (port 0 picks a free port; read the
		/// bound address from the returned application's Urls). Passing the store of a stopped server
		/// starts a new one with what that server was sent.
		/// </summary>
		public static async Task<WebApplication> StartAsync(string url, ApiStore store = null)
		{
			var app = Build(new string[0], url, store);
			await app.StartAsync();
			return app;
		}

		/// <summary>
		/// Builds the application from command-line arguments (`--urls`); without them it listens on
		/// http://127.0.0.1:5080.
		/// </summary>
		public static WebApplication Build(string[] args, string url = null, ApiStore store = null)
		{
			var builder = WebApplication.CreateBuilder(new WebApplicationOptions
			{
				Args = args,
				ApplicationName = typeof(ApiServer).Assembly.GetName().Name,
				ContentRootPath = AppContext.BaseDirectory,
			});
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			if (url != null)
			{
				builder.WebHost.UseUrls(url);
			}
			else if (builder.Configuration["urls"] == null)
			{
				builder.WebHost.UseUrls("http://127.0.0.1:5080");
			}

			store = store ?? new ApiStore(Path.Combine(AppContext.BaseDirectory, "app-data.json"));
			builder.Services.AddSingleton(store);
			var app = builder.Build();
			Map(app, store);
			return app;
		}

		/// <summary>
		/// What a started server has been sent.
		/// </summary>
		public static ApiStore Store(WebApplication app) => app.Services.GetRequiredService<ApiStore>();

		static void Map(WebApplication app, ApiStore store)
		{
			app.MapGet("/weather-reports", () => Json(store.AllReports()));

			app.MapGet("/weather-reports/{id:int}", (int id) =>
			{
				var report = store.Report(id);
				return report == null ? NotFound($"No weather report {id}.") : Json(report);
			});

			app.MapPost("/weather-reports", async (HttpRequest request) =>
			{
				var body = await ReadObject(request);
				if (body == null || body["type"] == null || body["latitude"] == null || body["longitude"] == null)
				{
					return Error(400, "A weather report needs a type, a latitude and a longitude.");
				}
				var baseURL = $"{request.Scheme}://{request.Host}{request.PathBase}";
				var report = store.AddReport(body, baseURL, DateTime.UtcNow);
				return Json(report, 201);
			});

			app.MapPut("/weather-reports/{id:int}/photo", async (int id, HttpRequest request) =>
			{
				using var buffer = new MemoryStream();
				await request.Body.CopyToAsync(buffer);
				if (buffer.Length == 0)
				{
					return Error(400, "The photo is empty.");
				}
				return store.SetPhoto(id, buffer.ToArray(), request.ContentType ?? "application/octet-stream")
					? Results.NoContent()
					: NotFound($"No weather report {id}.");
			});

			app.MapGet("/weather-reports/{id:int}/photo", (int id) =>
			{
				var photo = store.Photo(id);
				return photo == null ? NotFound($"No photo for weather report {id}.") : Results.Bytes(photo.Value.Data, photo.Value.ContentType);
			});

			app.MapGet("/app-data", () => Json(store.AppData()));

			app.MapPost("/devices", async (HttpRequest request) =>
			{
				var body = await ReadObject(request);
				var id = (string)body?["id"];
				if (string.IsNullOrEmpty(id))
				{
					return Error(400, "A device needs an id.");
				}
				var (created, stored) = store.RegisterDevice(id, body);
				return Json(stored, created ? 201 : 200);
			});

			app.MapPut("/devices/{id}", async (string id, HttpRequest request) =>
			{
				var body = await ReadObject(request);
				if (body == null)
				{
					return Error(400, "The device is not a JSON object.");
				}
				body["id"] = id;
				return Json(store.PutDevice(id, body).Stored);
			});

			app.MapPut("/devices/{id}/push-token", async (string id, HttpRequest request) =>
			{
				var body = await ReadObject(request);
				if (body == null)
				{
					return Error(400, "The push token is not a JSON object.");
				}
				return store.SetPushToken(id, (string)body["pushToken"])
					? Results.NoContent()
					: NotFound($"No device {id}.");
			});
		}

		static async Task<JsonObject> ReadObject(HttpRequest request)
		{
			try
			{
				return await JsonNode.ParseAsync(request.Body) as JsonObject;
			}
			catch (System.Text.Json.JsonException)
			{
				return null;
			}
		}

		static IResult Json(JsonNode node, int status = 200) =>
			Results.Text(node.ToJsonString(), "application/json", null, status);

		static IResult Error(int status, string message) =>
			Json(new JsonObject { ["error"] = message }, status);

		static IResult NotFound(string message) => Error(404, message);
	}

	/// <summary>
	/// What the server has been sent. All access is under one lock.
	/// </summary>
	public class ApiStore
	{
		readonly object gate = new object();
		readonly List<JsonObject> reports = new List<JsonObject>();
		readonly Dictionary<int, (byte[] Data, string ContentType)> photos = new Dictionary<int, (byte[], string)>();
		readonly Dictionary<string, JsonObject> devices = new Dictionary<string, JsonObject>();
		readonly string appDataPath;
		int nextReportID = 1;

		public ApiStore(string appDataPath)
		{
			this.appDataPath = appDataPath;
		}

		public JsonArray AllReports()
		{
			lock (gate)
			{
				return new JsonArray(reports.Select(r => r.DeepClone()).ToArray());
			}
		}

		public JsonObject Report(int id)
		{
			lock (gate)
			{
				return (JsonObject)reports.FirstOrDefault(r => (int)r["id"] == id)?.DeepClone();
			}
		}

		/// <summary>
		/// Stores a new report with its id, UTC timestamp and share link; returns the stored copy.
		/// </summary>
		public JsonObject AddReport(JsonObject sent, string baseURL, DateTime utcNow)
		{
			lock (gate)
			{
				var report = (JsonObject)sent.DeepClone();
				var id = nextReportID++;
				report["id"] = id;
				report["timestamp"] = new JsonObject { ["iso8601"] = utcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") };
				report["shareURL"] = $"{baseURL}/weather-reports/{id}";
				reports.Add(report);
				return (JsonObject)report.DeepClone();
			}
		}

		public bool SetPhoto(int reportID, byte[] data, string contentType)
		{
			lock (gate)
			{
				if (!reports.Any(r => (int)r["id"] == reportID))
				{
					return false;
				}
				photos[reportID] = (data, contentType);
				return true;
			}
		}

		public (byte[] Data, string ContentType)? Photo(int reportID)
		{
			lock (gate)
			{
				return photos.TryGetValue(reportID, out var photo) ? photo : null;
			}
		}

		/// <summary>
		/// Creates or replaces a device record; returns whether it is new, and the stored copy.
		/// </summary>
		public (bool Created, JsonObject Stored) PutDevice(string id, JsonObject sent)
		{
			lock (gate)
			{
				var created = !devices.ContainsKey(id);
				var device = (JsonObject)sent.DeepClone();
				devices[id] = device;
				return (created, (JsonObject)device.DeepClone());
			}
		}

		/// <summary>
		/// Stores a device it does not know as sent; a known one keeps its stored record. Returns whether it is new, and the stored copy.
		/// </summary>
		public (bool Created, JsonObject Stored) RegisterDevice(string id, JsonObject sent)
		{
			lock (gate)
			{
				return devices.TryGetValue(id, out var known) ? (false, (JsonObject)known.DeepClone()) : PutDevice(id, sent);
			}
		}

		public JsonObject Device(string id)
		{
			lock (gate)
			{
				return devices.TryGetValue(id, out var device) ? (JsonObject)device.DeepClone() : null;
			}
		}

		public bool SetPushToken(string id, string token)
		{
			lock (gate)
			{
				if (!devices.TryGetValue(id, out var device))
				{
					return false;
				}
				device["pushToken"] = token;
				return true;
			}
		}

		/// <summary>
		/// The app settings, read from the data file shipped beside the server.
		/// </summary>
		public JsonObject AppData()
		{
			return (JsonObject)JsonNode.Parse(File.ReadAllText(appDataPath));
		}
	}
}
