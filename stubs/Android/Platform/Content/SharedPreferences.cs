// Stand-in for Android.Content.ISharedPreferences (+IEditor) of Mono.Android: named key/value stores
// kept as JSON files under the device's DataDirectory/shared_prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using StandIn;

namespace Android.Content
{
	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		bool Contains(string key);
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor Remove(string key);
		bool Commit();
		void Apply();
	}

	/// <summary>One preferences file; each name has one instance per device data folder.</summary>
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();

		readonly string path;
		readonly Dictionary<string, object> values;

		SharedPreferences(string path)
		{
			this.path = path;
			values = Load(path);
		}

		internal static SharedPreferences Open(string name)
		{
			var path = Path.Combine(Device.DataDirectory, "shared_prefs", name + ".json");
			lock (open)
			{
				if (!open.TryGetValue(path, out var prefs))
					open[path] = prefs = new SharedPreferences(path);
				return prefs;
			}
		}

		/// <summary>Forgets the open instances (the next Open reads the file again).</summary>
		internal static void ClearCache()
		{
			lock (open)
				open.Clear();
		}

		// The file is a JSON object of the values: strings and booleans.
		static Dictionary<string, object> Load(string path)
		{
			var result = new Dictionary<string, object>();
			if (!File.Exists(path))
				return result;
			using var doc = JsonDocument.Parse(File.ReadAllText(path));
			foreach (var p in doc.RootElement.EnumerateObject())
			{
				// Only strings and booleans are read, and any other JSON value throws; Android's
				// preferences also hold ints, longs, floats and string sets, which this stub
				// cannot store.
				result[p.Name] = p.Value.ValueKind switch
				{
					JsonValueKind.String => p.Value.GetString(),
					JsonValueKind.True => true,
					JsonValueKind.False => false,
					var kind => throw new InvalidDataException("Unexpected " + kind + " for " + p.Name + " in " + path),
				};
			}
			return result;
		}

		void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			var tmp = path + ".tmp";
			using (var stream = File.Create(tmp))
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
			{
				w.WriteStartObject();
				foreach (var kv in values)
				{
					if (kv.Value is bool b)
						w.WriteBoolean(kv.Key, b);
					else
						w.WriteString(kv.Key, (string)kv.Value);
				}
				w.WriteEndObject();
			}
			File.Move(tmp, path, true);
		}

		T Get<T>(string key, T defValue)
		{
			lock (values)
			{
				if (!values.TryGetValue(key, out var v))
					return defValue;
				if (v is T t)
					return t;
				// Android throws ClassCastException for a value stored with another type.
				throw new Java.Lang.ClassCastException(v.GetType().Name + " cannot be cast to " + typeof(T).Name);
			}
		}

		public bool Contains(string key)
		{
			lock (values)
				return values.ContainsKey(key);
		}

		public string GetString(string key, string defValue) => Get(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			readonly HashSet<string> removals = new HashSet<string>();

			public Editor(SharedPreferences prefs)
			{
				this.prefs = prefs;
			}

			ISharedPreferencesEditor Put(string key, object value)
			{
				lock (changes)
				{
					// A null string removes the key, as on Android.
					if (value == null)
						removals.Add(key);
					else
						changes[key] = value;
				}
				return this;
			}

			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

			public ISharedPreferencesEditor Remove(string key)
			{
				lock (changes)
					removals.Add(key);
				return this;
			}

			/// <summary>Removals first, then puts; written to the file at once.</summary>
			public bool Commit()
			{
				lock (prefs.values)
				{
					lock (changes)
					{
						// A key that is both put and removed in one edit keeps the put value
						// whatever the order of the calls, because removals run first; on Android
						// the later call wins.
						foreach (var k in removals)
							prefs.values.Remove(k);
						foreach (var kv in changes)
							prefs.values[kv.Key] = kv.Value;
						changes.Clear();
						removals.Clear();
					}
					prefs.Save();
				}
				// True is the only result here, and a failed write throws from Save; Android's
				// Commit returns false when the write fails.
				return true;
			}

			/// <summary>
			/// Unlike Android, which updates memory at once and writes the file in the background,
			/// this stub writes the file before returning.
			/// </summary>
			public void Apply() => Commit();
		}
	}
}
