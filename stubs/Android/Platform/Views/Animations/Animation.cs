// Stand-in for Android.Views.Animations.Animation of Mono.Android: a timed animation of a view
// that tells its listener when it starts, repeats and ends (on the main thread); nothing is drawn,
// and the view's properties are not changed, as on Android.
using System;
using Android.Runtime;

namespace Android.Views.Animations
{
	public abstract class Animation : Java.Lang.Object
	{
		public const int Infinite = -1;

		IAnimationListener listener;
		FrameClock clock;
		int repeated;

		protected Animation()
		{
		}

		protected Animation(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public interface IAnimationListener : IJavaObject
		{
			void OnAnimationEnd(Animation animation);

			void OnAnimationRepeat(Animation animation);

			void OnAnimationStart(Animation animation);
		}

		public virtual long Duration { get; set; }

		public virtual long StartOffset { get; set; }

		public virtual int RepeatCount { get; set; }

		public virtual bool FillAfter { get; set; }

		public bool HasStarted { get; private set; }

		public bool HasEnded { get; private set; }

		public void SetAnimationListener(IAnimationListener listener) => this.listener = listener;

		public virtual void Reset()
		{
			clock?.Cancel();
			clock = null;
			HasStarted = false;
			HasEnded = false;
			repeated = 0;
		}

		/// <summary>Ends a started animation now; its listener hears OnAnimationEnd.</summary>
		public virtual void Cancel()
		{
			clock?.Cancel();
			clock = null;
			if (HasStarted && !HasEnded)
			{
				HasEnded = true;
				listener?.OnAnimationEnd(this);
			}
		}

		internal void Run()
		{
			Reset();
			Cycle(StartOffset);
		}

		void Cycle(long delay)
		{
			clock = new FrameClock(delay, Duration,
				() =>
				{
					if (!HasStarted)
					{
						HasStarted = true;
						listener?.OnAnimationStart(this);
					}
				},
				null,
				() =>
				{
					clock = null;
					if (RepeatCount == Infinite || repeated < RepeatCount)
					{
						repeated++;
						listener?.OnAnimationRepeat(this);
						Cycle(0);
						return;
					}
					HasEnded = true;
					listener?.OnAnimationEnd(this);
				});
			clock.Start();
		}
	}

	public class RotateAnimation : Animation
	{
		public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
		{
		}
	}

	public enum Dimension
	{
		Absolute = 0,
		RelativeToSelf = 1,
		RelativeToParent = 2,
	}
}
