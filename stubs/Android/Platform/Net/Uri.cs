// Stand-in for Android.Net.Uri of Mono.Android: an immutable URI reference kept as its string.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Net
{
	public abstract class Uri : Java.Lang.Object, IParcelable
	{
		protected Uri()
		{
		}

		protected Uri(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public static Uri Parse(string uriString) => new StringUri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

		/// <summary>
		/// Joins the path as is; Android's Uri.fromFile percent-encodes it, so a space becomes %20
		/// there.
		/// </summary>
		public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

		public abstract string Scheme { get; }
		public abstract string Host { get; }
		public abstract string Path { get; }

		sealed class StringUri : Uri
		{
			readonly string text;

			public StringUri(string text)
			{
				this.text = text;
			}

			int SchemeEnd
			{
				get
				{
					int colon = text.IndexOf(':');
					int slash = text.IndexOfAny(new[] { '/', '?', '#' });
					return colon > 0 && (slash < 0 || colon < slash) ? colon : -1;
				}
			}

			public override string Scheme => SchemeEnd < 0 ? null : text.Substring(0, SchemeEnd);

			string SchemeSpecificPart
			{
				get
				{
					var rest = text.Substring(SchemeEnd + 1);
					int hash = rest.IndexOf('#');
					return hash < 0 ? rest : rest.Substring(0, hash);
				}
			}

			System.Uri Absolute => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u : null;

			public override string Host => SchemeSpecificPart.StartsWith("//") ? Absolute?.Host : null;

			/// <summary>
			/// Percent escapes such as %20 stay in the path here; Android's getPath decodes them.
			/// </summary>
			public override string Path => Absolute?.AbsolutePath ?? (SchemeEnd < 0 ? text : null);

			public override string ToString() => text;

			public override bool Equals(object obj) => obj is StringUri u && u.text == text;

			public override int GetHashCode() => text.GetHashCode();
		}
	}
}
