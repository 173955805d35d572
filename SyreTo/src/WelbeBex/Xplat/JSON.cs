using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace WelbeBex.Xplat
{
	/// <summary>
	/// A JSON object. Values are kept as string, long, double, bool, null, JSONObject or JSONArray.
	/// Getters return null for a missing key or a JSON null, and coerce between numbers (and
	/// numeric strings).
	/// </summary>
	public class JSONObject
	{
		/// <summary>
		/// Keys are unique: Put replaces an existing value, so a key repeated in parsed text keeps
		/// its last value.
		/// </summary>
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public JSONObject()
		{
		}

		public static JSONObject Parse(string json)
		{
			// JsonDocument.Parse throws on malformed text; the document is disposed on leaving,
			// after FromElement has copied everything out of it.
			using (var document = JsonDocument.Parse(json))
			{
				if (document.RootElement.ValueKind != JsonValueKind.Object)
				{
					throw new FormatException("The JSON text is not an object.");
				}
				return (JSONObject)JSONCodec.FromElement(document.RootElement);
			}
		}

		internal IEnumerable<KeyValuePair<string, object>> Pairs => values;

		internal void Put(string key, object value)
		{
			values[key] = value;
		}

		object Get(string key)
		{
			// A null key gives null instead of the exception Dictionary would throw.
			return key != null && values.TryGetValue(key, out var value) ? value : null;
		}

		public string GetString(string key)
		{
			var value = Get(key);
			switch (value)
			{
				case string s:
					return s;
				case long l:
					return l.ToString(CultureInfo.InvariantCulture);
				case double d:
					// The "R" format round-trips, so parsing the text gives back the same double.
					return d.ToString("R", CultureInfo.InvariantCulture);
				case bool b:
					return b ? "true" : "false";
				default:
					return null;
			}
		}

		public int? GetInt(string key)
		{
			var value = JSONCodec.ToDouble(Get(key));
			// Out-of-range values give null instead of an overflowed cast, e.g. 3e9 is above
			// int.MaxValue; fractions truncate toward zero, so 2.9 gives 2.
			if (value == null || value.Value < int.MinValue || value.Value > int.MaxValue)
			{
				return null;
			}
			return (int)value.Value;
		}

		public long? GetLong(string key)
		{
			var value = Get(key);
			if (value is long l)
			{
				return l;
			}
			// Numeric strings are tried as long first so that large integers such as
			// "9007199254740993" keep a precision that a double would lose.
			if (value is string s && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed))
			{
				return parsed;
			}
			// Fractional forms fall back to the double path, e.g. "1.5" or 1.5 gives 1.
			var d = JSONCodec.ToDouble(value);
			if (d == null || d.Value < long.MinValue || d.Value > long.MaxValue)
			{
				return null;
			}
			return (long)d.Value;
		}

		public double? GetDouble(string key)
		{
			return JSONCodec.ToDouble(Get(key));
		}

		public bool? GetBool(string key)
		{
			switch (Get(key))
			{
				case bool b:
					return b;
				case long l:
					return l != 0;
				case double d:
					return d != 0;
				// bool.TryParse ignores case, so "True" and "false" both parse; any other text
				// gives null.
				case string s when bool.TryParse(s, out var parsed):
					return parsed;
				default:
					return null;
			}
		}

		public JSONObject GetObject(string key)
		{
			return Get(key) as JSONObject;
		}

		public JSONArray GetArray(string key)
		{
			return Get(key) as JSONArray;
		}

		public void SetString(string key, string value)
		{
			Put(key, value);
		}

		public void SetInt(string key, int? value)
		{
			// Ints are stored as long, the same type parsing gives integers, so the getters and
			// the writer see one integer type.
			Put(key, value.HasValue ? (object)(long)value.Value : null);
		}

		public void SetLong(string key, long? value)
		{
			Put(key, value.HasValue ? (object)value.Value : null);
		}

		public void SetDouble(string key, double? value)
		{
			Put(key, value.HasValue ? (object)value.Value : null);
		}

		public void SetBool(string key, bool? value)
		{
			Put(key, value.HasValue ? (object)value.Value : null);
		}

		public void SetArrayOfObjects(string key, IEnumerable<JSONObject> items)
		{
			// A null sequence stores a JSON null under the key; it does not remove the key.
			if (items == null)
			{
				Put(key, null);
				return;
			}
			var array = new JSONArray();
			foreach (var item in items)
			{
				array.Add(item);
			}
			Put(key, array);
		}

		public string ToJSONString()
		{
			return JSONCodec.Write(this);
		}
	}

	/// <summary>
	/// A JSON array. Enumeration yields the raw elements: JSONObject, JSONArray, string, long,
	/// double, bool or null.
	/// </summary>
	public class JSONArray : IEnumerable<object>
	{
		readonly List<object> items = new List<object>();

		public JSONArray()
		{
		}

		public static JSONArray Parse(string json)
		{
			using (var document = JsonDocument.Parse(json))
			{
				if (document.RootElement.ValueKind != JsonValueKind.Array)
				{
					throw new FormatException("The JSON text is not an array.");
				}
				return (JSONArray)JSONCodec.FromElement(document.RootElement);
			}
		}

		public int Count => items.Count;

		internal void Add(object value)
		{
			items.Add(value);
		}

		/// <summary>
		/// The elements as objects, by index; an element that is not an object gives null.
		/// </summary>
		public IList<JSONObject> AsObjects()
		{
			// A new list of the same length as the array; changing it does not change the array.
			return items.Select(item => item as JSONObject).ToList();
		}

		public void AddObject(JSONObject obj)
		{
			items.Add(obj);
		}

		/// <summary>
		/// Inserts at the index, so the elements from there on move up by one.
		/// </summary>
		public void AddObject(JSONObject obj, int index)
		{
			items.Insert(index, obj);
		}

		/// <summary>
		/// Removes the element at the index.
		/// </summary>
		public void Remove(int index)
		{
			items.RemoveAt(index);
		}

		public string ToJSONString()
		{
			return JSONCodec.Write(this);
		}

		public IEnumerator<object> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal IEnumerable<object> Items => items;
	}

	static class JSONCodec
	{
		internal static double? ToDouble(object value)
		{
			switch (value)
			{
				case long l:
					return l;
				case double d:
					return d;
				// The invariant culture makes "1.5" parse the same in every locale.
				case string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed):
					return parsed;
				default:
					return null;
			}
		}

		internal static object FromElement(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var obj = new JSONObject();
					foreach (var property in element.EnumerateObject())
					{
						obj.Put(property.Name, FromElement(property.Value));
					}
					return obj;
				case JsonValueKind.Array:
					var array = new JSONArray();
					foreach (var item in element.EnumerateArray())
					{
						array.Add(FromElement(item));
					}
					return array;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					// TryGetInt64 fails for fractions and for integers beyond Int64, e.g. 1.5 or
					// 9999999999999999999, which are read as double.
					if (element.TryGetInt64(out var l))
					{
						return l;
					}
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				// JSON null, and any other kind, becomes C# null.
				default:
					return null;
			}
		}

		internal static string Write(object root)
		{
			using (var stream = new MemoryStream())
			{
				// The writer is disposed, which flushes it, before the stream is read; reading any
				// earlier could miss buffered bytes.
				using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				{
					WriteValue(writer, root);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void WriteValue(Utf8JsonWriter writer, object value)
		{
			switch (value)
			{
				case null:
					writer.WriteNullValue();
					break;
				case string s:
					writer.WriteStringValue(s);
					break;
				case long l:
					writer.WriteNumberValue(l);
					break;
				case double d:
					writer.WriteNumberValue(d);
					break;
				case bool b:
					writer.WriteBooleanValue(b);
					break;
				case JSONObject obj:
					writer.WriteStartObject();
					foreach (var pair in obj.Pairs)
					{
						writer.WritePropertyName(pair.Key);
						WriteValue(writer, pair.Value);
					}
					writer.WriteEndObject();
					break;
				case JSONArray array:
					writer.WriteStartArray();
					foreach (var item in array.Items)
					{
						WriteValue(writer, item);
					}
					writer.WriteEndArray();
					break;
			}
		}
	}
}
