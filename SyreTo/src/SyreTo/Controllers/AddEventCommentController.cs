/*
 * Collects a free-text comment for a weather event and submits the event to the server. The shared
 * hooks build the icon, the comment field and the submit button, and they attach the button's
 * handler only while the view is visible. The native hook arranges these views over an optional
 * photograph in an Android RelativeLayout. Tapping submit checks location permission and a current
 * location fix, then copies the comment and coordinates into the event. It shows a loading alert
 * and awaits HTTPClient.ReportWeatherEvent. On success any photograph is queued for separate
 * upload under the server's report ID, and a success alert leads to closing the controller and, at
 * most once, a sharing-consent prompt; on failure an error alert carries the exception message.
 */
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using SyreTo.Location;
using SyreTo.Models;
using SyreTo.Models.Data;
using WelbeBex;
using WelbeBex.Uploader;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using SyreTo.Views;
using static Android.Views.View;

namespace SyreTo.Controllers
{
    public class AddEventCommentController : ViewController
    {
        #region Native UI Properties

        XImageView eventImageView;
        XTextField commentText;
        BigGradientButton nextButton;

        #endregion

        #region Properties

        /// <summary>
        /// The event being reported. This controller writes Comment, Latitude, Longitude and
        /// ShareURL into it, and reads its icon, photograph, metadata and callbacks.
        /// </summary>
        WeatherEvent weatherEvent;

        #endregion

        #region Constructors

        public AddEventCommentController(Activity activity) : base(activity)
        {

        }

        public AddEventCommentController(Activity activity, WeatherEvent weatherEvent) : base(activity)
        {
            this.weatherEvent = weatherEvent;
        }

        #endregion

        #region Properties

        public override bool CloseButtonEnabled => true;

        #endregion

        #region ViewController

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            Title = Strings.AddCommentTitle;

            eventImageView = CreateView<XImageView>((view) =>
            {
                view.Image = weatherEvent.Icon;
                view.ScaleMode = ImageScaleMode.ScaleAspectFit;
            });

            // Multi-line comment box. Turning horizontal scrolling off makes long lines wrap
            // inside the box instead of scrolling sideways.
            commentText = CreateView<XTextField>((view) =>
            {
                view.PlaceholderText = Strings.AddCommentPlaceholder;
                view.IsMultiLine = true;
                view.TextColour = BrandColour.LightText;
                view.BackgroundColour = BrandColour.ContentBackgroundDarker;
                view.BorderColour = BrandColour.ContentBackgroundLighter;
                view.BorderWidth = 1;
                view.CornerRadius = 8;
                view.SetPadding(Constants.Padding, Constants.Padding, Constants.Padding, Constants.Padding);
                view.SetHorizontallyScrolling(false);
            });

            nextButton = CreateView<BigGradientButton>((view) =>
            {
                view.Text = Strings.ButtonSubmit;
            });
        }

        public override void OnViewAppearingShared(bool animated)
        {
            base.OnViewAppearingShared(animated);

            // The handler is added on each appearance and removed in OnViewDisappearingShared, so
            // a controller that appears more than once still runs NextButtonTapped once per tap.
            nextButton.Actioned += NextButtonTapped;

            // The bar is made transparent with no separator, because the photograph area is
            // aligned to the very top of the view, under the bar.
            var config = NavigationController.NavigationBarConfiguration;
            config.ShowsSeparator = false;
            config.BackgroundColour = Colour.Transparent;
            NavigationController.ConfigureNavigationBar(config);
        }

        public override void OnViewDisappearingShared(bool animated)
        {
            base.OnViewDisappearingShared(animated);

            nextButton.Actioned -= NextButtonTapped;
        }

        /// <summary>
        /// Gradient along the bottom edge of the photograph. It stays null when the event has no
        /// photograph, because CreateShadows is only called in that case.
        /// </summary>
        IImageView bottomShadow;

        private void CreateShadows()
        {
            bottomShadow = CreateView<IImageView>((view) =>
            {
                view.Image = Image.FromBundle("captured_image_bottom_gradient");
                view.ScaleMode = ImageScaleMode.FillBounds;
            });
        }

