// Stand-in for Android.Views.ContextThemeWrapper of Mono.Android: a context with a theme; themes are not applied here.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper()
		{
		}

		protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
