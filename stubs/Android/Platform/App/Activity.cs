// Stand-in for Android.App.Activity of Mono.Android: a screen run through its lifecycle by the
// device (StandIn.Device) on the main thread; its window holds the content view.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using StandIn;

namespace Android.App
{
	public class Activity : ContextThemeWrapper
	{
		internal enum LifecycleState
		{
			Initial,
			Created,
			Started,
			Resumed,
			Paused,
			Stopped,
			Destroyed,
		}

		Window window;
		IWindowManager windowManager;

		public Activity()
		{
		}

		protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		internal LifecycleState State { get; private set; }

		/// <summary>The request code this activity was started with by StartActivityForResult (-1: none).</summary>
		internal int RequestCode { get; set; } = -1;
		internal Activity Caller { get; set; }
		internal Result ResultCode { get; private set; } = Result.Canceled;
		internal Intent ResultData { get; private set; }

		/// <summary>The intent that started this activity.</summary>
		public Intent Intent { get; set; }

		public Application Application => Device.Application;

		public Window Window => window ?? (window = Window.Create(this));

		public IWindowManager WindowManager => windowManager ?? (windowManager = WindowManagerStandIn.Create());

		internal bool IsFinishing { get; private set; }

		public virtual View CurrentFocus => Window.CurrentFocus;

		public virtual void SetContentView(View view) => Window.SetContentView(view);

		public View FindViewById(int id) => Window.FindViewById(id);

		public T FindViewById<T>(int id) where T : View => Window.FindViewById(id) as T;

		public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode);

		public virtual void Finish()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Device.Finish(this);
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		protected virtual void OnNewIntent(Intent intent)
		{
		}

		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
		}

		public virtual void OnLowMemory()
		{
		}

		/// <summary>The back key: finishes the activity.</summary>
		public virtual void OnBackPressed() => Finish();

		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
		}

		// The device drives the lifecycle through these; each moves the state first so that
		// code run by a callback already sees the activity in that state.
		internal void PerformCreate(Bundle savedInstanceState)
		{
			State = LifecycleState.Created;
			OnCreate(savedInstanceState);
		}

		internal void PerformStart()
		{
			if (State == LifecycleState.Stopped)
				OnRestart();
			State = LifecycleState.Started;
			OnStart();
		}

		internal void PerformResume()
		{
			State = LifecycleState.Resumed;
			OnResume();
		}

		internal void PerformPause()
		{
			State = LifecycleState.Paused;
			OnPause();
		}

		/// <summary>From API 28 the state is saved after OnStop (unless the activity is finishing).</summary>
		internal void PerformStop()
		{
			State = LifecycleState.Stopped;
			OnStop();
			if (!IsFinishing)
				OnSaveInstanceState(new Bundle());
		}

		internal void PerformDestroy()
		{
			State = LifecycleState.Destroyed;
			OnDestroy();
		}

		internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

		internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
	}
}