        /// <summary>
        /// This is async void because it is an event handler. Failures from the report request are
        /// handled by the catch below, not by the caller.
        /// </summary>
        private async void NextButtonTapped(object sender, EventArgs e)
        {
            this.Activity?.DismissKeyboard();

            // A permission that was denied and one that was never asked for both block submission;
            // only other statuses go on.
            if (LocationManager.AuthorisationStatus == AuthorisationStatus.Denied || LocationManager.AuthorisationStatus == AuthorisationStatus.NotDetermined)
            {
                ShowUnauthorisedLocationErrorAlert();
                return;
            }

            weatherEvent.Comment = commentText.Text;

            // A fix counts only if one exists and is not outdated. Otherwise a retry message is
            // shown and nothing is sent, although the comment has already been copied into the
            // event.
            if (LocationManager.LastKnownLocation != null && !LocationManager.IsLastKnownLocationOutdated())
            {
                weatherEvent.Latitude = (float)LocationManager.LastKnownLocation.Latitude;
                weatherEvent.Longitude = (float)LocationManager.LastKnownLocation.Longitude;
            }
            else
            {
                ShowUnknownLocationErrorAlert();
                return;
            }

            // The loading spinner stays open while the request is awaited. The catch block closes
            // it before opening the error alert.
            ShowReportingAlert();

            try
            {
                Log.Info($"Attempting to submit a weather event with type: {weatherEvent.Type} and answer: {weatherEvent.FormattedAnswer}...");

                // An exception here, or in the photo queuing below, goes to the catch and produces
                // the error alert.
                var report = await HTTPClient.ReportWeatherEvent(weatherEvent);
                weatherEvent.ShareURL = report.ShareURL;
                Log.Info("Received response from server after submitting weather event.");

                // The photo goes through the uploader queue instead of the report request. PhotoID
                // links the upload to the record the server just returned, and a fresh GUID
                // identifies each queued task.
                if (weatherEvent.Photograph != null)
                {
                    // Enqueue photo upload
                    var task = new PhotoUploadTask()
                    {
                        Identifier = Guid.NewGuid().ToString(),
                        Image = weatherEvent.Photograph,
                        Timestamp = report.Timestamp,
                        PhotoID = (int)report.ID
                    };

                    Uploader.AddUploadTask(task);
                    Log.Info("Submitted photo: " + task.ToJSON().ToJSONString());

                    // Debug photo metadata that was submitted
                    var strings = weatherEvent.PhotographMetadata.Select((pair) => pair.Key + ": " + pair.Value?.ToString()).ToArray();
                    Log.Debug("Submitted photo with metadata properties = " + string.Join("\n", strings));
                }

                // Local notification about new weather event
                weatherEvent.OnSubmit?.Invoke();

                // Thank user and close if we successfully reported it
                ShowWeatherEventReportedSuccessfullyAlert(onDismiss: (buttonIndex) =>
                {
                    // This handler ignores buttonIndex, so any close of the success alert finishes
                    // reporting before the sharing prompt is considered.
                    FinishReporting();
                    ShowConfigureSharingAlert();
                });
            }
            catch (Exception ex)
            {
                // Closes the open loading alert, then opens the error alert with the exception
                // message.
                Alert.Close();
                ShowWeatherEventNotReportedAlert(ex.Message);
            }
        }

        /// <summary>
        /// Used when location permission is missing. ShowUnknownLocationErrorAlert is the one for
        /// when permission exists but no fresh fix does.
        /// </summary>
        private void ShowUnauthorisedLocationErrorAlert()
        {
            new Alert
            {
                Title = "We were unable to locate you.",
                Message = "You have either revoked or not given us permission to access your location information. Please authorise access to your location in the settings on your device.",
                Mode = AlertMode.Error,
                PrimaryButton = "OK"
            }.Open(this);
        }

        private void ShowUnknownLocationErrorAlert()
        {
            new Alert
            {
                Title = "We were unable to locate you.",
                Message = "We are unable to get a fix on your location. We will keep trying to get a fix on your location. Please try submitting again in a moment.",
                Mode = AlertMode.Error,
                PrimaryButton = "OK"
            }.Open(this);
        }

