// Stand-in for Android.Widget.CompoundButton and Switch of Mono.Android: a two-state button; a
// click toggles it and its checked-change listener hears of each change.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Widget
{
	public abstract class CompoundButton : Button
	{
		bool isChecked;
		bool broadcasting;
		IOnCheckedChangeListener listener;

		protected CompoundButton(Context context)
			: base(context)
		{
		}

		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public interface IOnCheckedChangeListener : IJavaObject
		{
			void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}

		sealed class CheckedChangeImplementor : Java.Lang.Object, IOnCheckedChangeListener
		{
			public EventHandler<CheckedChangeEventArgs> Handler;

			public void OnCheckedChanged(CompoundButton buttonView, bool isChecked) => Handler?.Invoke(buttonView, new CheckedChangeEventArgs(isChecked));
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange
		{
			add
			{
				if (!(listener is CheckedChangeImplementor impl))
					listener = impl = new CheckedChangeImplementor();
				impl.Handler += value;
			}
			remove
			{
				if (listener is CheckedChangeImplementor impl)
				{
					impl.Handler -= value;
					if (impl.Handler == null)
						listener = null;
				}
			}
		}

		public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => this.listener = listener;

		/// <summary>A change tells the listener; a change made from inside the listener is kept but not told again.</summary>
		public virtual bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				if (broadcasting)
					return;
				broadcasting = true;
				try
				{
					listener?.OnCheckedChanged(this, isChecked);
				}
				finally
				{
					broadcasting = false;
				}
			}
		}

		public virtual void Toggle() => Checked = !isChecked;

		internal override void AddDrawableStates(System.Collections.Generic.List<int> states)
		{
			base.AddDrawableStates(states);
			if (Checked)
				states.Add(StateChecked);
		}

		/// <summary>Toggles, then calls the click listener, as Android does.</summary>
		public override bool PerformClick()
		{
			Toggle();
			return base.PerformClick();
		}
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context)
			: base(context)
		{
			float dp = StandIn.Device.Density;
			// The theme's track and thumb: rounded grey shapes of Android's default sizes.
			TrackDrawable = new GradientDrawable();
			((GradientDrawable)TrackDrawable).SetColor(Color.Argb(0x42, 0, 0, 0));
			((GradientDrawable)TrackDrawable).SetCornerRadius(7 * dp);
			ThumbDrawable = new GradientDrawable();
			((GradientDrawable)ThumbDrawable).SetColor(Color.Argb(0xFF, 0xEC, 0xEC, 0xEC));
			((GradientDrawable)ThumbDrawable).SetCornerRadius(10 * dp);
			// A fixed minimum size stands in for measuring; Android's Switch sizes itself from its
			// thumb, its track and, when text is shown, its on and off text.
			SetMinimumWidth((int)(36 * dp));
			SetMinimumHeight((int)(48 * dp));
		}

		protected Switch(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// These are plain properties here; on Android, setting the track, thumb or texts also
		/// requests a new layout of the switch.
		/// </summary>
		public Drawable TrackDrawable { get; set; }

		public Drawable ThumbDrawable { get; set; }

		public string TextOn { get; set; }

		public string TextOff { get; set; }

		public bool ShowText { get; set; }
	}
}
