// The device runner: the host's part of the stand-in device. It starts the app as Android would and
// turns typed commands (one a line) into what a person does with the phone, printing what it shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Android.Views;
using Android.Widget;
using Com.Mapbox.Mapboxsdk.Maps;

namespace StandIn
{
	/// <summary>
	/// Commands: screen, tap TEXT, longtap TEXT, type TEXT = VALUE, drag TEXT DX DY (pixels), back,
	/// allow, deny (the open prompt), allow NAME, deny NAME (the app's settings), location LAT LON,
	/// camera FILE, push KEY=VALUE..., background, foreground, wait SECONDS, quit; a line starting
	/// with # is a comment. TEXT matches a visible, enabled view's text, hint or content description
	/// (whole text first, then part of it, then the view's type name), `#id` its id, or `@N` the
	/// N-th view of the last `screen`. Open dialogs are searched before the activity. Views are only
	/// touched on the main thread.
	/// </summary>
	public class DeviceRunner
	{
		public static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);
		public static readonly TimeSpan WaitForView = TimeSpan.FromSeconds(3);
		public static readonly TimeSpan StartMoment = TimeSpan.FromSeconds(1.5);

		readonly List<View> listed = new List<View>();
		readonly Dictionary<MapView, MapboxMap> maps = new Dictionary<MapView, MapboxMap>();

		public static int Main(string[] args)
		{
			var runner = new DeviceRunner();
			Console.WriteLine(runner.Launch());
			string line;
			while((line = Console.ReadLine()) != null)
			{
				if(line.Trim() == "quit")
				{
					break;
				}
				var output = runner.Execute(line);
				if(output.Length > 0)
				{
					Console.WriteLine(output);
				}
			}
			return 0;
		}

		/// <summary>Starts the app (its Application, then its MainLauncher activity) and waits until it is idle.</summary>
		public string Launch()
		{
			Device.Launch(typeof(SyreTo.App).Assembly);
			// What an app shows a moment after it starts (its first alert or prompt) is part of the start.
			Settle("");
			Thread.Sleep(StartMoment);
			return Settle("launched " + Device.Run(() => Device.CurrentActivity?.GetType().Name));
		}

		/// <summary>Runs one command line and returns what it shows (or what went wrong).</summary>
		public string Execute(string commandLine)
		{
			var line = (commandLine ?? "").Trim();
			if(line.Length == 0 || line.StartsWith("#"))
			{
				return "";
			}
			var space = line.IndexOf(' ');
			var command = space < 0 ? line : line.Substring(0, space);
			var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			try
			{
				return Settle(Run(command, rest));
			}
			catch(Exception e)
			{
				return Settle($"error: {line}: {e.GetType().Name}: {e.Message}");
			}
		}

