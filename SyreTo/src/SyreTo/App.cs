using System;
using System.Threading.Tasks;
using Android.App;
using Android.Runtime;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using WelbeBex.Uploader;

namespace SyreTo
{
	/// <summary>
	/// The app's process: starts logging, Mapbox and the photo uploader before the first activity.
	/// </summary>
	[Application]
	public class App : Application
	{
		/// <summary>
		/// The running app.
		/// </summary>
		public static App Instance { get; private set; }

		/// <summary>
		/// The activity on screen (set by BaseActivity when it is created).
		/// </summary>
		public static Activity CurrentActivity { get; set; }

		public App()
		{
		}

		protected App(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();
			Instance = this;

			Serilog.Log.Logger = new LoggerConfiguration()
				.MinimumLevel.Debug()
				.WriteTo.Sink(new AndroidLogSink())
				.CreateLogger();

			global::Com.Mapbox.Mapboxsdk.Mapbox.GetInstance(this, BuildConfig.MapBoxAccessToken);
			Settings.ApplyMGLMapboxMetrics();

			Uploader.Initialise(this).ContinueWith(
				task => Log.Error("The photo uploader failed to start.", task.Exception),
				TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Writes Serilog's events to the device log.
		/// </summary>
		class AndroidLogSink : ILogEventSink
		{
			const string Tag = BuildConfig.AppName;

			public void Emit(LogEvent logEvent)
			{
				var message = logEvent.RenderMessage();
				if (logEvent.Exception != null)
				{
					message += Environment.NewLine + logEvent.Exception;
				}

				switch (logEvent.Level)
				{
					case LogEventLevel.Verbose:
					case LogEventLevel.Debug:
						Android.Util.Log.Debug(Tag, message);
						break;
					case LogEventLevel.Information:
						Android.Util.Log.Info(Tag, message);
						break;
					case LogEventLevel.Warning:
						Android.Util.Log.Warn(Tag, message);
						break;
					default:
						Android.Util.Log.Error(Tag, message);
						break;
				}
			}
		}
	}
}
