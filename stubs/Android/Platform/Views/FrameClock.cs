// Part of the view stand-ins of Mono.Android: runs a timed animation on the main thread, one step
// per frame (16 ms) through the main looper, from its start delay to the end of its duration.
using System;

namespace Android.Views
{
	internal sealed class FrameClock
	{
		const long FrameMillis = 16;

		readonly long delay;
		readonly long duration;
		readonly Action onStart;
		readonly Action<float> onFrame;
		readonly Action onEnd;
		readonly Action tick;
		long startAt;
		bool started;
		bool cancelled;

		/// <summary>onFrame gets the elapsed fraction (0..1); onEnd runs after the last frame.</summary>
		public FrameClock(long delay, long duration, Action onStart, Action<float> onFrame, Action onEnd)
		{
			this.delay = Math.Max(0, delay);
			this.duration = Math.Max(0, duration);
			this.onStart = onStart;
			this.onFrame = onFrame;
			this.onEnd = onEnd;
			tick = Tick;
		}

		static long Now => Android.OS.Looper.MainLooper.Now;

		public void Start() => MainThread.Handler.PostDelayed(tick, delay);

		public void Cancel()
		{
			cancelled = true;
			MainThread.Handler.RemoveCallbacks(tick);
		}

		void Tick()
		{
			if (cancelled)
				return;
			if (!started)
			{
				started = true;
				startAt = Now;
				onStart?.Invoke();
				if (cancelled)
					return;
			}
			float t = duration == 0 ? 1f : Math.Min(1f, (Now - startAt) / (float)duration);
			onFrame?.Invoke(t);
			if (cancelled)
				return;
			if (t >= 1f)
			{
				cancelled = true;
				onEnd?.Invoke();
			}
			else
			{
				MainThread.Handler.PostDelayed(tick, FrameMillis);
			}
		}
	}
}
