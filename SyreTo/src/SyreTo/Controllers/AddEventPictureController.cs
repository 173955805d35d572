/*
 * Lets the user photograph a weather event with a live camera preview, or skip that step, before
 * the comment step. Views are created in OnViewLoadedShared and laid out in OnViewLoadedNative.
 * The camera starts once the screen has appeared and camera permission is held or granted, and
 * stops when the screen disappears. A shutter tap asks the camera for a picture, and
 * CaptureListener passes the JPEG bytes to OnPhotoTaken, which stores the image and its metadata
 * on the shared WeatherEvent and pushes AddEventCommentController. A static process-lifecycle
 * listener re-checks permission when the app returns to the foreground and shows a settings prompt
 * over the preview if access is still missing.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Telvavo.Cameraview;
using WelbeBex.Uploader.Models;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using SyreTo.Location;
using SyreTo.Models;
using SyreTo.Views;

namespace SyreTo.Controllers
{
    public class AddEventPictureController : ViewController
    {
        private XLabel permissionDeniedLabel;
        private BigGradientButton goToSettingsButton;
        private XImageButton cameraShutterView;
        private BigGradientButton nextButton;

        /// <summary>
        /// The event built by earlier steps: only its Photograph and PhotographMetadata are written
        /// here, and the same instance is passed on to AddEventCommentController.
        /// </summary>
        private WeatherEvent weatherEvent;

        private CameraView cameraView;
        private CaptureListener captureListener;
        private LinearLayout cameraDisabledLayout;

        public AddEventPictureController(Activity activity, WeatherEvent weatherEvent) : base(activity)
        {
            this.weatherEvent = weatherEvent;
        }

        public override bool CloseButtonEnabled => true;

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();
            Title = Strings.AddPictureControllerTitle;

            permissionDeniedLabel = this.CreateView<XLabel>(config =>
            {
                config.Text = Strings.AddPicCameraAndroidCameraDeniedError;
                config.TextColour = Colour.White;
                config.Font = BrandFont.GillSansLight(18);
                config.HorizontalGravity = HorizontalGravity.Center;
                config.MaximumLines = 0;
            });

            goToSettingsButton = this.CreateView<BigGradientButton>(config =>
            {
                config.Text = "Go to Settings";
            });

            cameraShutterView = this.CreateView<XImageButton>(config =>
            {
                config.Image = WelbeBex.Xplat.UI.Image.FromBundle("camera_shutter_up");
                config.HighlightedImage = WelbeBex.Xplat.UI.Image.FromBundle("camera_shutter_down");
            });


            nextButton = this.CreateView<BigGradientButton>(config =>
            {
                config.Text = Strings.ButtonSkip;
            });
        }

        public override void OnViewAppearingShared(bool animated)
        {
            base.OnViewAppearingShared(animated);
            // Handlers are attached on appearing and removed in OnViewDisappearingShared; keeping
            // the two paired stops repeated appearances from attaching a handler twice and firing
            // a tap more than once.
            goToSettingsButton.Actioned += GoToSettingsButtonTapped;
            cameraShutterView.Actioned += CameraShutterTapped;
            nextButton.Actioned += NextButtonTapped;

            // The configuration is read, changed and written back, so settings not touched here
            // stay as the navigation controller had them.
            var configuration = NavigationController.NavigationBarConfiguration;
            configuration.ShowsSeparator = false;
            configuration.BackgroundColour = BrandColour.ContentBackground;
            NavigationController.ConfigureNavigationBar(configuration);

        }

        public override void OnViewDisappearingShared(bool animated)
        {
            base.OnViewDisappearingShared(animated);
            goToSettingsButton.Actioned -= GoToSettingsButtonTapped;
            cameraShutterView.Actioned -= CameraShutterTapped;
            nextButton.Actioned -= NextButtonTapped;


        }

        private void NextButtonTapped(object sender, System.EventArgs e)
        {
            // Clears any photo from an earlier capture, for example after the user came back from
            // the comment step, so skipping always hands on an event with no photograph.
            weatherEvent.Photograph = null;
            this.NavigationController.PushController(new AddEventCommentController(Activity, weatherEvent), animated: true);
        }
        
        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            // Registers the static listener with the process lifecycle so it can report
            // foregrounding; the null-conditional skips registration if Get returns null.
            var processLifecycleOwner = Android.Arch.Lifecycle.ProcessLifecycleOwner.Get();
            processLifecycleOwner?.Lifecycle.AddObserver(lifecycleListener);

            cameraView = new CameraView(Activity);
            cameraView.SetBackgroundColor(Color.Black);
            // Bridges the camera library's capture callback to OnPhotoTaken with the captured JPEG
            // bytes.
            captureListener = new CaptureListener((jpegBytes) =>
            {
                OnPhotoTaken(jpegBytes);
            });
            cameraView.AddCameraListener(captureListener);

            var topSection = new FrameLayout(Activity);
            // The preview is 360dp high. cameraDisabledLayout is added to the same FrameLayout
            // afterwards, so it is drawn over the preview and pinned to its bottom.
            topSection.AddView(cameraView, ViewGroup.LayoutParams.MatchParent, 360.dp());

            cameraDisabledLayout = new LinearLayout(Activity);
            cameraDisabledLayout.Orientation = Orientation.Vertical;
            cameraDisabledLayout.AddView(permissionDeniedLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.RightMargin = Constants.Padding;
                config.LeftMargin = Constants.Padding;
            });

            cameraDisabledLayout.AddView(goToSettingsButton, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.TopMargin = Constants.PaddingDoubled;
            });

            topSection.AddView(cameraDisabledLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.Gravity = GravityFlags.Bottom;
            });

            var topSectionContainer = new LinearLayout(Activity);
            topSectionContainer.Orientation = Orientation.Vertical;
            
            topSectionContainer.AddView(topSection, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.TopMargin = Constants.NavBarMargin;
            });

            var bottomSection = new LinearLayout(Activity);
            bottomSection.Orientation = Orientation.Vertical;
            bottomSection.AddView(cameraShutterView, 105.dp(), 105.dp(), config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.BottomMargin = Constants.PaddingHalved;
            });

            bottomSection.AddView(nextButton, ViewGroup.LayoutParams.MatchParent, BigGradientButton.DefaultHeight.dp());

            // The camera section is pinned to the top and the shutter and skip button to the
            // bottom of a full-screen RelativeLayout.
            var relativeLayout = new RelativeLayout(Activity);
            View.AddView(relativeLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var topParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            topParams.AddRule(LayoutRules.AlignParentTop);

            relativeLayout.AddView(topSectionContainer, topParams);

            var bottomParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            bottomParams.AddRule(LayoutRules.AlignParentBottom);

            relativeLayout.AddView(bottomSection, bottomParams);

            // Starts hidden and is only shown when a permission request is refused or permission
            // is missing on return to the foreground.
            cameraDisabledLayout.Visibility = ViewStates.Invisible;
        }

        public override void OnViewAppearedNative(bool animated)
        {
            // The listener is static and shared across instances, so the handler is attached only
            // while this screen is in view; otherwise a return to the foreground would start the
            // camera under another screen.
            lifecycleListener.OnForegrounded += OnAppReturnedToForeground;

            // With permission the camera starts at once; otherwise it starts only after a granted
            // request, and a refusal shows the settings prompt instead.
            if (HaveAccessToCamera())
            {
                cameraView.Start();
            }
            else
            {
                RequestCameraAccess(() => 
                {
                    cameraView.Start();
                });
            }
            base.OnViewAppearedNative(animated);
        }

        public override void OnViewDisappearedNative(bool animated)
        {
            // Stopping here frees the camera while the screen is out of view; OnViewAppearedNative
            // starts it again on the next appearance.
            cameraView.Stop();
            lifecycleListener.OnForegrounded -= OnAppReturnedToForeground;
            base.OnViewDisappearedNative(animated);
        }

        public override void OnViewUnloadedNative()
        {
            // Removing the handler again is harmless if disappearance already removed it, because
            // removing a handler that is not attached does nothing.
            lifecycleListener.OnForegrounded -= OnAppReturnedToForeground;
            base.OnViewUnloadedNative();
        }

        private bool HaveAccessToCamera()
        {
            var authResult = PermissionsManager.Instance.GetStatus(App.CurrentActivity, Android.Manifest.Permission.Camera);
            // Both Always and WhenInUse count as access; any other status is treated as no access.
            return authResult == AuthorisationStatus.Always || authResult == AuthorisationStatus.WhenInUse;
        }

        private void RequestCameraAccess(System.Action onGranted)
        {
            // The cast requires the current activity to be an AppCompatActivity; any other
            // activity type throws InvalidCastException here.
            PermissionsManager.Instance.RequestPermission((Android.Support.V7.App.AppCompatActivity)App.CurrentActivity, Android.Manifest.Permission.Camera, status =>
            {
                if (status == AuthorisationStatus.Always || status == AuthorisationStatus.WhenInUse)
                {
                    onGranted.Invoke();
                }
                else
                {
                    ShowCameraDisabledLayout();
                }
            });
        }

		public void OnPhotoTaken(byte[] jpegBytes)
		{
			// The bytes are written to a temporary file whose path is passed to both Normalized
			// and GetImageMetadata.
			var file = jpegBytes.TempStoreOnDisk();

            // The JPEG is decoded with a 0.6f factor, normalized against the stored file and
            // scaled before it is kept on the event.
            weatherEvent.Photograph = ((Bitmap)WelbeBex.Xplat.UI.Image.FromData(jpegBytes, 0.6f)).Normalized(file).GetScaledImage();
            weatherEvent.PhotographMetadata = jpegBytes.GetImageMetadata(file);
            this.NavigationController.PushController(new AddEventCommentController(Activity, weatherEvent), animated: true);

        }

        private void GoToSettingsButtonTapped(object sender, System.EventArgs e)
        {
            // Opens the system list of app settings; the result code 0 is not handled here, and
            // OnAppReturnedToForeground re-checks permission when the user comes back.
            Activity.StartActivityForResult(new Intent(Android.Provider.Settings.ActionManageAllApplicationsSettings), 0);
        }

		private void CameraShutterTapped(object sender, System.EventArgs e)
		{
			// The null-conditional makes a tap before OnViewLoadedNative do nothing.
			cameraView?.CapturePicture();
		}

		private void OnAppReturnedToForeground()
		{
			// Permission may have been changed in system settings while the app was in the
			// background, so it is checked again on every return.
			if (HaveAccessToCamera())
			{
				HideCameraDisabledLayout();

				cameraView?.Start();
			}
			else
			{
				ShowCameraDisabledLayout();
			}
		}

		private void ShowCameraDisabledLayout()
		{
			// The null check makes this do nothing if it is called before OnViewLoadedNative has
			// built the layout.
			if (cameraDisabledLayout != null)
			{
				cameraDisabledLayout.Visibility = ViewStates.Visible;
			}
		}

		private void HideCameraDisabledLayout()
		{
			if (cameraDisabledLayout != null)
			{
				cameraDisabledLayout.Visibility = ViewStates.Invisible;
			}
		}

		/// <summary>
		/// Created once for the type and shared by every instance of this controller.
		/// </summary>
		private static AppLifecycleListener lifecycleListener = new AppLifecycleListener();
	}
}
