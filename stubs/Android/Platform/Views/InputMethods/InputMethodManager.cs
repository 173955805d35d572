// Stand-in for Android.Views.InputMethods.InputMethodManager of Mono.Android: whether the soft
// keyboard is shown, and for which view; nothing is drawn.
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
	public sealed class InputMethodManager : Java.Lang.Object
	{
		internal InputMethodManager()
		{
		}

		/// <summary>The view the keyboard types into; null when the keyboard is hidden.</summary>
		internal static View KeyboardTarget { get; private set; }

		public bool IsActive => KeyboardTarget != null;

		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			if (view == null || !view.IsFocused)
				return false;
			KeyboardTarget = view;
			return true;
		}

		/// <summary>Hides the keyboard if it types into a view of the window whose token is given.</summary>
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
		{
			var target = KeyboardTarget;
			if (target == null || windowToken == null || !ReferenceEquals(target.WindowToken, windowToken))
				return false;
			KeyboardTarget = null;
			return true;
		}
	}

	[Flags]
	public enum ShowFlags
	{
		Implicit = 1,
		Forced = 2,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
		ImplicitOnly = 1,
		NotAlways = 2,
	}

	public enum ImeAction
	{
		Unspecified = 0,
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
		Previous = 7,
	}
}
