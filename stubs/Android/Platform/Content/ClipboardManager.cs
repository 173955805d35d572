// Stand-in for Android.Content.ClipboardManager of Mono.Android: the device's clipboard text
// (StandIn.Device.Clipboard), shared by every ClipboardManager of the device.
using Java.Lang;

namespace Android.Content
{
	public class ClipboardManager : Android.Text.ClipboardManager
	{
		internal ClipboardManager()
		{
		}

		public override ICharSequence TextFormatted
		{
			get => StandIn.Device.Clipboard == null ? null : new String(StandIn.Device.Clipboard);
			set => StandIn.Device.Clipboard = value?.ToString();
		}

		public override bool HasText => !string.IsNullOrEmpty(StandIn.Device.Clipboard);
	}
}
