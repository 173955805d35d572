// Stand-in for Android.App.Dialog and Android.App.AlertDialog (+Builder) of Mono.Android: a shown
// dialog is kept in StandIn.Device.Dialogs; an alert's title, message, custom view and buttons are
// real TextView/Button views in its ContentView, so a tap on a button runs its handler.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.App
{
	public class Dialog : Java.Lang.Object
	{
		public Dialog(Context context)
		{
			Context = context;
		}

		protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public Context Context { get; }

		/// <summary>The dialog's root view (the alert's built layout).</summary>
		public View ContentView { get; private protected set; }

		public bool IsShowing { get; private set; }

		Window window;

		internal string Title { get; set; }

		internal bool Cancelable { get; set; } = true;

		public virtual void Show()
		{
			if (IsShowing)
				return;
			OnPrepare();
			// In a window of its own, its views are laid out, focused and observed as an activity's.
			if (ContentView != null && window == null)
			{
				window = Window.Create(Context);
				window.SetContentView(ContentView);
			}
			IsShowing = true;
			lock (Device.Dialogs)
				Device.Dialogs.Add(this);
		}

		internal virtual void OnPrepare()
		{
		}

		public virtual void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			lock (Device.Dialogs)
				Device.Dialogs.Remove(this);
		}

		public virtual void Cancel()
		{
			if (!IsShowing)
				return;
			Dismiss();
		}

		/// <summary>The back key: cancels the dialog if it is cancelable.</summary>
		public virtual void OnBackPressed()
		{
			if (Cancelable)
				Cancel();
		}
	}

	public class AlertDialog : Dialog
	{
		readonly EventHandler<DialogClickEventArgs>[] handlers = new EventHandler<DialogClickEventArgs>[3];
		readonly string[] buttonTexts = new string[3];
		string message;
		View customView;

		protected AlertDialog(Context context) : base(context)
		{
		}

		/// <summary>whichButton: DialogButtonType.Positive (-1), Negative (-2) or Neutral (-3).</summary>
		static int Index(int whichButton)
		{
			if (whichButton > -1 || whichButton < -3)
				throw new ArgumentOutOfRangeException(nameof(whichButton));
			return -whichButton - 1;
		}

		/// <summary>Builds the alert's views (title, message, custom view, then neutral, negative and
		/// positive buttons in a row) the first time it is shown.</summary>
		internal override void OnPrepare()
		{
			if (ContentView != null)
				return;
			var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
			if (!string.IsNullOrEmpty(Title))
				root.AddView(new TextView(Context) { Text = Title });
			if (!string.IsNullOrEmpty(message))
				root.AddView(new TextView(Context) { Text = message });
			if (customView != null)
				root.AddView(customView);
			var row = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
			foreach (int which in new[] { (int)DialogButtonType.Neutral, (int)DialogButtonType.Negative, (int)DialogButtonType.Positive })
			{
				int i = Index(which);
				if (buttonTexts[i] == null)
					continue;
				var button = new Button(Context) { Text = buttonTexts[i] };
				button.Click += (s, e) =>
				{
					handlers[i]?.Invoke(this, new DialogClickEventArgs(which));
					Dismiss();
				};
				row.AddView(button);
			}
			if (row.ChildCount > 0)
				root.AddView(row);
			ContentView = root;
		}

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			string title;
			string message;
			View view;
			bool cancelable = true;
			readonly string[] texts = new string[3];
			readonly EventHandler<DialogClickEventArgs>[] handlers = new EventHandler<DialogClickEventArgs>[3];

			public Builder(Context context)
			{
				this.context = context;
			}

			public Builder SetTitle(string title)
			{
				this.title = title;
				return this;
			}

			public Builder SetMessage(string message)
			{
				this.message = message;
				return this;
			}

			public Builder SetView(View view)
			{
				this.view = view;
				return this;
			}

			public Builder SetCancelable(bool cancelable)
			{
				this.cancelable = cancelable;
				return this;
			}

			Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				int i = Index((int)which);
				texts[i] = text;
				handlers[i] = handler;
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);

			public AlertDialog Create()
			{
				var dialog = new AlertDialog(context);
				dialog.Title = title;
				dialog.message = message;
				dialog.customView = view;
				dialog.Cancelable = cancelable;
				// Copies: the builder may go on to make another dialog. A button without text is not shown.
				texts.CopyTo(dialog.buttonTexts, 0);
				handlers.CopyTo(dialog.handlers, 0);
				return dialog;
			}
		}
	}
}

namespace Android.Content
{
	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3,
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}
}
