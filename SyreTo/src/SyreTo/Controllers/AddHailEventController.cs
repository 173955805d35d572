/*
 * Lets the user choose a hail size by scrolling a horizontal HailEventSizeView under a fixed
 * centre marker. Every scroll change turns the scroll view's ScrollX into a size through
 * getSizeFromScrollPosition, writes it to the event's Value and shows it in centimetres in the
 * indicator. The layout stacks the description at the top and the next button at the bottom, with
 * the scroll view filling the space between them and the marker and indicator drawn over it. Next
 * pushes AddEventPictureController with the same event, and closing stops location updates.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using SyreTo.Models;
using SyreTo.Types;
using SyreTo.Views;
using Background = WelbeBex.Xplat.UI.Droid.XContainerView;
using AndroidOrientation = Android.Widget.Orientation;

namespace SyreTo.Controllers
{
	public class AddHailEventController : ViewController
	{
		public AddHailEventController(Activity activity, SingleValueWeatherEvent weatherEvent) : base(activity)
		{
			this.weatherEvent = weatherEvent;
		}
		private XImageView eventImageView;
		private XLabel titleLabel;
		private WarningButton warningLabel;
		private HailEventSizeView eventSize;
		private BigGradientButton nextButton;
		private XTextButton sizeIndicatorLabel;
		private XContainerView sizeMarker;
		private XLabel messageLabel;
		private SingleValueWeatherEvent weatherEvent;

		public override bool CloseButtonEnabled => true;
		/// <summary>
		/// Supplies an action that stops location updates; the base controller decides when it
		/// runs.
		/// </summary>
		public override Action CloseButtonAdditionalAction => () => 
		{
			SyreTo.Location.LocationManager.StopReceivingLocationUpdates();
		};

		private HorizontalScrollView scrollView;

		/// <summary>
		/// A scroll offset in dp, converted to pixels by dp() when the initial scroll is made; the
		/// size it maps to depends on getSizeFromScrollPosition.
		/// </summary>
		private int defaultHailSize = 150;
		private ScrollListener scrollListener;

		public override void OnViewLoadedShared()
		{
			base.OnViewLoadedShared();
			var configuration = NavigationController.NavigationBarConfiguration;
			configuration.ShowsSeparator = false;
			NavigationController.ConfigureNavigationBar(configuration);

			eventImageView = this.CreateView<XImageView>(config =>
			{
				config.Image = WelbeBex.Xplat.UI.Image.FromBundle("add_event_hail");
				config.ScaleMode = ImageScaleMode.AspectFit;
			});

			titleLabel = this.CreateView<XLabel>(config =>
			{
				config.Text = Strings.HailEventDescription;
				config.TextColour = BrandColour.LightestText;
				config.Font = BrandFont.GillSansRegular(18);
				config.HorizontalGravity = HorizontalGravity.Center;
				config.MaximumLines = 0;
			});

			warningLabel = this.CreateView<WarningButton>(config =>
			{
			});

			eventSize = this.CreateView<HailEventSizeView>(config =>
			{
				config.BackgroundColour = BrandColour.ContentBackgroundDarker;
			});

			nextButton = this.CreateView<BigGradientButton>(config =>
			{
				config.Text = Strings.ButtonNext;
			});

			sizeMarker = this.CreateView<XContainerView>(config =>
			{
				config.BackgroundColour = BrandColour.LightestText;
			});

			sizeIndicatorLabel = this.CreateView<XTextButton>(config =>
			{
				config.CornerRadius = 35f;
				config.BackgroundColour = BrandColour.LightestText;
				config.TextColour = BrandColour.ContentBackgroundDarker;
				config.Font = BrandFont.GillSansRegular(34);
				config.Text = "";
				// Not clickable, so the indicator only displays the size and does not react to
				// touches.
				config.Clickable = false;
			});

			messageLabel = this.CreateView<XLabel>(config =>
			{
				config.Text = Strings.HailEventSizeWarning;
				config.MaximumLines = 1;
				config.Font = BrandFont.GillSansRegular(10);
				config.HorizontalGravity = HorizontalGravity.Center;
				config.VerticalGravity = VerticalGravity.Top;
				config.TextColour = BrandColour.LightText;
			});
		}

		public override void OnViewAppearingShared(bool animated)
		{
			base.OnViewAppearingShared(animated);
			nextButton.Actioned += NextButtonTapped;
		}

		public override void OnViewDisappearingShared(bool animated)
		{
			base.OnViewDisappearingShared(animated);
			nextButton.Actioned -= NextButtonTapped;
		}

		private void updateSizeText(float size)
		{
			// Each scroll step overwrites Value, so the event always holds the size last shown.
			// For example, 2.36f is shown as "2.4cm" using the current culture's decimal
			// separator.
			weatherEvent.Value = size;
			var sizeText = size.ToString("0.0");
			sizeIndicatorLabel.Text = $"{sizeText}cm";
		}

		private void NextButtonTapped(object sender, EventArgs e)
		{
			this.NavigationController.PushController(new AddEventPictureController(Activity, weatherEvent), animated: true);
		}

		public override void OnViewLoadedNative()
		{
			base.OnViewLoadedNative();

			var contentLayout = new LinearLayout(Activity)
			{
				Orientation = AndroidOrientation.Vertical
			};

			contentLayout.AddView(eventImageView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
			{
				config.TopMargin = Constants.NavBarMargin;
				config.BottomMargin = Constants.Padding;
			});

			// Gone, rather than hidden, removes the image's space too, so small screens keep more
			// room for the ruler.
			if (Activity.IsDeviceSmall())
			{
				eventImageView.Visibility = ViewStates.Gone;
			}

			contentLayout.AddView(titleLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
			{
				config.TopMargin = Constants.Padding;
			});

			contentLayout.AddView(warningLabel, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config =>
			{
				config.Gravity = GravityFlags.CenterHorizontal;
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			var relativeLayout = new RelativeLayout(Activity);
			View.AddView(relativeLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config =>
			{

			});

			var contentParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			contentParams.AddRule(LayoutRules.AlignParentTop);

			relativeLayout.AddView(contentLayout, contentParams);

			var nextButtonParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, BigGradientButton.DefaultHeight.dp());

			nextButtonParams.AddRule(LayoutRules.AlignParentBottom);

			relativeLayout.AddView(nextButton, nextButtonParams);

			// The ids are generated before the Below and Above rules below refer to them; a rule
			// that refers to an unset id would not place the view.
			nextButton.Id = View.GenerateViewId();

			contentLayout.Id = View.GenerateViewId();


			scrollView = new HorizontalScrollView(Activity);
			//add the layout to the scroll view
			scrollView.AddView(eventSize, Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);

			//Set up layout params for the scroll view
			var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			// Makes the scroll view fill exactly the space between the description block and the
			// next button.
			layoutParams.AddRule(LayoutRules.Below, contentLayout.Id);
			layoutParams.AddRule(LayoutRules.Above, nextButton.Id);

			relativeLayout.AddView(scrollView, layoutParams);

			// A 3dp-wide line centred over the scroll area, inset 30dp from the top and 50dp from
			// the bottom.
			var markerLayoutParams = new RelativeLayout.LayoutParams(3.dp(), ViewGroup.LayoutParams.MatchParent);

			markerLayoutParams.AddRule(LayoutRules.Below, contentLayout.Id);
			markerLayoutParams.AddRule(LayoutRules.Above, nextButton.Id);
			markerLayoutParams.AddRule(LayoutRules.CenterHorizontal);
			markerLayoutParams.SetMargins(0, 30.dp(), 0, 50.dp());

			relativeLayout.AddView(sizeMarker, markerLayoutParams);

			var infoLabelParams = new RelativeLayout.LayoutParams(130.dp(), 70.dp());

			infoLabelParams.AddRule(LayoutRules.Above, nextButton.Id);
			infoLabelParams.AddRule(LayoutRules.CenterHorizontal);
			infoLabelParams.SetMargins(0, 0, 0, 40.dp());

			relativeLayout.AddView(sizeIndicatorLabel, infoLabelParams);

			sizeIndicatorLabel.Id = View.GenerateViewId();

			var labelParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

			labelParams.AddRule(LayoutRules.Above, nextButton.Id);
			labelParams.SetMargins(0, 0, 0, 15.dp());

			labelParams.AddRule(LayoutRules.CenterHorizontal);

			relativeLayout.AddView(messageLabel, labelParams);

			// Bridges the Java scroll callback to a C# event so OnScrollChanged runs on every
			// scroll change.
			scrollListener = new ScrollListener();
			scrollListener.OnScroll += OnScrollChanged;

			scrollView.ViewTreeObserver.AddOnScrollChangedListener(scrollListener);
			//Add default values for init

			Async.DoOnMain(() =>
			{
				// Deferred through Async.DoOnMain rather than run inline; it scrolls 150dp past
				// the scroll view's x position so the ruler opens at the default size.
				scrollView.SmoothScrollTo((int)scrollView.GetX() + defaultHailSize.dp(), (int)scrollView.GetY());
			});
			// Called once directly so the indicator and Value are filled from the current ScrollX
			// before any scroll event arrives.
			OnScrollChanged();
		}

		public override void OnViewUnloadedNative()
		{
			base.OnViewUnloadedNative();
			// Unhooks the handler and takes the listener off the observer, so nothing calls into
			// an unloaded controller.
			scrollListener.OnScroll -= OnScrollChanged;
			scrollView.ViewTreeObserver.RemoveOnScrollChangedListener(scrollListener);
		}

		private void OnScrollChanged()
		{
			// ScrollX is the horizontal scroll offset in pixels; the HailEventSizeView converts it
			// to a size in centimetres.
			updateSizeText(eventSize.getSizeFromScrollPosition(scrollView.ScrollX));

		}

		/// <summary>
		/// Derives from Java.Lang.Object so it can be registered with Android's ViewTreeObserver as
		/// a Java listener.
		/// </summary>
		private class ScrollListener : Java.Lang.Object, ViewTreeObserver.IOnScrollChangedListener
		{
			public event Action OnScroll;

			public void OnScrollChanged()
			{
				OnScroll?.Invoke();
			}
		}
	}
}