		string Run(string command, string rest)
		{
			switch(command)
			{
				case "screen":
					return Screen();
				case "tap":
				case "longtap":
					return Retry(() => Tap(rest, command == "longtap")) ?? "error: nothing to tap matches \"" + rest + "\"";
				case "type":
					return TypeInto(rest);
				case "drag":
					return Drag(rest);
				case "back":
					Device.Back();
					return "back";
				case "allow":
				case "deny":
					if(rest.Length > 0)
					{
						return SystemSettings(rest, command == "allow");
					}
					if(Retry(() => Device.PendingPermissions == null ? null : "") == null)
					{
						return "error: no permission prompt is open";
					}
					Device.AnswerPermissions(command == "allow");
					return command == "allow" ? "allowed" : "denied";
				case "location":
					var parts = rest.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
					var lat = double.Parse(parts[0], CultureInfo.InvariantCulture);
					var lon = double.Parse(parts[1], CultureInfo.InvariantCulture);
					Device.SetLocation(lat, lon);
					return $"location {lat.ToString(CultureInfo.InvariantCulture)} {lon.ToString(CultureInfo.InvariantCulture)}";
				case "camera":
					Device.CameraImage = rest.Length == 0 ? null : System.IO.File.ReadAllBytes(rest);
					return "camera sees " + (rest.Length == 0 ? "nothing" : rest);
				case "push":
					Device.Push(ParsePush(rest));
					return "pushed";
				case "background":
					Device.Background();
					return "in background";
				case "foreground":
					Device.Foreground();
					return "in foreground";
				case "wait":
					Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture)));
					return "";
				case "quit":
					return "";
				default:
					return "error: unknown command " + command;
			}
		}

		/// <summary>`allow NAME` / `deny NAME`: the app's page in the system settings grants or revokes a permission (`camera` is android.permission.CAMERA).</summary>
		static string SystemSettings(string name, bool allow)
		{
			if(Device.PendingPermissions != null)
			{
				return "error: a permission prompt is open; answer it with allow or deny";
			}
			var permission = name.Contains('.') ? name : "android.permission." + name.ToUpperInvariant();
			Device.SetGranted(permission, allow);
			return (allow ? "allowed " : "denied ") + permission;
		}

		/// <summary>
		/// A person waits a moment for what they mean to touch to show up (a prompt or an alert comes
		/// a little after the tap that asks for it): the attempt is retried for up to WaitForView
		/// while it gives null.
		/// </summary>
		static string Retry(Func<string> attempt)
		{
			var until = DateTime.UtcNow + WaitForView;
			while(true)
			{
				var result = attempt();
				if(result != null || DateTime.UtcNow >= until)
				{
					return result;
				}
				Thread.Sleep(100);
				Device.Idle(IdleTimeout);
			}
		}

		/// <summary>Waits for the device to be idle; says so when it is not.</summary>
		static string Settle(string output)
		{
			if(!Device.Idle(IdleTimeout))
			{
				output += (output.Length > 0 ? "\n" : "") + "(device still busy)";
			}
			return output;
		}

		/// <summary>`push message=Hail near you id=3`: a word without `=` belongs to the value before it.</summary>
		static IDictionary<string, string> ParsePush(string text)
		{
			var data = new Dictionary<string, string>();
			string key = null;
			foreach(var word in text.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				var eq = word.IndexOf('=');
				if(eq > 0)
				{
					key = word.Substring(0, eq);
					data[key] = word.Substring(eq + 1);
				}
				else if(key != null)
				{
					data[key] += " " + word;
				}
			}
			return data;
		}

		// ---- screen

		string Screen()
		{
			// The map arrives through its ready callback, as it does for the app.
			Device.Run(() =>
			{
				foreach(var gone in maps.Keys.Where(m => !m.IsAttachedToWindow).ToList())
				{
					maps.Remove(gone);
				}
				foreach(var mapView in Roots().SelectMany(Descendants).OfType<MapView>().Where(m => !maps.ContainsKey(m)))
				{
					maps[mapView] = null;
					mapView.GetMapAsync(new MapCatcher(mapView, maps));
				}
			});
			Device.Idle(IdleTimeout);
			return Device.Run(() =>
			{
				listed.Clear();
				var text = new StringBuilder();
				var activity = Device.CurrentActivity;
				text.AppendLine("activity " + (activity == null ? "none" : activity.GetType().Name));
				if(activity != null)
				{
					Print(text, activity.Window.DecorView, 1);
				}
				foreach(var dialog in Dialogs())
				{
					text.AppendLine("dialog " + dialog.GetType().Name);
					Print(text, dialog.ContentView, 1);
				}
				foreach(var pair in maps.Where(p => p.Value != null && p.Key.IsShown))
				{
					var camera = pair.Value.CameraPosition;
					text.AppendLine($"map camera {Coordinate(camera.Target?.Latitude, camera.Target?.Longitude)} zoom {camera.Zoom.ToString("0.##", CultureInfo.InvariantCulture)}");
					var layer = JavaSide.LocationLayer.LocationLayerPlugin.Of(pair.Value);
					if(layer != null && layer.isLocationLayerEnabled())
					{
						var at = layer.getLastKnownLocation();
						text.AppendLine("  location layer " + (at == null ? "without a location" : "at " + Coordinate(at.Latitude, at.Longitude)));
					}
					foreach(var marker in pair.Value.Markers)
					{
						var icon = marker.Icon?.Bitmap;
						text.AppendLine($"  marker \"{marker.Title}\" at {Coordinate(marker.Position?.Latitude, marker.Position?.Longitude)}" + (icon == null ? "" : $" icon {icon.Width}x{icon.Height}"));
					}
				}
				lock(Device.Notifications)
				{
					foreach(var notification in Device.Notifications)
					{
						text.AppendLine($"notification {notification.Key}: {Escape(notification.Value.ToString())}");
					}
				}
				foreach(var intent in Device.StartedIntents)
				{
					text.AppendLine("intent " + intent);
				}
				foreach(var toast in Device.Toasts)
				{
					text.AppendLine("toast " + toast);
				}
				if(Device.Clipboard != null)
				{
					text.AppendLine("clipboard " + Escape(Device.Clipboard));
				}
				if(Device.PendingPermissions != null)
				{
					text.AppendLine("permission prompt " + string.Join(", ", Device.PendingPermissions.Permissions));
				}
				foreach(var crash in Device.Crashes)
				{
					text.AppendLine($"crash {crash.GetType().Name}: {Escape(crash.Message)}");
				}
				return text.ToString().TrimEnd();
			});
		}

		/// <summary>One line a view (its number for `@N`, type, id, text, hint, state); a hidden view's children are left out.</summary>
		void Print(StringBuilder text, View view, int depth)
		{
			if(view == null)
			{
				return;
			}
			listed.Add(view);
			text.Append(new string(' ', depth * 2)).Append('@').Append(listed.Count).Append(' ').Append(view.GetType().Name);
			if(view.Id > 0)
			{
				text.Append(" #").Append(view.Id);
			}
			if(view is TextView label)
			{
				if(!string.IsNullOrEmpty(label.Text))
				{
					text.Append(" \"").Append(Escape(label.Text)).Append('"');
				}
				if(!string.IsNullOrEmpty(label.Hint))
				{
					text.Append(" hint=\"").Append(Escape(label.Hint)).Append('"');
				}
			}
			if(!string.IsNullOrEmpty(view.ContentDescription))
			{
				text.Append(" desc=\"").Append(Escape(view.ContentDescription)).Append('"');
			}
			if(view is CompoundButton toggle)
			{
				text.Append(toggle.Checked ? " checked" : " unchecked");
			}
			if(!view.Enabled)
			{
				text.Append(" disabled");
			}
			if(view.Visibility != ViewStates.Visible)
			{
				text.Append(' ').Append(view.Visibility.ToString().ToLowerInvariant()).AppendLine();
				return;
			}
			text.AppendLine();
			if(view is ViewGroup group)
			{
				for(int i = 0; i < group.ChildCount; i++)
				{
					Print(text, group.GetChildAt(i), depth + 1);
				}
			}
		}

		static string Escape(string text) => text.Replace("\n", "\\n");

		static string Coordinate(double? lat, double? lon) =>
			lat == null ? "none" : lat.Value.ToString("0.#####", CultureInfo.InvariantCulture) + "," + lon.Value.ToString("0.#####", CultureInfo.InvariantCulture);

		// ---- finding and touching views

		static List<Android.App.Dialog> Dialogs()
		{
			lock(Device.Dialogs)
			{
				return Device.Dialogs.ToList();
			}
		}

		/// <summary>The open dialogs, the last opened first, then the activity's window.</summary>
		static IEnumerable<View> Roots()
		{
			foreach(var dialog in Dialogs().AsEnumerable().Reverse())
			{
				if(dialog.ContentView != null)
				{
					yield return dialog.ContentView;
				}
			}
			var activity = Device.CurrentActivity;
			if(activity != null)
			{
				yield return activity.Window.DecorView;
			}
		}

		/// <summary>The view and the views inside it, skipping what is not visible.</summary>
		static IEnumerable<View> Descendants(View view)
		{
			if(view == null || view.Visibility != ViewStates.Visible)
			{
				yield break;
			}
			yield return view;
			if(view is ViewGroup group)
			{
				for(int i = 0; i < group.ChildCount; i++)
				{
					foreach(var child in Descendants(group.GetChildAt(i)))
					{
						yield return child;
					}
				}
			}
		}

		static bool Visible(View view)
		{
			for(var v = view; v != null; v = v.Parent as View)
			{
				if(v.Visibility != ViewStates.Visible)
				{
					return false;
				}
			}
			return true;
		}

		View Find(string what, Func<View, bool> kind)
		{
			if(what.StartsWith("@") && int.TryParse(what.Substring(1), out var index))
			{
				if(index < 1 || index > listed.Count)
				{
					return null;
				}
				var view = listed[index - 1];
				return Visible(view) && view.Enabled ? view : null;
			}
			var candidates = Roots().SelectMany(Descendants).Where(v => v.Enabled && kind(v)).ToList();
			if(what.StartsWith("#") && int.TryParse(what.Substring(1), out var id))
			{
				return candidates.FirstOrDefault(v => v.Id == id);
			}
			var wanted = Normalise(what);
			return candidates.FirstOrDefault(v => Texts(v).Any(t => t == wanted))
				?? candidates.FirstOrDefault(v => Texts(v).Any(t => t.Contains(wanted)))
				?? candidates.FirstOrDefault(v => v.GetType().Name.ToLowerInvariant() == wanted);
		}

		static IEnumerable<string> Texts(View view)
		{
			if(view is TextView label)
			{
				yield return Normalise(label.Text);
				yield return Normalise(label.Hint);
			}
			yield return Normalise(view.ContentDescription);
		}

		static string Normalise(string text) =>
			string.Join(" ", (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant();

		/// <summary>
		/// A touch goes to the view under the finger and then up to the nearest view that takes it,
		/// as on a device; a long press goes to the nearest one with a long-click listener. With no
		/// view to tap, a notification whose text matches is opened from the shade. Null when
		/// nothing matches.
		/// </summary>
		string Tap(string what, bool longPress)
		{
			var result = Device.Run(() =>
			{
				var view = Find(what, v => true);
				if(view == null)
				{
					return null;
				}
				for(var v = view; v != null; v = v.Parent as View)
				{
					if(longPress ? v.PerformLongClick() : Touch(v))
					{
						return (longPress ? "long-tapped " : "tapped ") + Describe(v);
					}
				}
				return "error: " + Describe(view) + " does not respond";
			});
			if(result != null || longPress)
			{
				return result;
			}
			var wanted = Normalise(what);
			int? id;
			lock(Device.Notifications)
			{
				id = Device.Notifications.Where(n => Normalise(n.Value.ToString()).Contains(wanted)).Select(n => (int?)n.Key).FirstOrDefault();
			}
			if(id == null)
			{
				return null;
			}
			Device.OpenNotification(id.Value);
			return "opened notification " + id;
		}

		/// <summary>`drag TEXT DX DY`: a finger put on the middle of the view and moved by DX, DY pixels in a few steps.</summary>
		string Drag(string rest)
		{
			var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length < 3)
			{
				return "error: drag TEXT DX DY";
			}
			var what = string.Join(" ", words.Take(words.Length - 2));
			var dx = float.Parse(words[words.Length - 2], CultureInfo.InvariantCulture);
			var dy = float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture);
			return Retry(() => Device.Run(() =>
			{
				var view = Find(what, v => true);
				if(view == null)
				{
					return null;
				}
				float x = view.Width / 2f, y = view.Height / 2f;
				var time = Environment.TickCount64;
				if(!view.DispatchTouchEvent(MotionEvent.Obtain(time, time, MotionEventActions.Down, x, y, MetaKeyStates.None)))
				{
					return "error: " + Describe(view) + " does not respond";
				}
				const int steps = 10;
				for(int i = 1; i <= steps; i++)
				{
					view.DispatchTouchEvent(MotionEvent.Obtain(time, time + i * 16, MotionEventActions.Move, x + dx * i / steps, y + dy * i / steps, MetaKeyStates.None));
				}
				view.DispatchTouchEvent(MotionEvent.Obtain(time, time + (steps + 1) * 16, MotionEventActions.Up, x + dx, y + dy, MetaKeyStates.None));
				return "dragged " + Describe(view);
			})) ?? "error: nothing to drag matches \"" + what + "\"";
		}

		/// <summary>A finger down and up at the middle of the view; true if the view took the touch.</summary>
		static bool Touch(View view)
		{
			var time = Environment.TickCount64;
			var down = MotionEvent.Obtain(time, time, MotionEventActions.Down, view.Width / 2f, view.Height / 2f, MetaKeyStates.None);
			if(!view.DispatchTouchEvent(down))
			{
				return false;
			}
			view.DispatchTouchEvent(MotionEvent.Obtain(time, time + 80, MotionEventActions.Up, view.Width / 2f, view.Height / 2f, MetaKeyStates.None));
			return true;
		}

		string TypeInto(string rest)
		{
			var eq = rest.IndexOf('=');
			if(eq < 0)
			{
				return "error: type TEXT = VALUE";
			}
			var what = rest.Substring(0, eq).Trim();
			var value = rest.Substring(eq + 1).Trim();
			return Retry(() => Device.Run(() =>
			{
				var field = Find(what, v => v is EditText) as EditText;
				if(field == null)
				{
					return null;
				}
				field.Text = value;
				return "typed into " + Describe(field);
			})) ?? "error: no text field matches \"" + what + "\"";
		}

		static string Describe(View view) =>
			view.GetType().Name + (view is TextView label && !string.IsNullOrEmpty(label.Text) ? " \"" + Escape(label.Text) + "\"" : "");

		/// <summary>Keeps the map a MapView hands to its ready callbacks.</summary>
		class MapCatcher : Java.Lang.Object, IOnMapReadyCallback
		{
			readonly MapView mapView;
			readonly Dictionary<MapView, MapboxMap> maps;

			public MapCatcher(MapView mapView, Dictionary<MapView, MapboxMap> maps)
			{
				this.mapView = mapView;
				this.maps = maps;
			}

			public void OnMapReady(MapboxMap map)
			{
				maps[mapView] = map;
			}
		}
	}
}
