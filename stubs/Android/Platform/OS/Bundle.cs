// Stand-in for Android.OS.Bundle of Mono.Android: a map of keyed values (extras, saved state).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
	public interface IParcelable : IJavaObject
	{
	}

	public sealed class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Bundle()
		{
		}

		public Bundle(Bundle b)
		{
			// A null bundle gives an empty one here; Android's copy constructor throws on null.
			if (b != null)
				foreach (var kv in b.values)
					values[kv.Key] = kv.Value;
		}

		public ICollection<string> KeySet() => values.Keys;

		internal object GetValue(string key) => values.TryGetValue(key, out var v) ? v : null;

		T Value<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		public void PutString(string key, string value) => values[key] = value;
		public string GetString(string key) => Value<string>(key, null);
		public void PutParcelable(string key, IParcelable value) => values[key] = value;
		public Java.Lang.Object GetParcelable(string key) => Value<Java.Lang.Object>(key, null);
	}
}