        private void ShowReportingAlert()
        {
            new Alert
            {
                Title = "Thank you for helping!",
                Message = "Reporting weather event now...",
                Mode = AlertMode.LoadingSpinner
            }.Open(this);
        }
        
        /// <summary>
        /// Shows the sharing-consent prompt at most once across submissions, and only for events
        /// that supply OnReviewSettings.
        /// </summary>
        private void ShowConfigureSharingAlert()
        {
            if (weatherEvent.OnReviewSettings == null)
            {
                return;
            }

            if (Settings.HasReviewedSharingSettings == true)
            {
                return;
            }

            // After the first submission, go ahead with this configuration
            Settings.HasReviewedSharingSettings = true;

            // The reviewed flag is set before the alert opens, so answering No still keeps the
            // prompt from appearing again.
            var alert = new Alert();
            alert.Title = "Allow access to your reports?";
            alert.Message = "SyreTo can allow public access to your weather reports and photos.";
            alert.Mode = AlertMode.Confirmation;
            alert.PrimaryButton = "Yes";
            alert.SecondaryButtons = new[] { new Alert.Button { Label = "No", Handler = null } };
            alert.Closed = (button) =>
            {
                // Index 0 is the primary Yes button. It turns on both report and image sharing and
                // sends the device configuration to the server without awaiting the call.
                if (button == 0)
                {
                    var deviceConfiguration = DeviceManager.Instance().DeviceConfiguration;
                    deviceConfiguration.ShareReportDataEnabled = true;
                    deviceConfiguration.ShareImageDataEnabled = true;

                    // Let HTTP client know that we have configured the device
                    HTTPClient.UpdateDeviceAsync(DeviceManager.Instance().DeviceConfiguration);

                    // Remember that we have reviewed the sharing settings
                    if (deviceConfiguration.ShareImageDataEnabled || deviceConfiguration.ShareReportDataEnabled)
                    {
                        Settings.HasReviewedSharingSettings = true;
                    }
                }
            };

            alert.Open(this);
        }

        /// <summary>
        /// A Share button is offered only when the server returned a share URL and the event has an
        /// OnShareUrl callback. The caller's onDismiss becomes the alert's close handler.
        /// </summary>
        private void ShowWeatherEventReportedSuccessfullyAlert(Alert.CloseHandler onDismiss)
        {
            var hasSharableURL = weatherEvent.ShareURL != null && weatherEvent.OnShareUrl != null;

            var alert = new Alert();
            alert.Title = "Weather report submitted successfully";
            alert.Message = "Share your report on social media or with your friends.";
            alert.Mode = AlertMode.Confirmation;
            alert.PrimaryButton = "Not now";
            alert.SecondaryButtons = hasSharableURL ? new[] { new Alert.Button { Label = "Share", Handler = ShareReport } } : null;
            alert.Closed = onDismiss;
            alert.Open(this);
        }

        /// <summary>
        /// Only the primary OK button (index 0) closes the controller. The reason is appended in
        /// brackets to the message.
        /// </summary>
        private void ShowWeatherEventNotReportedAlert(string reason)
        {
            new Alert
            {
                Title = "Weather Event Not Reported",
                Message = "Unfortunately we were not able to save your weather report successfully. (" + reason + ")",
                Mode = AlertMode.Error,
                PrimaryButton = "OK",
                Closed = (buttonIndex) => { if (buttonIndex == 0) { FinishReporting(); } }
            }.Open(this);
        }

        /// <summary>
        /// Both the success path and the failure path end here, so location updates are stopped
        /// before the controller is dismissed.
        /// </summary>
        private void FinishReporting()
        {
            LocationManager.StopReceivingLocationUpdates();

            DismissController();
        }

        private void ShareReport()
        {
            weatherEvent.ShareReportURL();
        }

        #endregion

        #region Native

        /// <summary>
        /// Full-width photograph backdrop, separate from the shared eventImageView icon.
        /// </summary>
        ImageView capturedImageView;

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            // Create views

