// Stand-in for Android.App.Application of Mono.Android: the app's process-wide context, created by
// StandIn.Device.Launch before the first activity.
using System;
using Android.Content;
using Android.Runtime;
using StandIn;

namespace Android.App
{
	public class Application : ContextWrapper
	{
		public Application()
		{
		}

		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>The running app's Application.</summary>
		public static Context Context => Device.Application;

		public virtual void OnCreate()
		{
		}
	}

	/// <summary>Marks the app's Application class (the device creates it at launch).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public Android.Content.PM.LaunchMode LaunchMode { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public string Label { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
	}
}
