// Stand-in for Android.Views.MotionEvent of Mono.Android: one pointer's action and position.
using System;

namespace Android.Views
{
	public abstract class InputEvent : Java.Lang.Object
	{
		internal InputEvent()
		{
		}
	}

	public sealed class MotionEvent : InputEvent
	{
		MotionEvent(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
		{
			DownTime = downTime;
			EventTime = eventTime;
			Action = action;
			RawX = x;
			RawY = y;
			MetaState = metaState;
		}

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
			=> new MotionEvent(downTime, eventTime, action, x, y, metaState);

		public MotionEventActions Action { get; }

		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

		public long DownTime { get; }

		public long EventTime { get; }

		public MetaKeyStates MetaState { get; }

		public float RawX { get; }

		public float RawY { get; }

		/// <summary>
		/// GetX and GetY give the raw position in this stub; on Android they are relative to the
		/// view receiving the event.
		/// </summary>
		public float GetX() => RawX;

		public float GetY() => RawY;

		public int PointerCount => 1;

		public void Recycle()
		{
		}
	}

	[Flags]
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
		Outside = 4,
		PointerDown = 5,
		PointerUp = 6,
		Mask = 255,
	}

	[Flags]
	public enum MetaKeyStates
	{
		None = 0,
	}
}