            capturedImageView = new ImageView(this.Activity);
            capturedImageView.SetImageBitmap(weatherEvent.Photograph);
            capturedImageView.SetScaleType(ImageView.ScaleType.CenterCrop);

            // Sets the native EditText to accept multi-line text and to capitalise sentences.
            commentText.AsNative<Android.Widget.EditText>().InputType =
                Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagMultiLine | Android.Text.InputTypes.TextFlagCapSentences;

            // Layout views

            var outerLayout = new RelativeLayout(this.Activity);

            // The relative layout fills the controller's view.
            View.AddView(outerLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, (FrameLayout.LayoutParams config) => { });

            // The photograph area is 360dp tall at the top of the view. The dim overlay uses the
            // same size and anchor so that it covers the photograph exactly.
            var imageLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 360.dp());
            imageLayoutParams.AddRule(LayoutRules.AlignParentTop);

            outerLayout.AddView(capturedImageView, imageLayoutParams);
            // This ID is needed so the bottom shadow can align to this view's bottom edge.
            capturedImageView.Id = GenerateViewId();

            // RelativeLayout draws children in the order they are added, so this 50% black overlay
            // sits over the photo. FitXy stretches the 100x100 image across the whole 360dp area.
            if (weatherEvent.Photograph != null)
            {
                var dimOverlayView = new ImageView(this.Activity);
                dimOverlayView.SetImageDrawable((BitmapDrawable)Image.FromColour(Colour.Black.WithAlpha(0.5), 100, 100));
                dimOverlayView.SetScaleType(ImageView.ScaleType.FitXy);

                var dimOverlayLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 360.dp());
                dimOverlayLayoutParams.AddRule(LayoutRules.AlignParentTop);

                outerLayout.AddView(dimOverlayView, dimOverlayLayoutParams);
                dimOverlayView.Id = GenerateViewId();
            }

            // Added after the overlay so the 120dp gradient draws above both. It is aligned to the
            // photo's bottom edge through the ID set earlier.
            if (weatherEvent.Photograph != null)
            {
                CreateShadows();
                bottomShadow.AsNative((view) => 
                {
                    var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 120.dp());

                    layoutParams.AddRule(LayoutRules.AlignBottom, capturedImageView.Id);
                    outerLayout.AddView(view, layoutParams);
                });
            }

            var structuredLayout = new LinearLayout(this.Activity);
            structuredLayout.Orientation = Orientation.Vertical;

            // Icon row, 90dp high, pushed down by NavBarMargin so it clears the navigation bar.
            structuredLayout.AddView(eventImageView, ViewGroup.LayoutParams.MatchParent, 90.dp(), (LinearLayout.LayoutParams config) =>
            {
                config.TopMargin = Constants.NavBarMargin;
                config.BottomMargin = Constants.Padding;
            });

            // Comment box, 200dp high, inset by Padding on all four sides.
            structuredLayout.AddView(commentText, ViewGroup.LayoutParams.MatchParent, 200.dp(), (LinearLayout.LayoutParams config) =>
            {
                config.TopMargin = Constants.Padding;
                config.BottomMargin = Constants.Padding;
                config.LeftMargin = Constants.Padding;
                config.RightMargin = Constants.Padding;
            });

            // The icon and comment stack over the top of the photo area.
            var structureLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            structureLayoutParams.AddRule(LayoutRules.AlignParentTop);

            outerLayout.AddView(structuredLayout, structureLayoutParams);

            // Submit button pinned to the bottom edge, converted with dp() like the other sizes.
            var footerLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, BigGradientButton.DefaultHeight.dp());
            footerLayoutParams.AddRule(LayoutRules.AlignParentBottom);

            outerLayout.AddView(nextButton, footerLayoutParams);
        }

        public override void OnViewAppearedNative(bool animated)
        {
            base.OnViewAppearedNative(animated);
        }

        public override void OnViewDisappearingNative(bool animated)
        {
            // Hides the soft keyboard whenever the controller starts to disappear, not only after
            // a tap on submit.
            this.Activity?.DismissKeyboard();

            base.OnViewDisappearingNative(animated);
        }

        #endregion
    }
}
