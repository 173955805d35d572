// Stand-in for Java.Lang.String and Java.Lang.ICharSequence of Mono.Android: text as a Java object.
using System;
using Android.Runtime;

namespace Java.Lang
{
	/// <summary>
	/// Empty here; Mono.Android's ICharSequence declares CharAt, Length and SubSequenceFormatted.
	/// </summary>
	[Register("java/lang/CharSequence", DoNotGenerateAcw = true)]
	public interface ICharSequence : IJavaObject
	{
	}

	[Register("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence
	{
		readonly string value;

		public String(string value)
		{
			this.value = value ?? throw new ArgumentNullException(nameof(value));
		}

		public override string ToString() => value;

		public override bool Equals(object obj) => obj is String s && s.value == value;

		public override int GetHashCode() => value.GetHashCode();
	}
}
