/*
 * Shows a bottom panel of four event buttons that fan out from one spot when the view is shown and
 * fold back when it is hidden, while the whole view fades in or out. The public ButtonAction
 * events forward straight to each button's Actioned event, so the buttons must exist first. The
 * constructor therefore runs CreateSubviews before anything else, then builds the layout, wires
 * the tap-to-close click and zeroes every alpha. DisplayView pairs the fade with the button
 * animation and sizes the fade so both finish together.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;
using System;
using WelbeBex.Uploader;
using Android.Views;

namespace SyreTo.Views
{
    public class EventActionView : XContainerView
    {
        private XContainerView containerView;
        private XLabel headingLabel;
        private XLabel descriptionLabel;

        private EventButton floodButton;
        private EventButton hailButton;
        private EventButton windButton;
        private EventButton rainButton;

        public event EventHandler BackgroundTappedAction
        {
            add => BackgroundTapped += value;
            remove => BackgroundTapped -= value;
        }

        private event EventHandler BackgroundTapped;

        /// <summary>
        /// Adding or removing a handler changes floodButton's own subscriber list, so it works only
        /// once the constructor has assigned floodButton; the three events below follow the same
        /// rule.
        /// </summary>
        public event EventHandler ButtonActionFlood
        {
            add => floodButton.Actioned += value;
            remove => floodButton.Actioned -= value;
        }
        
        public event EventHandler ButtonActionHail
        {
            add => hailButton.Actioned += value;
            remove => hailButton.Actioned -= value;
        }
        
        public event EventHandler ButtonActionWind
        {
            add => windButton.Actioned += value;
            remove => windButton.Actioned -= value;
        }
        
        public event EventHandler ButtonActionRain
        {
            add => rainButton.Actioned += value;
            remove => rainButton.Actioned -= value;
        }

        private void CreateSubviews()
        {
            containerView = this.CreateView<XContainerView>(view =>
            {
            });

            headingLabel = this.CreateView<XLabel>(view =>
            {
                view.Text = Strings.EventActionTitle;
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(16);
                view.HorizontalGravity = HorizontalGravity.Center;
            });

            descriptionLabel = this.CreateView<XLabel>(view =>
            {
                view.Text = Strings.EventActionDesc;
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(16);
                view.HorizontalGravity = HorizontalGravity.Center;
            });
            
            floodButton = this.CreateView<EventButton>(view =>
            {
                view.Image = Image.FromBundle("add_event_flood");
            });
            
            hailButton = this.CreateView<EventButton>(view =>
            {
                view.Image = Image.FromBundle("add_event_hail");
            });
            
            windButton = this.CreateView<EventButton>(view =>
            {
                view.Image = Image.FromBundle("add_event_wind");
            });
            
            rainButton = this.CreateView<EventButton>(view =>
            {
                view.Image = Image.FromBundle("add_event_rain");
            });
        }

        public EventActionView(Context context)
            : base(context)
        {
            CreateSubviews();

            //Content stacks
            
            FrameLayout buttonStack = new FrameLayout(context);
            // One LayoutParams instance is shared by all four buttons, so they all start at the
            // same bottom-centre point of the stack; the fan shape comes only from the
            // translations in AnimateButtonsOutward.
            var buttonLayoutParams = new FrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
            {
                Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal
            };
            // FrameLayout draws later children on top, so with this add order hail lies uppermost
            // and rain lowest while the buttons overlap at rest.
            buttonStack.AddView(rainButton, buttonLayoutParams);
            buttonStack.AddView(floodButton, buttonLayoutParams);
            buttonStack.AddView(windButton, buttonLayoutParams);
            buttonStack.AddView(hailButton, buttonLayoutParams);

            var contentStack = new LinearLayout(context);
            contentStack.Orientation = Android.Widget.Orientation.Vertical;
            
            contentStack.SetBackgroundDrawable((BitmapDrawable)Image.FromBundle("menu_background"));
            
            contentStack.AddView(headingLabel, LayoutParams.WrapContent, LayoutParams.WrapContent, layout =>
            {
                layout.TopMargin = dp(100);
                layout.Gravity = GravityFlags.CenterHorizontal;
            });
            
            contentStack.AddView(descriptionLabel, LayoutParams.WrapContent, LayoutParams.WrapContent, layout =>
            {
                layout.TopMargin = dp(15);
                layout.Gravity = GravityFlags.CenterHorizontal;
            });

            // The dp(200) height leaves room above the buttons for hail and wind, which rise by
            // dp(90) when fanned out.
            contentStack.AddView(buttonStack, LayoutParams.MatchParent, dp(200), layout =>
            {
                
            });
            
            // The dp(360) panel is pinned to the bottom of a container that fills the whole view,
            // so the container is exposed above it and its Click serves as the background tap.
            containerView.AddView(contentStack, LayoutParams.MatchParent, dp(360), 
                layout =>
                {
                    layout.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
                });
            
            AddView(containerView, LayoutParams.MatchParent, LayoutParams.MatchParent);
            // Both calls use containerView and the buttons, so they must follow CreateSubviews;
            // zeroing alphas last leaves the view transparent until DisplayView(true).
            SetupTapToCloseGesture();
            SetInitialAnimationStartingValues();
        }

        public void DisplayView(bool show)
        {
            // The fade lasts duration plus three fan delays: 250 + 75 * 3 = 475 ms. That equals
            // the last button's 225 ms start delay plus its 250 ms run, so the fade and the final
            // button end together.
            int duration = 250;
            int fanDelayInMilliseconds = 75;
            
            if(show)
            {
                FadeViewIn(duration + (fanDelayInMilliseconds * 3));
                AnimateButtonsOutward(duration, fanDelayInMilliseconds);
            }
            else
            {
                FadeViewOut(duration + (fanDelayInMilliseconds * 3));
                AnimateButtonsInward(duration, fanDelayInMilliseconds);
            }
        }

        public void SetInitialAnimationStartingValues()
        {
            Alpha = 0;
            
            floodButton.Alpha = 0;
            hailButton.Alpha = 0;
            windButton.Alpha = 0;
            rainButton.Alpha = 0;
        }

        private void SetupTapToCloseGesture()
        {
            containerView.Click += (sender, args) =>
            {
                BackgroundTapped.Invoke(this, null);
            };
        }

        public void FadeViewIn(int durationInMilliseconds)
        {
            // Alpha is reset to 0.01 first, so each fade-in runs from nearly transparent to opaque
            // whatever the current alpha; Visible undoes the Gone set by FadeViewOut.
            Alpha = 0.01f;
            Visibility = ViewStates.Visible;
            Animate().SetDuration(durationInMilliseconds).Alpha(1f).Start();
        }

        public void FadeViewOut(int durationInMilliseconds)
        {
            // The end action sets Gone once alpha reaches zero, so the view stops taking layout
            // space until FadeViewIn makes it visible again.
            Animate().SetDuration(durationInMilliseconds).Alpha(0).WithEndAction(new Java.Lang.Runnable(() =>
            {
                Visibility = ViewStates.Gone;
            })).Start();
        }

        public void AnimateButtonsOutward(int durationInMilliseconds, int fanDelayInMilliseconds)
        {
            // Buttons leave in the order rain, hail, wind, flood, each starting 75 ms after the
            // previous. Rain moves left dp(100), hail up-left by (dp(50), dp(90)), wind up-right
            // and flood right, and all fade to alpha 1.
            rainButton.Animate().SetStartDelay(0).SetDuration(durationInMilliseconds).Alpha(1).TranslationX(-dp(100)).Start();
            hailButton.Animate().SetStartDelay(fanDelayInMilliseconds).SetDuration(durationInMilliseconds).Alpha(1).TranslationX(-dp(50)).TranslationY(-dp(90)).Start();
            windButton.Animate().SetStartDelay(fanDelayInMilliseconds * 2).SetDuration(durationInMilliseconds).Alpha(1).TranslationX(dp(50)).TranslationY(-dp(90)).Start();
            floodButton.Animate().SetStartDelay(fanDelayInMilliseconds * 3).SetDuration(durationInMilliseconds).Alpha(1).TranslationX(dp(100)).Start();
        }
        
        public void AnimateButtonsInward(int durationInMilliseconds, int fanDelayInMilliseconds)
        {
            // Delays are reversed so flood folds first and rain last; every translation returns to
            // zero, the shared starting spot, and alpha goes to 0.
            rainButton.Animate().SetStartDelay(fanDelayInMilliseconds * 3).SetDuration(durationInMilliseconds).Alpha(0).TranslationX(0).Start();
            hailButton.Animate().SetStartDelay(fanDelayInMilliseconds * 2).SetDuration(durationInMilliseconds).Alpha(0).TranslationX(0).TranslationY(0).Start();
            windButton.Animate().SetStartDelay(fanDelayInMilliseconds).SetDuration(durationInMilliseconds).Alpha(0).TranslationX(0).TranslationY(0).Start();
            floodButton.Animate().SetStartDelay(0).SetDuration(durationInMilliseconds).Alpha(0).TranslationX(0).Start();
        }
    }
}
