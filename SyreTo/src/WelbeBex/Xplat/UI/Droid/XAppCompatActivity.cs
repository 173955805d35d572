using System;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// An activity whose content is a controller (SetContentController). Presented controllers
	/// are shown over that content. BackPressed lets a controller handle the back key.
	/// </summary>
	public class XAppCompatActivity : AppCompatActivity
	{
		FrameLayout contentRoot;
		XViewController contentController;
		bool isResumed;

		/// <summary>
		/// Raised on the back key; the activity's own handling (finishing it) runs only when no
		/// handler sets Handled.
		/// </summary>
		public event EventHandler<BackPressedEventArgs> BackPressed;

		/// <summary>
		/// The view that holds the content controller's view and the presented controllers' views.
		/// </summary>
		internal FrameLayout ContentRoot => contentRoot;

		/// <summary>
		/// Makes the controller's view the activity's content and shows the controller: it loads
		/// and appears now, and has appeared once the activity is resumed.
		/// </summary>
		public void SetContentController(XViewController controller)
		{
			if (controller == null)
			{
				throw new ArgumentNullException(nameof(controller));
			}
			var previous = contentController;
			if (previous != null)
			{
				previous.DismissInside(false);
				previous.WillDisappear(false);
				previous.DidDisappear(false);
				previous.Unload();
			}

			contentController = controller;
			contentRoot = new FrameLayout(this);
			controller.LoadViewIfNeeded();
			(controller.View.Parent as ViewGroup)?.RemoveView(controller.View);
			contentRoot.AddView(controller.View, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			SetContentView(contentRoot);

			controller.WillAppear(false);
			if (isResumed)
			{
				controller.DidAppear(false);
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			isResumed = true;
			// Only a controller still appearing (set as content before the activity resumed) is
			// told it has appeared; DidAppear does nothing to any other.
			contentController?.DidAppear(false);
		}

		protected override void OnPause()
		{
			isResumed = false;
			base.OnPause();
		}

		public override void OnBackPressed()
		{
			var args = new BackPressedEventArgs();
			BackPressed?.Invoke(this, args);
			if (!args.Handled)
			{
				base.OnBackPressed();
			}
		}
	}
}
