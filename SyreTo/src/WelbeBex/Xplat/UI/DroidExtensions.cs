using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI.Droid;

namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// Helpers for building Android views: creating kit views, reaching the native view behind an
	/// IView, adding children with layout parameters, and dp to pixels.
	/// </summary>
	public static class DroidExtensions
	{
		/// <summary>
		/// Creates a T with the owner's activity as its context and runs configure on it. IImageView
		/// gives an XImageView and IImageButton an XImageButton. The view is not attached.
		/// </summary>
		public static T CreateView<T>(this XViewController owner, Action<T> configure)
		{
			return Create(owner.Activity, configure);
		}

		/// <summary>
		/// Creates a T with the parent's context and runs configure on it. The view is not
		/// attached.
		/// </summary>
		public static T CreateView<T>(this View parent, Action<T> configure = null)
		{
			return Create(parent.Context, configure);
		}

		internal static T Create<T>(Context context, Action<T> configure)
		{
			var type = typeof(T);
			if (type == typeof(IImageView) || type == typeof(IView))
			{
				type = typeof(XImageView);
			}
			else if (type == typeof(IImageButton))
			{
				type = typeof(XImageButton);
			}
			T view;
			try
			{
				view = (T)Activator.CreateInstance(type, context);
			}
			catch (System.Reflection.TargetInvocationException ex) when (ex.InnerException != null)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
			configure?.Invoke(view);
			return view;
		}

		/// <summary>
		/// Pixels for a length in dp: round(value × density).
		/// </summary>
		public static int dp(this int value)
		{
			return Droid.DroidExtensions.dp(value);
		}

		public static int dp(this float value)
		{
			return Droid.DroidExtensions.dp(value);
		}

		public static void AsNative(this IView v, Action<View> action)
		{
			action?.Invoke((View)v);
		}

		public static void AsNative<T>(this IView v, Action<T> action)
		{
			action?.Invoke((T)v);
		}

		public static View AsNative(this IView v)
		{
			return (View)v;
		}

		public static T AsNative<T>(this IView v)
		{
			return (T)v;
		}

		/// <summary>
		/// Adds the child with new LayoutParams(width, height), after configure has set them up.
		/// </summary>
		public static void AddView(this LinearLayout parent, View child, int width, int height, Action<LinearLayout.LayoutParams> configure)
		{
			var layoutParams = new LinearLayout.LayoutParams(width, height);
			configure?.Invoke(layoutParams);
			parent.AddView(child, layoutParams);
		}

		public static void AddView(this LinearLayout parent, View child, int width, int height, float weight, Action<LinearLayout.LayoutParams> configure)
		{
			var layoutParams = new LinearLayout.LayoutParams(width, height, weight);
			configure?.Invoke(layoutParams);
			parent.AddView(child, layoutParams);
		}

		public static void AddView(this FrameLayout parent, View child, int width, int height, Action<FrameLayout.LayoutParams> configure)
		{
			var layoutParams = new FrameLayout.LayoutParams(width, height);
			configure?.Invoke(layoutParams);
			parent.AddView(child, layoutParams);
		}
	}
}
