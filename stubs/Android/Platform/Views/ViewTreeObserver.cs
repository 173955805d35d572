// Stand-in for Android.Views.ViewTreeObserver of Mono.Android: the window's global-layout and
// scroll-changed listeners, called after each layout traversal of the window's tree.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener>();
		readonly List<IOnScrollChangedListener> scrollChangedListeners = new List<IOnScrollChangedListener>();
		bool alive = true;

		internal ViewTreeObserver()
		{
		}

		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout();
		}

		public interface IOnScrollChangedListener : IJavaObject
		{
			void OnScrollChanged();
		}

		/// <summary>False once its listeners have been merged into a window's observer.</summary>
		public bool IsAlive => alive;

		public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim)
		{
			CheckAlive();
			globalLayoutListeners.Remove(victim);
		}

		[Obsolete("deprecated")]
		public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener victim) => RemoveOnGlobalLayoutListener(victim);

		public void AddOnScrollChangedListener(IOnScrollChangedListener listener)
		{
			CheckAlive();
			scrollChangedListeners.Add(listener);
		}

		public void RemoveOnScrollChangedListener(IOnScrollChangedListener victim)
		{
			CheckAlive();
			scrollChangedListeners.Remove(victim);
		}

		public void DispatchOnGlobalLayout()
		{
			foreach (var l in globalLayoutListeners.ToArray())
				l.OnGlobalLayout();
		}

		internal void DispatchOnScrollChanged()
		{
			foreach (var l in scrollChangedListeners.ToArray())
				l.OnScrollChanged();
		}

		/// <summary>A view's own observer is merged into its window's when the view is attached.</summary>
		internal void Merge(ViewTreeObserver observer)
		{
			globalLayoutListeners.AddRange(observer.globalLayoutListeners);
			scrollChangedListeners.AddRange(observer.scrollChangedListeners);
			observer.alive = false;
		}

		void CheckAlive()
		{
			if (!alive)
				throw new Java.Lang.IllegalStateException("This ViewTreeObserver is not alive, call getViewTreeObserver() again");
		}
	}
}
