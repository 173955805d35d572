// Stand-in for Android.Widget.Toast of Mono.Android: a shown toast's text is recorded in
// StandIn.Device.Toasts (on the main thread), where the device shows it.
using Android.Content;
using Java.Lang;

namespace Android.Widget
{
	public class Toast : Java.Lang.Object
	{
		readonly string text;

		Toast(string text, ToastLength duration)
		{
			this.text = text;
			Duration = duration;
		}

		public ToastLength Duration { get; set; }

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

		public static Toast MakeText(Context context, ICharSequence text, ToastLength duration) => new Toast(text?.ToString(), duration);

		public void Show() => Android.Views.MainThread.Handler.Post(() => StandIn.Device.Toasts.Add(text));
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}
}
