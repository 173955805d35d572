// Stand-in for Android.Content.Intent of Mono.Android: an action, data, type, flags, extras and an
// optional component (a class of the app) describing what to start.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";

		Bundle extras;

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(Context packageContext, Type type)
		{
			Component = new ComponentName(packageContext, type);
		}

		public Intent(Intent o)
		{
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Component = o.Component;
			Flags = o.Flags;
			if (o.extras != null)
				extras = new Bundle(o.extras);
		}

		protected Intent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; set; }
		public ActivityFlags Flags { get; set; }
		public ComponentName Component { get; set; }

		/// <summary>A copy of the extras, or null when there are none.</summary>
		public Bundle Extras => extras == null ? null : new Bundle(extras);

		Bundle Bag => extras ?? (extras = new Bundle());

		public Intent SetData(Android.Net.Uri data)
		{
			Data = data;
			Type = null;
			return this;
		}

		public Intent SetType(string type)
		{
			Type = type;
			Data = null;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			Bag.PutString(name, value);
			return this;
		}

		public Intent PutExtra(string name, IParcelable value)
		{
			Bag.PutParcelable(name, value);
			return this;
		}

		/// <summary>An ACTION_CHOOSER intent wrapping the target (the system's "share with" sheet).</summary>
		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent(ActionChooser);
			chooser.PutExtra(ExtraIntent, target);
			if (title != null)
				chooser.PutExtra(ExtraTitle, title);
			return chooser;
		}

		/// <summary>
		/// Unlike Android, which prints the component as package/class and shows extras only as
		/// "(has extras)", this stub prints the class name alone and lists each extra as key=value.
		/// </summary>
		public override string ToString()
		{
			var parts = new List<string>();
			if (Action != null) parts.Add("act=" + Action);
			if (Data != null) parts.Add("dat=" + Data);
			if (Type != null) parts.Add("typ=" + Type);
			if (Component != null) parts.Add("cmp=" + Component.ClassName);
			if (extras != null)
				foreach (var key in extras.KeySet())
					parts.Add(key + "=" + extras.GetValue(key));
			return "Intent { " + string.Join(" ", parts) + " }";
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x00000001,
		SingleTop = 0x20000000,
	}
}
