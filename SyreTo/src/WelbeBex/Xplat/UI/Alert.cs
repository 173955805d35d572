using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI.Droid;
using AlertDialog = Android.App.AlertDialog;

namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// A modal alert. Only one shows at a time: opening one closes the one showing. A tap on a
	/// button closes the alert, runs the button's Handler, then Closed with the button's index (0
	/// for the primary button, 1..n for the secondary buttons). Loading and LoadingSpinner alerts
	/// have no buttons; Close() takes them away.
	/// </summary>
	public class Alert
	{
		public delegate void CloseHandler(int buttonIndex);

		public class Button
		{
			public string Label { get; set; }

			public Action Handler { get; set; }
		}

		static Alert current;

		AlertDialog dialog;

		public string Title { get; set; }

		public string Message { get; set; }

		public AlertMode Mode { get; set; }

		public string PrimaryButton { get; set; }

		public Button[] SecondaryButtons { get; set; }

		public CloseHandler Closed { get; set; }

		/// <summary>
		/// A view shown below the message.
		/// </summary>
		public View BottomCustomView { get; set; }

		bool HasButtons => Mode != AlertMode.Loading && Mode != AlertMode.LoadingSpinner;

		/// <summary>
		/// Shows the alert over the presenter's activity, closing any alert that is showing.
		/// </summary>
		public void Open(XViewController presenter)
		{
			if (presenter == null)
			{
				throw new ArgumentNullException(nameof(presenter));
			}
			Close();

			var context = presenter.Activity;
			var builder = new AlertDialog.Builder(context);
			builder.SetCancelable(false);
			if (Title != null)
			{
				builder.SetTitle(Title);
			}
			if (Message != null)
			{
				builder.SetMessage(Message);
			}

			var labels = new List<string>();
			var handlers = new List<Action>();
			if (HasButtons)
			{
				labels.Add(PrimaryButton ?? "OK");
				handlers.Add(null);
				foreach (var button in SecondaryButtons ?? new Button[0])
				{
					if (button != null)
					{
						labels.Add(button.Label);
						handlers.Add(button.Handler);
					}
				}
			}

			View customView = BottomCustomView;
			if (Mode == AlertMode.LoadingSpinner)
			{
				customView = Stack(context, new ProgressBar(context) { Indeterminate = true }, customView);
			}

			// The dialog has room for three buttons (positive, negative, neutral); further
			// secondary buttons go below the custom view.
			for (int i = 0; i < labels.Count; i++)
			{
				int index = i;
				EventHandler<DialogClickEventArgs> tapped = (sender, e) => ButtonTapped(index, handlers[index]);
				switch (i)
				{
					case 0:
						builder.SetPositiveButton(labels[i], tapped);
						break;
					case 1:
						builder.SetNegativeButton(labels[i], tapped);
						break;
					case 2:
						builder.SetNeutralButton(labels[i], tapped);
						break;
					default:
						var extra = new Android.Widget.Button(context) { Text = labels[i] };
						extra.Click += (sender, e) =>
						{
							dialog?.Dismiss();
							ButtonTapped(index, handlers[index]);
						};
						customView = Stack(context, customView, extra);
						break;
				}
			}

			if (customView != null)
			{
				(customView.Parent as ViewGroup)?.RemoveView(customView);
				builder.SetView(customView);
			}

			dialog = builder.Create();
			current = this;
			dialog.Show();
		}

		static View Stack(Context context, View first, View second)
		{
			if (first == null)
			{
				return second;
			}
			if (second == null)
			{
				return first;
			}
			var layout = new LinearLayout(context) { Orientation = Orientation.Vertical };
			(first.Parent as ViewGroup)?.RemoveView(first);
			layout.AddView(first);
			layout.AddView(second);
			return layout;
		}

		void ButtonTapped(int index, Action handler)
		{
			if (current == this)
			{
				current = null;
			}
			handler?.Invoke();
			Closed?.Invoke(index);
		}

		/// <summary>
		/// Closes the alert that is showing, without calling its Closed; does nothing when none is.
		/// </summary>
		public static void Close()
		{
			var alert = current;
			current = null;
			alert?.dialog?.Dismiss();
		}
	}
}
