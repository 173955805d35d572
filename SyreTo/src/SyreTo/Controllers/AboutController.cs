/*
 * Builds an About screen in two stages: OnViewLoadedShared creates and styles every label, image,
 * separator, switch and the settings item, and OnViewLoadedNative arranges them top to bottom
 * inside an Android ScrollView. The native stage therefore depends on the fields the shared stage
 * has already filled. The shouldShowContactSection flag links the two stages: a failure while
 * formatting the email text clears it, and the native stage then leaves out the contact block.
 * Labels get URL click listeners, a long press on the version label shows the push token with a
 * copy option, and the settings item responds only while the view is on screen. Each time the view
 * disappears, the reload callback given to the constructor runs.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SyreTo.Views;
using SyreTo.Models.Data;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Button = WelbeBex.Xplat.UI.Alert.Button;
using View = Android.Views.View;
using Orientation = Android.Widget.Orientation;

namespace SyreTo.Controllers
{
	/// <summary>
	/// The view fields stay null until OnViewLoadedShared assigns them, so any code that uses them,
	/// including the native layout, must run after that method.
	/// </summary>
	public class AboutController : ViewController
	{
		/// <summary>
		/// Stores the callback that OnViewDisappearedShared invokes each time the screen goes away;
		/// null is accepted because that call uses ?.Invoke.
		/// </summary>
		public AboutController(Android.App.Activity activity, Action reloadDataAction) : base(activity)
		{
			this.reloadAction = reloadDataAction;
		}

		XImageView appLogo;

		XLabel descriptionLabelFirstLine;
		XLabel descriptionLabelSecondLine;

		/// <summary>
		/// Each separator field becomes a strip of LightText at 25% alpha, placed 1 dp tall in the
		/// layout, so it draws as a faint horizontal divider between sections.
		/// </summary>
		XContainerView settingsSeparator;
		OpenSettingsLineItem settingsLineItem;

		XContainerView markersSeparator;
		XLabel markersTitleLabel;
		XImageView markersImage;
		XLabel markersDescLabel;

		XContainerView stakeholdersSeparator;
		XLabel stakeholdersTitleLabel;
		XLabel stakeholdersDescLabel;
		/// <summary>
		/// The four logos are stacked in one vertical container, and OnViewLoadedNative gives that
		/// container a white rounded background.
		/// </summary>
		XImageView stakeholder1Logo;
		XImageView stakeholder2Logo;
		XImageView stakeholder3Logo;
		XImageView stakeholder4Logo;

		XContainerView contactTopSeparator;
		XLabel contactTitleLabel;
		XLabel emailLabel;

		XContainerView attributionsTopSeparator;
		XLabel attributionsTitleLabel;

		XContainerView attributionsBottomSeparator;
		XLabel mapboxCopyrightLabel;
		XContainerView mapboxCopyrightBottomSeparator;
		XLabel openStreetMapCopyrightLabel;
		XContainerView openStreetMapCopyrightBottomSeparator;
		XLabel improveLinkLabel;
		XContainerView improveLinkBottomSeparator;

		/// <summary>
		/// The label and switch share one RelativeLayout row, with the label pinned to the left
		/// edge and the switch to the right.
		/// </summary>
		XLabel enableTelemetryLabel;
		XToggleSwitch enableTelemetrySwitch;

		XLabel telemetryExplanationLabel;
		XContainerView telemetryExplanationBottomSeparator;

		XLabel versionDetailLabel;

		Action reloadAction;

		/// <summary>
		/// Starts true and is cleared only when building the email text throws; OnViewLoadedNative
		/// reads it to decide whether to add the contact separator, title and email label, so it
		/// must be settled before that method runs.
		/// </summary>
		bool shouldShowContactSection = true;
		public override bool CloseButtonEnabled => true;
		/// <summary>
		/// Creates and styles each view without placing it; OnViewLoadedNative decides the
		/// on-screen order, so the creation order here has no effect on layout.
		/// </summary>
		public override async void OnViewLoadedShared()
		{
			base.OnViewLoadedShared();

			this.NavigationItem.Title = Strings.AboutControllerTitle;
			// Reads the current bar configuration, turns on only its separator and passes it back,
			// so the other bar settings are kept as they were.
			var navigationBarConfiguration = this.NavigationController.NavigationBarConfiguration;
			navigationBarConfiguration.ShowsSeparator = true;
			this.NavigationController.ConfigureNavigationBar(navigationBarConfiguration);

			View.BackgroundColour = BrandColour.ContentBackgroundDarker;

			appLogo = CreateView<XImageView>(view =>
			{
				view.Image = Image.FromBundle("about_logo");
				view.ScaleMode = ImageScaleMode.AspectFit;
			});

			descriptionLabelFirstLine = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerDescFirstLine;
				view.TextColour = BrandColour.LightText;
				view.Font = BrandFont.GillSansLight(18);
				view.HorizontalGravity = HorizontalGravity.Center;
				view.MaximumLines = 0; // max lines is unlimited
			});

			descriptionLabelSecondLine = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerDescSecondLine;
				view.TextColour = BrandColour.LightText;
				view.Font = BrandFont.GillSansLight(18);
				view.HorizontalGravity = HorizontalGravity.Center;
				view.MaximumLines = 0; // max lines is unlimited
			});

			settingsSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			// The settings item's own title and description labels are filled in here; its tap
			// handling is attached and removed with the view's appearance.
			settingsLineItem = CreateView<OpenSettingsLineItem>(view =>
			{
				view.titleLabel.Text = Strings.SettingsOptionName;
				view.descLabel.Text = Strings.SettingsOptionNameConfigure;
			});

			markersSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			markersTitleLabel = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerMarkers;
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(18);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			markersImage = CreateView<XImageView>(view =>
			{
				view.Image = Image.FromBundle("about_markers");
				view.ScaleMode = ImageScaleMode.AspectFit;
			});

			markersDescLabel = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerMarkersDesc;
				view.TextColour = BrandColour.LightText;
				view.Font = BrandFont.GillSansLight(18);
				view.HorizontalGravity = HorizontalGravity.Center;
				view.MaximumLines = 0; // max lines is unlimited
			});

			stakeholdersSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			stakeholdersTitleLabel = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerStakeholders;
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(18);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			stakeholdersDescLabel = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerStakeholdersDesc;
				view.TextColour = BrandColour.LightText;
				view.Font = BrandFont.GillSansLight(18);
				view.HorizontalGravity = HorizontalGravity.Center;
				view.MaximumLines = 0; // max lines is unlimited
			});

			stakeholder1Logo = CreateView<XImageView>(view =>
			{
				view.Image = Image.FromBundle("about_climate_extremes");
				view.ScaleMode = ImageScaleMode.AspectFit;
			});

			stakeholder2Logo = CreateView<XImageView>(view =>
			{
				view.Image = Image.FromBundle("about_velnovio");
				view.ScaleMode = ImageScaleMode.AspectFit;
			});

			stakeholder3Logo = CreateView<XImageView>(view =>
			{
				view.Image = Image.FromBundle("iag");
				view.ScaleMode = ImageScaleMode.AspectFit;
			});

			stakeholder4Logo = CreateView<XImageView>(view =>
			{
				view.Image = Image.FromBundle("nsw_gov_logo");
				view.ScaleMode = ImageScaleMode.AspectFit;
			});

			contactTopSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			contactTitleLabel = CreateView<XLabel>(view =>
			{
				view.Text = Strings.AboutControllerContact;
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(18);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			emailLabel = CreateView<XLabel>(view =>
			{
				try
				{
					// The blurb and address are joined with one space, and only the trailing
					// address is underlined below.
					var emailText = new SpannableString(Strings.AboutControllerContactBlurb + " " + AppData.Shared.EnquiryEmailAddress);

					// The span starts at the total length minus the address length, so it covers
					// exactly the address: with a 20-character blurb and a 12-character address
					// the text is 33 characters, and the underline runs from index 21 up to 33.
					// ExclusiveExclusive keeps text inserted at either edge from taking the
					// underline.
					var count = AppData.Shared.EnquiryEmailAddress.Length;
					emailText.SetSpan(new UnderlineSpan(), emailText.Length() - count, emailText.Length(), SpanTypes.ExclusiveExclusive);//Ranges the underlining             

					view.TextFormatted = emailText;
				}
				catch
				{
					// A null address makes the Length read throw (string concatenation itself
					// tolerates null); any such failure hides the whole contact section instead of
					// stopping the screen from loading.
					shouldShowContactSection = false;
				}

				// These settings sit outside the try, so the label is styled whether or not the
				// formatting succeeded.
				view.TextColour = BrandColour.LightText;
				view.Font = BrandFont.GillSansLight(18);
				view.MaximumLines = 0; // max lines is unlimited
			});

			attributionsTopSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			attributionsTitleLabel = CreateView<XLabel>(view =>
			{
				view.Text = "ATTRIBUTIONS";
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(18);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			attributionsBottomSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			mapboxCopyrightLabel = CreateView<XLabel>(view =>
			{
				view.Text = "© Mapbox";
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(16);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			mapboxCopyrightBottomSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			openStreetMapCopyrightLabel = CreateView<XLabel>(view =>
			{
				view.Text = "© OpenStreetMap";
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(16);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			openStreetMapCopyrightBottomSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			improveLinkLabel = CreateView<XLabel>(view =>
			{
				view.Text = "Improve this Map";
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(16);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			improveLinkBottomSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			enableTelemetryLabel = CreateView<XLabel>(view =>
			{
				view.Text = "© Enable Mapbox Telemetry";
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(16);
				view.HorizontalGravity = HorizontalGravity.Center;
			});

			enableTelemetrySwitch = CreateView<XToggleSwitch>(view =>
			{
				// The switch starts from the stored telemetry setting and writes every change
				// straight back, so there is no separate save step.
				view.On = Settings.MGLMapboxMetricsEnabled;
				view.ValueChanged += (sender, eventArgs) => {
					Settings.MGLMapboxMetricsEnabled = eventArgs.On;
				};
			});

			telemetryExplanationLabel = CreateView<XLabel>(view =>
			{
				view.Text = "You can help make OpenStreetMap and Mapbox maps better by contributing anonymous usage data. Tap this message to find out more.";
				view.TextColour = BrandColour.LightText;
				view.Font = BrandFont.GillSansLight(12);
				view.HorizontalGravity = HorizontalGravity.Left;
				view.MaximumLines = 0; // max lines is unlimited
			});

			telemetryExplanationBottomSeparator = CreateView<XContainerView>(view =>
			{
				view.BackgroundColour = BrandColour.LightText;
				view.Alpha = 0.25f;
			});

			versionDetailLabel = CreateView<XLabel>(view =>
			{
				// Falls back to empty text when no version is reported, so the label is never
				// given null.
				view.Text = Bootstrapper.AppInfo.Version() ?? "";
				view.TextColour = BrandColour.LightestText;
				view.Font = BrandFont.GillSansRegular(16);
				view.HorizontalGravity = HorizontalGravity.Center;
				view.MaximumLines = 0; // max lines is unlimited
				// A long press on the version text opens the push-token sheet; a normal tap on
				// this label does nothing.
				view.LongClick += DisplayDebugInfo;
			});

			// Wires the link labels now; OnViewLoadedNative calls this again, and because an
			// Android view keeps a single click listener, the second call replaces these listeners
			// rather than adding more.
			SetupTapActions();	
		}

		public override void OnViewAppearedShared(bool animated)
		{
			base.OnViewAppearedShared(animated);

			// Subscribing here and unsubscribing on disappearance keeps exactly one handler while
			// the screen is visible, so repeated appearances don't stack pushes of the settings
			// screen.
			settingsLineItem.Actioned += SettingsTapped;
		}

		public override void OnViewDisappearedShared(bool animated)
		{
			base.OnViewDisappearedShared(animated);

			settingsLineItem.Actioned -= SettingsTapped;
			// Runs after the handler is removed, on every disappearance, so the caller's reload
			// fires whenever this screen leaves view.
			reloadAction?.Invoke();
		}

		public override async void OnViewDisappearingShared(bool animated)
		{
			base.OnViewDisappearingShared(animated);
		}

		/// <summary>
		/// Event-signature adapter that forwards to the parameterless overload.
		/// </summary>
		void SettingsTapped(object sender, EventArgs e)
		{
			SettingsTapped();
		}

		void SettingsTapped()
		{
			// Each tap pushes a fresh SettingsController with animation; no instance is reused.
			NavigationController.PushController(new SettingsController(this.Activity), true);
		}

		void EmailButtonTapped(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Only the mailto link is guarded: an exception while reading the address is swallowed, so
		/// the four fixed links below still get their listeners. The email label gets its listener
		/// even when the contact section is left out of the layout.
		/// </summary>
		private void SetupTapActions()
		{
			try
			{
				OpenURLOnTapForLabelNative("mailto:" + AppData.Shared.EnquiryEmailAddress, emailLabel);
			}
			catch
			{
			}

			OpenURLOnTapForLabelNative("https://www.mapbox.com/about/maps/", mapboxCopyrightLabel);
			OpenURLOnTapForLabelNative("http://www.openstreetmap.org/copyright", openStreetMapCopyrightLabel);
			OpenURLOnTapForLabelNative("https://www.mapbox.com/map-feedback/", improveLinkLabel);
			OpenURLOnTapForLabelNative("https://www.mapbox.com/telemetry/", telemetryExplanationLabel);
		}

		/// <summary>
		/// Shows the device push token in an action sheet, with "-" when there is none; the Copy
		/// button's handler reads the token again instead of using the value shown.
		/// </summary>
		void DisplayDebugInfo(object sender, EventArgs e)
		{
			var pushToken = DeviceManager.Instance().DeviceConfiguration.PushToken;

			var alert = new Alert();
			alert.Title = "Token";
			alert.Message = pushToken ?? "-";
			alert.Mode = AlertMode.ActionSheet;
			alert.PrimaryButton = "OK";
			alert.SecondaryButtons = new[] {
				new Button { Label = "Copy", Handler = CopyToClipboard }
			};

			alert.Open(this);
		}

		void CopyToClipboard()
		{
			// Reads the token at tap time, so it may be null when none is set; the string overload
			// then puts that value on the clipboard.
			CopyToClipboard(DeviceManager.Instance().DeviceConfiguration.PushToken);
		}
		/// <summary>
		/// Root of the native hierarchy; it holds a single vertical container that scrolls when the
		/// sections are taller than the screen.
		/// </summary>
		ScrollView scrollView;

		/// <summary>
		/// Builds the native tree: a ScrollView holds one vertical LinearLayout, and views are
		/// added to it in the order they appear on screen, so moving a section means moving its
		/// AddView calls. This method needs the views from OnViewLoadedShared and reads
		/// shouldShowContactSection.
		/// </summary>
		public override void OnViewLoadedNative()
		{
			base.OnViewLoadedNative();

			scrollView = new ScrollView(Activity);
			// Turning clipping off lets children draw outside the scroll view's bounds and padding
			// instead of being cut at the edges.
			scrollView.SetClipChildren(false);
			scrollView.SetClipToPadding(false);
			View.AddView(scrollView, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent);

			var containerView = new LinearLayout(Activity);
			// The LayoutTransition animates children that are added, removed or change visibility
			// in this container.
			containerView.LayoutTransition = new Android.Animation.LayoutTransition();
			containerView.Orientation = Orientation.Vertical;
			scrollView.AddView(containerView, width: FrameLayout.LayoutParams.MatchParent, height: FrameLayout.LayoutParams.MatchParent, configure: (config) =>
			{
				// These side margins inset every section from the screen edges; sections that add
				// their own side margins, such as the telemetry row and version label, end up
				// inset twice.
				config.LeftMargin = Constants.Padding;
				config.RightMargin = Constants.Padding;
			});

			containerView.AddView(appLogo, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(descriptionLabelFirstLine, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(descriptionLabelSecondLine, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			// Separators are 1 dp tall with a full padding above and below, so each divider sits
			// in its own band of space.
			containerView.AddView(settingsSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			// The settings item gets no margins and sits directly between the separators around
			// it.
			containerView.AddView(settingsLineItem, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
			});

			containerView.AddView(markersSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(markersTitleLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(markersImage, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(markersDescLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(stakeholdersSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(stakeholdersTitleLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(stakeholdersDescLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			// Logos are stacked full width with no spacing of their own; their aspect-fit scaling
			// and the container's rounded background frame them.
			var stakeholdersContainer = new LinearLayout(Activity);
			stakeholdersContainer.Orientation = Orientation.Vertical;
			stakeholdersContainer.AddView(stakeholder1Logo, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent);
			stakeholdersContainer.AddView(stakeholder2Logo, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent);
			stakeholdersContainer.AddView(stakeholder3Logo, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent);
			stakeholdersContainer.AddView(stakeholder4Logo, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent);

			// The container is added without margins, so it follows the description label's bottom
			// margin directly.
			containerView.AddView(stakeholdersContainer, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent);

			// When formatting the email text failed, the contact separator, title and email label
			// are never added, and the attributions follow the stakeholders directly.
			if (shouldShowContactSection)
			{
				containerView.AddView(contactTopSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
				{
					config.TopMargin = Constants.Padding;
					config.BottomMargin = Constants.Padding;
				});

				containerView.AddView(contactTitleLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
				{
					config.TopMargin = Constants.Padding;
					config.BottomMargin = Constants.Padding;
				});

				containerView.AddView(emailLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
				{
					config.TopMargin = Constants.Padding;
					config.BottomMargin = Constants.Padding;
				});
			}

			containerView.AddView(attributionsTopSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(attributionsTitleLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(attributionsBottomSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(mapboxCopyrightLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(mapboxCopyrightBottomSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(openStreetMapCopyrightLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(openStreetMapCopyrightBottomSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(improveLinkLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(improveLinkBottomSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			// The RelativeLayout places the toggle label and switch at opposite ends of one line,
			// which a vertical LinearLayout could not do.
			var telemetryDescriptionContainer = new RelativeLayout(Activity);
			var enableTelemetryLabelRelativeParams = new RelativeLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
			enableTelemetryLabelRelativeParams.AddRule(LayoutRules.AlignParentLeft);
			telemetryDescriptionContainer.AddView(enableTelemetryLabel, enableTelemetryLabelRelativeParams);
			var enableTelemetrySwitchRelativeParams = new RelativeLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
			enableTelemetrySwitchRelativeParams.AddRule(LayoutRules.AlignParentRight);
			telemetryDescriptionContainer.AddView(enableTelemetrySwitch, enableTelemetrySwitchRelativeParams);

			containerView.AddView(telemetryDescriptionContainer, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.LeftMargin = Constants.Padding;
				config.RightMargin = Constants.Padding;
				// Half padding above and below keeps the toggle row close to the explanation text,
				// which also uses a half top margin, so the two read as one group.
				config.TopMargin = Constants.Padding / 2;
				config.BottomMargin = Constants.Padding / 2;
			});

			containerView.AddView(telemetryExplanationLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.LeftMargin = Constants.Padding;
				config.RightMargin = Constants.Padding;
				config.TopMargin = Constants.Padding / 2;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(telemetryExplanationBottomSeparator, width: LinearLayout.LayoutParams.MatchParent, height: 1.dp(), configure: (config) =>
			{
				config.TopMargin = Constants.Padding;
				config.BottomMargin = Constants.Padding;
			});

			containerView.AddView(versionDetailLabel, width: LinearLayout.LayoutParams.MatchParent, height: LinearLayout.LayoutParams.WrapContent, configure: (config) =>
			{
				config.LeftMargin = Constants.Padding;
				config.RightMargin = Constants.Padding;
				config.TopMargin = Constants.Padding;
				// The doubled bottom margin leaves extra space after the last line at the end of
				// the scroll.
				config.BottomMargin = Constants.PaddingDoubled;
			});

			// A white fill with 8 dp corners gives the logo stack a rounded card against the
			// darker content background.
			var roundedCorners = new GradientDrawable();
			roundedCorners.SetColor((int)Color.White);
			roundedCorners.SetCornerRadius(8.dp());
			stakeholdersContainer.Background = roundedCorners;

			// Second wiring of the link labels; it replaces the listeners set at the end of
			// OnViewLoadedShared.
			SetupTapActions();
		}

		/// <summary>
		/// Attaches a new OnLabelLinkClickListener built from the URL and the activity;
		/// SetOnClickListener replaces any listener the label already had.
		/// </summary>
		private void OpenURLOnTapForLabelNative(string url, TextView label)
		{
			var listener = new OnLabelLinkClickListener(url, this.Activity);
			label.SetOnClickListener(listener);
		}

		void CopyToClipboard(string info)
		{
			// The as cast yields null if the service is not a ClipboardManager, and the copy is
			// then skipped without any message.
			var clipboard = App.Instance.GetSystemService(Android.Content.Context.ClipboardService) as Android.Content.ClipboardManager;
			if (clipboard != null)
			{
				clipboard.Text = info;
			}
		}
	}
}
