/*
 * Builds the notifications section of a settings screen as a vertical stack. The stack holds
 * hairline separators, a labelled toggle, a description naming the push radius, and a location
 * row. The toggle's ValueChanged handler shows the location row and the separator above it only
 * while the toggle is on. CreateSubviews calls that handler once itself, so the first layout
 * already matches the toggle's starting value. IsOn reads and writes the toggle directly and keeps
 * no state of its own.
 */
namespace SyreTo.Views
{
    using System;

    using Android.Animation;
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;

    using WelbeBex.Xplat.UI;
    using WelbeBex.Xplat.UI.Droid;

    using SyreTo.Models.Data;

    using static Android.Views.View;
    using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

    public class SettingsNotificationsView
        : XContainerView
    {
        XContainerView notificationTopSeparator;
        LabeledToggleSwitch notificationLabeledSwitch;
        XLabel notificationDescLabel;
        XContainerView notificationSeparator;
        /// <summary>
        /// This field is public so the owner can reach the location row and its labels. This view
        /// only sets the row's initial text.
        /// </summary>
        public SettingsLocationLineItem locationLineItem;
        XContainerView notificationBottomSeparator;
        LinearLayout contentStack;

        /// <summary>
        /// This is a straight pass-through to the switch's On value.
        /// </summary>
        public bool IsOn
        {
            get => this.notificationLabeledSwitch.On;
            set => this.notificationLabeledSwitch.On = value;
        }

        #region Constructors

        void CreateSubviews()
        {
            this.BackgroundColour = BrandColour.ContentBackground;

            // All three separators follow this pattern: a light-text colour at quarter opacity.
            // The constructor then makes each one 1 dp tall.
            this.notificationTopSeparator = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
            });

            this.notificationLabeledSwitch = this.CreateView<LabeledToggleSwitch>(view => {
                view.titleLabel.Text = "NOTIFICATIONS";
                view.ValueChanged += this.NotificationsSwitchChanged;
            });

            this.notificationDescLabel = this.CreateView<XLabel>(view => {
                // The radius is read from AppData once, when the view is built. If it changes
                // later, this text is not updated.
                view.Text = $"Get notified about reports within {AppData.Shared.RadiusForPushNotificationsKM} km of your location";
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(12);
                view.HorizontalGravity = HorizontalGravity.Left;
                view.MaximumLines = 0;
            });

            this.notificationSeparator = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
            });

            this.locationLineItem = this.CreateView<SettingsLocationLineItem>(view => {
                view.titleLabel.Text = "Location";
                // The location text starts empty.
                view.locationLabel.Text = string.Empty;
            });

            this.notificationBottomSeparator = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
            });

            // The handler is invoked directly with null EventArgs so the initial visibility
            // matches the switch. It must come after notificationSeparator and locationLineItem
            // are created, or the handler would hit null fields.
            this.NotificationsSwitchChanged(this.notificationLabeledSwitch, null);
        }

        public SettingsNotificationsView(Context context)
            : base(context)
        {
            this.CreateSubviews();

            // The LayoutTransition animates the location row collapsing and expanding when its
            // Visibility changes.
            this.contentStack = new LinearLayout(context) {
                LayoutTransition = new LayoutTransition(),
                Orientation = Orientation.Vertical
            };

            this.contentStack.AddView(this.notificationTopSeparator, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {});

            this.contentStack.AddView(this.notificationLabeledSwitch, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
                layout.BottomMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.notificationDescLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.BottomMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.notificationSeparator, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
            });

            // Only this row is removed from the layout when notifications are off. Its top margin
            // goes with it.
            this.contentStack.AddView(this.locationLineItem, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.TopMargin = Constants.Padding;
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.notificationBottomSeparator, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {
                layout.TopMargin = Constants.Padding;
            });

            this.AddView(this.contentStack, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {});
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// This handler ignores sender and e, so it works with the null arguments passed from
        /// CreateSubviews. The separator is hidden through Alpha 0, which keeps its 1 dp of space.
        /// The location row uses Gone, which drops it from the layout entirely.
        /// </summary>
        void NotificationsSwitchChanged(object sender, EventArgs e)
        {
            this.notificationSeparator.Alpha = this.notificationLabeledSwitch.On ? 0.25f : 0;
            this.locationLineItem.Visibility = this.notificationLabeledSwitch.On ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion
    }
}
