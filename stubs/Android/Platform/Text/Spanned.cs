// Stand-in for Android.Text's spanned text of Mono.Android (ISpanned, ISpannable, IEditable,
// SpannableString, SpannableStringBuilder, SpanTypes): text with markup objects over ranges.
using System;
using System.Collections.Generic;
using Java.Lang;

namespace Android.Text
{
	public interface ISpanned : ICharSequence
	{
		int GetSpanStart(Java.Lang.Object tag);

		int GetSpanEnd(Java.Lang.Object tag);

		SpanTypes GetSpanFlags(Java.Lang.Object tag);
	}

	public interface ISpannable : ISpanned
	{
		void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);

		void RemoveSpan(Java.Lang.Object what);
	}

	public interface IEditable : ISpannable
	{
	}

	[Flags]
	public enum SpanTypes
	{
		InclusiveExclusive = 17,
		InclusiveInclusive = 18,
		ExclusiveExclusive = 33,
		ExclusiveInclusive = 34,
		Paragraph = 51,
	}

	/// <summary>The text and spans that SpannableString and SpannableStringBuilder share.</summary>
	public abstract class SpannableStringInternal : Java.Lang.Object
	{
		sealed class Span
		{
			public Java.Lang.Object What;
			public int Start;
			public int End;
			public SpanTypes Flags;
		}

		readonly List<Span> spans = new List<Span>();
		internal string text;

		internal SpannableStringInternal(string text)
		{
			this.text = text ?? throw new ArgumentNullException(nameof(text));
		}

		public int Length() => text.Length;

		public char CharAt(int index) => text[index];

		/// <summary>Replaces an earlier span of the same object, as Android does; ranges outside the text throw.</summary>
		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			// No check is made that a Paragraph span starts and ends at paragraph boundaries,
			// which Android enforces by throwing.
			if (start < 0 || end > text.Length || start > end)
				throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
			RemoveSpan(what);
			spans.Add(new Span { What = what, Start = start, End = end, Flags = flags });
		}

		public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => ReferenceEquals(s.What, what));

		public int GetSpanStart(Java.Lang.Object tag) => spans.Find(s => ReferenceEquals(s.What, tag))?.Start ?? -1;

		public int GetSpanEnd(Java.Lang.Object tag) => spans.Find(s => ReferenceEquals(s.What, tag))?.End ?? -1;

		public SpanTypes GetSpanFlags(Java.Lang.Object tag) => spans.Find(s => ReferenceEquals(s.What, tag))?.Flags ?? 0;

		internal void CopySpansFrom(ICharSequence source)
		{
			// Only this stub's own spannable types give up their spans; Android copies spans from
			// any Spanned source.
			if (source is SpannableStringInternal other)
				foreach (var s in other.spans)
					if (s.End <= text.Length)
						spans.Add(new Span { What = s.What, Start = s.Start, End = s.End, Flags = s.Flags });
		}

		public override string ToString() => text;
	}

	public class SpannableString : SpannableStringInternal, ISpannable
	{
		public SpannableString(string source)
			: base(source)
		{
		}

		public SpannableString(ICharSequence source)
			: base(source.ToString())
		{
			CopySpansFrom(source);
		}

		public static SpannableString ValueOf(ICharSequence source) => source as SpannableString ?? new SpannableString(source);
	}

	public class SpannableStringBuilder : SpannableStringInternal, IEditable
	{
		public SpannableStringBuilder()
			: base("")
		{
		}

		public SpannableStringBuilder(string text)
			: base(text)
		{
		}

		public SpannableStringBuilder(ICharSequence text)
			: base(text.ToString())
		{
			CopySpansFrom(text);
		}
	}
}
