// Stand-in for Android.Text.InputTypes, TextUtils.TruncateAt and ClipboardManager of Mono.Android.
using System;
using Java.Lang;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		ClassDatetime = 4,
		TextVariationUri = 16,
		TextVariationEmailAddress = 32,
		TextVariationPersonName = 96,
		TextVariationPassword = 128,
		TextVariationVisiblePassword = 144,
		NumberFlagSigned = 4096,
		NumberFlagDecimal = 8192,
		TextFlagCapCharacters = 4096,
		TextFlagCapWords = 8192,
		TextFlagCapSentences = 16384,
		TextFlagAutoCorrect = 32768,
		TextFlagAutoComplete = 65536,
		TextFlagMultiLine = 131072,
		TextFlagImeMultiLine = 262144,
		TextFlagNoSuggestions = 524288,
	}

	public class TextUtils
	{
		/// <summary>Where a line that does not fit is cut with an ellipsis.</summary>
		public sealed class TruncateAt : Java.Lang.Object
		{
			readonly string name;

			TruncateAt(string name)
			{
				this.name = name;
			}

			public static TruncateAt Start { get; } = new TruncateAt("START");
			public static TruncateAt Middle { get; } = new TruncateAt("MIDDLE");
			public static TruncateAt End { get; } = new TruncateAt("END");
			public static TruncateAt Marquee { get; } = new TruncateAt("MARQUEE");

			public override string ToString() => name;
		}
	}

	/// <summary>Stand-in for Android.Text.ClipboardManager: the text on the clipboard (Android.Content.ClipboardManager derives from it).</summary>
	public abstract class ClipboardManager : Java.Lang.Object
	{
		public abstract ICharSequence TextFormatted { get; set; }

		public string Text
		{
			get => TextFormatted?.ToString();
			set => TextFormatted = value == null ? null : new Java.Lang.String(value);
		}

		public abstract bool HasText { get; }
	}
}
