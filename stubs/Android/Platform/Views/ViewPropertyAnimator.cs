// Stand-in for Android.Views.ViewPropertyAnimator of Mono.Android: animates a view's alpha,
// translation, scale and rotation over its duration on the main thread, then runs the end action.
using System;
using System.Collections.Generic;
using Java.Lang;

namespace Android.Views
{
	public class ViewPropertyAnimator : Java.Lang.Object
	{
		/// <summary>
		/// Only these six properties can be animated; Android's animator also has x, y, z,
		/// rotationX, rotationY and translationZ, and By forms of each.
		/// </summary>
		enum Property
		{
			Alpha,
			TranslationX,
			TranslationY,
			ScaleX,
			ScaleY,
			Rotation,
		}

		sealed class Change
		{
			public Property Property;
			public float From;
			public float To;
		}

		sealed class Run
		{
			public List<Change> Changes;
			public FrameClock Clock;
		}

		readonly View view;
		readonly List<Run> running = new List<Run>();
		List<Change> pending = new List<Change>();
		long duration = -1;
		long startDelay;
		IRunnable startAction;
		IRunnable endAction;
		bool startPosted;
		readonly Action postedStart;

		internal ViewPropertyAnimator(View view)
		{
			this.view = view;
			postedStart = () =>
			{
				if (startPosted)
					Start();
			};
		}

		/// <summary>The duration in ms; Android's default is 300.</summary>
		public long Duration => duration < 0 ? 300 : duration;

		public long StartDelay => startDelay;

		public ViewPropertyAnimator SetDuration(long duration)
		{
			if (duration < 0)
				throw new IllegalArgumentException("Animators cannot have negative duration: " + duration);
			this.duration = duration;
			return this;
		}

		public ViewPropertyAnimator SetStartDelay(long startDelay)
		{
			if (startDelay < 0)
				throw new IllegalArgumentException("Animators cannot have negative start delay: " + startDelay);
			this.startDelay = startDelay;
			return this;
		}

		public ViewPropertyAnimator Alpha(float value) => Animate(Property.Alpha, value);

		public ViewPropertyAnimator TranslationX(float value) => Animate(Property.TranslationX, value);

		public ViewPropertyAnimator TranslationY(float value) => Animate(Property.TranslationY, value);

		public ViewPropertyAnimator ScaleX(float value) => Animate(Property.ScaleX, value);

		public ViewPropertyAnimator ScaleY(float value) => Animate(Property.ScaleY, value);

		public ViewPropertyAnimator Rotation(float value) => Animate(Property.Rotation, value);

		public ViewPropertyAnimator WithStartAction(IRunnable runnable)
		{
			startAction = runnable;
			return this;
		}

		public ViewPropertyAnimator WithEndAction(IRunnable runnable)
		{
			endAction = runnable;
			return this;
		}

		public ViewPropertyAnimator WithStartAction(Action action) => WithStartAction(new Runnable(action));

		public ViewPropertyAnimator WithEndAction(Action action) => WithEndAction(new Runnable(action));

		/// <summary>Starts what was asked so far; without a call it starts on the next main-loop turn, as on Android.</summary>
		public void Start()
		{
			startPosted = false;
			MainThread.Handler.RemoveCallbacks(postedStart);
			if (pending.Count == 0)
				return;
			var changes = pending;
			pending = new List<Change>();
			var startRun = startAction;
			var endRun = endAction;
			startAction = null;
			endAction = null;

			// A property being animated again leaves the older animation; an animation left with
			// nothing is cancelled, and its end action does not run.
			foreach (var other in running.ToArray())
			{
				other.Changes.RemoveAll(c => changes.Exists(n => n.Property == c.Property));
				if (other.Changes.Count == 0)
				{
					other.Clock.Cancel();
					running.Remove(other);
				}
			}

			var run = new Run { Changes = changes };
			run.Clock = new FrameClock(startDelay, Duration,
				() => startRun?.Run(),
				t =>
				{
					// The curve is fixed at Android's default accelerate-decelerate one, and this
					// stub has no SetInterpolator or SetListener, both of which Android's animator
					// offers.
					float f = (float)(System.Math.Cos((t + 1) * System.Math.PI) / 2 + 0.5);
					foreach (var c in run.Changes)
						Set(c.Property, c.From + (c.To - c.From) * f);
				},
				() =>
				{
					running.Remove(run);
					endRun?.Run();
				});
			running.Add(run);
			run.Clock.Start();
		}

		/// <summary>Stops the running animations where they are; end actions do not run.</summary>
		public void Cancel()
		{
			startPosted = false;
			MainThread.Handler.RemoveCallbacks(postedStart);
			pending.Clear();
			foreach (var r in running)
				r.Clock.Cancel();
			running.Clear();
		}

		ViewPropertyAnimator Animate(Property property, float value)
		{
			pending.RemoveAll(c => c.Property == property);
			pending.Add(new Change { Property = property, From = Get(property), To = value });
			if (!startPosted)
			{
				startPosted = true;
				MainThread.Handler.Post(postedStart);
			}
			return this;
		}

		float Get(Property p)
		{
			switch (p)
			{
				case Property.Alpha: return view.Alpha;
				case Property.TranslationX: return view.TranslationX;
				case Property.TranslationY: return view.TranslationY;
				case Property.ScaleX: return view.ScaleX;
				case Property.ScaleY: return view.ScaleY;
				default: return view.Rotation;
			}
		}

		void Set(Property p, float value)
		{
			switch (p)
			{
				case Property.Alpha: view.Alpha = value; break;
				case Property.TranslationX: view.TranslationX = value; break;
				case Property.TranslationY: view.TranslationY = value; break;
				case Property.ScaleX: view.ScaleX = value; break;
				case Property.ScaleY: view.ScaleY = value; break;
				default: view.Rotation = value; break;
			}
		}
	}
}
