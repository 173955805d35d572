using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// An on/off switch of the kit. ValueChanged is raised whenever the value really changes, by a
	/// tap or by setting On.
	/// </summary>
	public class XToggleSwitch : Switch, IView
	{
		bool lastValue;

		public XToggleSwitch(Context context) : base(context)
		{
			lastValue = Checked;
			CheckedChange += (sender, e) => ReportChange();
			ConfigureDefaults();
		}

		public event EventHandler<ToggleSwitchValueChangedEventArgs> ValueChanged;

		public virtual void ConfigureDefaults()
		{
		}

		public bool On
		{
			get => Checked;
			set
			{
				Checked = value;
				ReportChange();
			}
		}

		public bool IsHidden
		{
			get => Visibility != ViewStates.Visible;
			set => Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
		}

		void ReportChange()
		{
			var value = Checked;
			if (value != lastValue)
			{
				lastValue = value;
				ValueChanged?.Invoke(this, new ToggleSwitchValueChangedEventArgs(value));
			}
		}
	}
}
