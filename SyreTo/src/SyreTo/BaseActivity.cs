/*
 * Base class for the app's activities that republishes each Android lifecycle callback as a C#
 * event, so other objects can react to create, start, pause, save, low-memory and destroy without
 * subclassing. OnCreate also records the activity as App.CurrentActivity, which the location code
 * reads when checking and requesting permissions, and it keeps the creation bundle. Each event
 * fires after the base implementation has run.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using SyreTo;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo
{
	public abstract class BaseActivity : XAppCompatActivity
	{
		public event EventHandler<InstanceStateEventArgs> Create;
		public event EventHandler Start;
		public event EventHandler Resume;
		public event EventHandler Pause;
		public event EventHandler Stop;
		public event EventHandler<InstanceStateEventArgs> SaveInstanceState;
		public event EventHandler LowMemory;
		public event EventHandler Destroy;


		/// <summary>
		/// Bundle passed to the latest OnCreate; Android passes null when the activity starts fresh
		/// rather than being recreated.
		/// </summary>
		public Bundle SavedInstanceState { get; private set; }

		protected override void OnCreate(Bundle savedInstanceState)
		{
			Window.SetSoftInputMode(SoftInput.AdjustPan);
			// Set before base.OnCreate and before Create fires, so handlers and any code run
			// during creation already see this activity as current.
			App.CurrentActivity = this;
			SavedInstanceState = savedInstanceState;
			base.OnCreate(savedInstanceState);
			Create?.Invoke(this, new InstanceStateEventArgs(savedInstanceState));
		}

		protected override void OnStart()
		{
			base.OnStart();
			Start?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnResume()
		{
			base.OnResume();
			Resume?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnPause()
		{
			base.OnPause();
			Pause?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnStop()
		{
			base.OnStop();
			Stop?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			SaveInstanceState?.Invoke(this, new InstanceStateEventArgs(outState));
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory();
			LowMemory?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Destroy?.Invoke(this, EventArgs.Empty);
		}

		public class InstanceStateEventArgs : EventArgs
		{
			public InstanceStateEventArgs(Bundle instanceState)
			{
				InstanceState = instanceState;
			}

			public Bundle InstanceState { get; }
		}
	}
}
