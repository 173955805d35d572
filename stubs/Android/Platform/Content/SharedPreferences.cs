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
		IDictionary<string, object> All { get; }
		string GetString(string key, string defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		float GetFloat(string key, float defValue);
		bool GetBoolean(string key, bool defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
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

		// The file keeps each value with its type: {"key": {"t": "int", "v": 3}}.
		static Dictionary<string, object> Load(string path)
		{
			var result = new Dictionary<string, object>();
			if (!File.Exists(path))
				return result;
			using var doc = JsonDocument.Parse(File.ReadAllText(path));
			foreach (var p in doc.RootElement.EnumerateObject())
			{
				var v = p.Value.GetProperty("v");
				result[p.Name] = p.Value.GetProperty("t").GetString() switch
				{
					"string" => v.GetString(),
					"int" => v.GetInt32(),
					"long" => v.GetInt64(),
					"float" => v.GetSingle(),
					"bool" => v.GetBoolean(),
					var t => throw new InvalidDataException("Unknown preference type " + t + " in " + path),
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
					w.WriteStartObject(kv.Key);
					switch (kv.Value)
					{
						case string s: w.WriteString("t", "string"); w.WriteString("v", s); break;
						case int i: w.WriteString("t", "int"); w.WriteNumber("v", i); break;
						case long l: w.WriteString("t", "long"); w.WriteNumber("v", l); break;
						case float f: w.WriteString("t", "float"); w.WriteNumber("v", f); break;
						case bool b: w.WriteString("t", "bool"); w.WriteBoolean("v", b); break;
					}
					w.WriteEndObject();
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

		public IDictionary<string, object> All
		{
			get
			{
				lock (values)
					return new Dictionary<string, object>(values);
			}
		}

		public string GetString(string key, string defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public float GetFloat(string key, float defValue) => Get(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			readonly HashSet<string> removals = new HashSet<string>();
			bool clear;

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
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

			public ISharedPreferencesEditor Remove(string key)
			{
				lock (changes)
					removals.Add(key);
				return this;
			}

			public ISharedPreferencesEditor Clear()
			{
				clear = true;
				return this;
			}

			/// <summary>Clear first, then removals, then puts; written to the file at once.</summary>
			public bool Commit()
			{
				lock (prefs.values)
				{
					lock (changes)
					{
						if (clear)
							prefs.values.Clear();
						foreach (var k in removals)
							prefs.values.Remove(k);
						foreach (var kv in changes)
							prefs.values[kv.Key] = kv.Value;
						changes.Clear();
						removals.Clear();
						clear = false;
					}
					prefs.Save();
				}
				return true;
			}

			public void Apply() => Commit();
		}
	}
}
