/*
 * Asks the multiple-choice question of a weather event and records the chosen answer before moving
 * on to the picture step. The shared hook builds the icon, the upper-cased question label and a
 * warning button. The native hook creates one QuestionButton per answer and lays the buttons out
 * beneath that header. Tap handlers are attached on appearing and removed on disappearing.
 * Choosing an answer stores its index on the event and pushes AddEventPictureController with the
 * same event.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using SyreTo.Location;
using SyreTo.Models;
using SyreTo.Views;
using WelbeBex;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static Android.Views.View;

namespace SyreTo.Controllers
{
    public class AddEventController : ViewController
    {
        #region Native UI Properties

        XImageView eventImageView;
        XLabel titleLabel;
        WarningButton warningLabel;

        #endregion

        #region Properties

        /// <summary>
        /// The event whose Answers list drives the buttons and whose SelectedAnswerIndex is set on
        /// tap.
        /// </summary>
        MultipleChoiceWeatherEvent weatherEvent;

        // Answer choices
        List<QuestionButton> questionButtons;

        #endregion

        #region Constructors

        public AddEventController(Activity activity, MultipleChoiceWeatherEvent weatherEvent) : base(activity)
        {
            this.weatherEvent = weatherEvent;
        }

        #endregion

        #region Properties

        public override bool CloseButtonEnabled => true;

        /// <summary>
        /// Closing from this screen also stops location updates, just as FinishReporting does in
        /// the comment step.
        /// </summary>
        public override Action CloseButtonAdditionalAction => () => { LocationManager.StopReceivingLocationUpdates(); };

        #endregion

        #region ViewController

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            var config = NavigationController.NavigationBarConfiguration;
            config.ShowsSeparator = false;
            NavigationController.ConfigureNavigationBar(config);

            eventImageView = CreateView<XImageView>((view) =>
            {
                view.ScaleMode = ImageScaleMode.ScaleAspectFit;
            });
            eventImageView.Image = weatherEvent.Icon;

            titleLabel = CreateView<XLabel>((view) =>
            {
                view.Text = weatherEvent.Question.ToUpper();
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(18);
                view.HorizontalGravity = HorizontalGravity.Centre;
                view.MaximumLines = 0;
            });

            // Created with no settings. The header gives it its own width and centres it
            // horizontally.
            warningLabel = CreateView<WarningButton>((view) =>
            {
            });
        }

        public override void OnViewAppearingShared(bool animated)
        {
            base.OnViewAppearingShared(animated);

            // questionButtons stays null until OnViewLoadedNative runs CreateQuestionButtons, so
            // the null check covers an appearance before that happens.
            if (questionButtons != null)
            {
                foreach (var button in questionButtons)
                {
                    button.Actioned += QuestionButtonTapped;
                }
            }
        }

        public override void OnViewDisappearingShared(bool animated)
        {
            base.OnViewDisappearingShared(animated);

            if (questionButtons != null)
            {
                foreach (var button in questionButtons)
                {
                    button.Actioned -= QuestionButtonTapped;
                }
            }
        }

        /// <summary>
        /// Builds one button per entry in Answers, in list order, each using the event's
        /// HighlightColour as its highlighted background.
        /// </summary>
        private void CreateQuestionButtons()
        {
            questionButtons = new List<QuestionButton>();

            Log.Info($"There are {weatherEvent.Answers.Count} buttons to choose from on this event controller.");

            for (var i = 0; i < weatherEvent.Answers.Count; i++)
            {
                var button = CreateView<QuestionButton>();
                button.Text = weatherEvent.Answers[i];
                button.HighlightedBackgroundColour = weatherEvent.HighlightColour;

                questionButtons.Add(button);
            }
        }

        private void QuestionButtonTapped(object sender, EventArgs e)
        {
            if (sender is QuestionButton button)
            {
                // The index is found by the button's text. If two answers have the same text, both
                // buttons select the index of the first one.
                weatherEvent.SelectedAnswerIndex = weatherEvent.Answers.IndexOf(button.Text);
                // The same event object is passed on, carrying the selected index into the picture
                // step.
                NavigationController.PushController(new AddEventPictureController(this.Activity, weatherEvent));
            }
        }

        #endregion

        #region Native

        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            // The buttons must exist before the layout code below adds them to the choices column.
            CreateQuestionButtons();

            var headerLayout = new LinearLayout(this.Activity);
            headerLayout.Orientation = Orientation.Vertical;

            headerLayout.AddView(eventImageView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, (LinearLayout.LayoutParams config) =>
            {
                config.TopMargin = Constants.NavBarMargin;
                config.BottomMargin = Constants.Padding;
            });

            headerLayout.AddView(titleLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, (LinearLayout.LayoutParams config) =>
            {
                config.BottomMargin = Constants.Padding;
            });

            headerLayout.AddView(warningLabel, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, (LinearLayout.LayoutParams config) =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.BottomMargin = Constants.Padding;
            });

            var outerLayout = new RelativeLayout(this.Activity);

            View.AddView(outerLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, (FrameLayout.LayoutParams config) =>
            {
            });

            var headerLayoutLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            headerLayoutLayoutParams.AddRule(LayoutRules.AlignParentTop);

            outerLayout.AddView(headerLayout, headerLayoutLayoutParams);
            // The header needs an ID so the choices area can be placed below it with the Below
            // rule.
            headerLayout.Id = GenerateViewId();

            var choicesLayout = new LinearLayout(this.Activity);
            choicesLayout.Orientation = Orientation.Vertical;

            // The choices area stretches from under the header down to the parent's bottom edge.
            var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            layoutParams.AddRule(LayoutRules.Below, headerLayout.Id);
            layoutParams.AddRule(LayoutRules.AlignParentBottom);

            outerLayout.AddView(choicesLayout, layoutParams);

            // Hide any buttons that are unused
            var unusedButtons = 4 - questionButtons.Count;
            // Pads the column to four rows with invisible, disabled buttons added first, so the
            // real answers stay at the bottom at the same height. With 3 answers, 4 - 3 = 1
            // placeholder takes the top quarter. With more than four answers the count is
            // negative, the loop does not run, and the answers share the whole height.
            for (var i = 0; i < unusedButtons; i++)
            {
                var button = new QuestionButton(this.Activity);
                button.Alpha = 0;
                button.Enabled = false;

                choicesLayout.AddView(button, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, (LinearLayout.LayoutParams config) =>
                {
                    // Equal weights with match-parent height split the height evenly between all four rows.
                    config.Weight = 1;
                });
            }

            // Answer buttons share the height equally with any placeholders. Only these buttons
            // get side insets and a half-padding gap below.
            foreach (var button in questionButtons)
            {
                choicesLayout.AddView(button, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, (LinearLayout.LayoutParams config) =>
                {
                    config.Weight = 1;
                    config.BottomMargin = Constants.PaddingHalved;
                    config.LeftMargin = Constants.Padding;
                    config.RightMargin = Constants.Padding;
                });
            }
        }

        #endregion
    }
}
