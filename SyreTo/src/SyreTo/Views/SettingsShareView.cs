/*
 * Builds the data-sharing section of a settings screen as one vertical stack. The stack holds two
 * labelled toggles with descriptions, a handle field with its explanation, and an organisations
 * block, all divided by hairline separators. The image toggle's handler hides or shows the handle
 * field and its label. CreateSubviews runs that handler once so the first layout matches the
 * toggle. The organisations block is shown or dropped only once, at construction, depending on
 * whether AppData.Shared.Organisations holds any entries. Public switches, properties and the
 * field let the owner read and set the values. The views only manage visibility.
 */
namespace SyreTo.Views
{
    using System;
    using System.Linq;

    using Android.Animation;
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;

    using WelbeBex.Xplat.UI;
    using WelbeBex.Xplat.UI.Droid;

    using SyreTo.Models.Data;

    using static Android.Text.InputTypes;
    using static Android.Views.View;
    using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

    public class SettingsShareView
        : XContainerView
    {
        XContainerView shareTopSeparator;
        XContainerView shareSeparator1;
        XContainerView shareSeparator2;
        XContainerView shareBottomSeparator;

        /// <summary>
        /// This switch is public alongside the ShareReportDataEnabled property, so the owner can
        /// use either one.
        /// </summary>
        public LabeledToggleSwitch shareReportDataLabeledSwitch;
        XLabel shareReportDataDescLabel;

        public LabeledToggleSwitch shareImagesDataLabeledSwitch;
        XLabel shareImagesDataDescLabel;

        /// <summary>
        /// This field is public so the owner can read or fill in the handle text.
        /// </summary>
        public LabeledField shareImagesTwitterField;
        XLabel shareImagesTwitterLabel;

        XLabel shareOrganisationsTitle;
        XLabel shareOrganisationsListLabel;

        LinearLayout contentStack;

        /// <summary>
        /// Both properties pass straight through to their switch's On value. Neither keeps a copy.
        /// </summary>
        public bool ShareReportDataEnabled
        {
            get => this.shareReportDataLabeledSwitch.On;
            set => this.shareReportDataLabeledSwitch.On = value;
        }

        public bool ShareImageDataEnabled
        {
            get => this.shareImagesDataLabeledSwitch.On;
            set => this.shareImagesDataLabeledSwitch.On = value;
        }

        #region Constructors

        void CreateSubviews()
        {
            this.BackgroundColour = BrandColour.ContentBackground;

            this.shareTopSeparator = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
            });

            // This switch is wired to ShareReportSwitchChanged, which has an empty body. Toggling
            // it therefore changes nothing in this layout.
            this.shareReportDataLabeledSwitch = this.CreateView<LabeledToggleSwitch>(view => {
                view.titleLabel.Text = "ALLOW DATA ACCESS";
                view.ValueChanged += this.ShareReportSwitchChanged;
            });

            this.shareReportDataDescLabel = this.CreateView<XLabel>(view => {
                view.Text = "Allow public access to my weather reports.";
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(12);
                view.HorizontalGravity = HorizontalGravity.Left;
                view.MaximumLines = 0;
            });

            this.shareSeparator1 = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
            });

            this.shareImagesDataLabeledSwitch = this.CreateView<LabeledToggleSwitch>(view => {
                view.titleLabel.Text = "ALLOW IMAGE ACCESS";
                view.ValueChanged += this.ShareImagesSwitchChanged;
            });

            this.shareImagesDataDescLabel = this.CreateView<XLabel>(view => {
                view.Text = "Allow public access to the images from my weather reports.";
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(12);
                view.HorizontalGravity = HorizontalGravity.Left;
                view.MaximumLines = 0;
            });

            // The label is created before the handle field, but in the constructor it is added
            // after the field. Position in the stack follows the order of the AddView calls, not
            // the order of creation.
            this.shareImagesTwitterLabel = this.CreateView<XLabel>(view => {
                view.Text = "If my shared images are used in the media, attribute the image to my Twitter account";
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(12);
                view.HorizontalGravity = HorizontalGravity.Left;
                view.MaximumLines = 0;
            });

            this.shareImagesTwitterField = this.CreateView<LabeledField>(view => {
                view.titleLabel.Text = "TWITTER HANDLE";
                view.textField.PlaceholderText = "@yourtwitterhandle";
                view.textField.PlaceholderTextColour = BrandColour.LightText;
            });

            // The organisations list is read once, here. hasOrganisationData is false both when
            // the list is null (the "is object" check) and when it has no entries. For example, a
            // list with a Count of 0 hides the whole block.
            var orgs = AppData.Shared.Organisations;
            var hasOrganisationData = orgs is object && orgs.Count > 0;

            this.shareSeparator2 = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
                // IsHidden is set on each of the three organisation views. The if block below then
                // also sets them to Gone, so when there is no data they take no space in the
                // stack.
                view.IsHidden = !hasOrganisationData;
            });

            this.shareOrganisationsTitle = this.CreateView<XLabel>(view => {
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(16);
                view.Text = "ORGANISATIONS";
                view.IsHidden = !hasOrganisationData;
            });

            this.shareOrganisationsListLabel = this.CreateView<XLabel>(view => {
                // This text is fixed. The organisations list only decides whether the block
                // appears; no entries from it are shown.
                view.Text = "The data you submit may also be shared with the Bureau of Meteorology and Australian university groups for research and community safety purposes.";
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(12);
                view.HorizontalGravity = HorizontalGravity.Left;
                view.MaximumLines = 0;
                view.IsHidden = !hasOrganisationData;
            });

            // This is only decided at construction. If the organisations later arrive or change,
            // the block does not appear or disappear.
            if (!hasOrganisationData)
            {
                this.shareOrganisationsListLabel.Visibility = ViewStates.Gone;
                this.shareOrganisationsTitle.Visibility = ViewStates.Gone;
                this.shareSeparator2.Visibility = ViewStates.Gone;
            }

            this.shareBottomSeparator = this.CreateView<XContainerView>(view => {
                view.BackgroundColour = BrandColour.LightText;
                view.Alpha = 0.25f;
            });

            // The handler is called directly so the handle field and its label start out matching
            // the image switch. Both views are created above, so the handler finds them set.
            this.ShareImagesSwitchChanged(this.shareImagesDataLabeledSwitch, null);
        }

        public SettingsShareView(Context context)
            : base(context)
        {
            this.CreateSubviews();

            // The LayoutTransition animates the handle field and its label collapsing and
            // expanding as the image switch is toggled.
            this.contentStack = new LinearLayout(context) {
                LayoutTransition = new LayoutTransition(),
                Orientation = Orientation.Vertical,
            };

            this.contentStack.AddView(this.shareTopSeparator, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {});

            this.contentStack.AddView(this.shareReportDataLabeledSwitch, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
                layout.BottomMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareReportDataDescLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareSeparator1, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareImagesDataLabeledSwitch, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
                layout.BottomMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareImagesDataDescLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
            });

            // The field sits above its explanatory label. Both are removed together by
            // ShareImagesSwitchChanged.
            this.contentStack.AddView(this.shareImagesTwitterField, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
                layout.BottomMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareImagesTwitterLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
            });

            // This separator and the two organisation views after it were set to Gone when there
            // is no organisation data. In that case shareImagesTwitterLabel is followed directly
            // by the bottom separator.
            this.contentStack.AddView(this.shareSeparator2, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareOrganisationsTitle, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.TopMargin = Constants.Padding;
                layout.BottomMargin = Constants.Padding;
            });

            this.contentStack.AddView(this.shareOrganisationsListLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
            });

            // The bottom separator stays visible in every case. It spans the full width, without
            // the side margins the inner separators have.
            this.contentStack.AddView(this.shareBottomSeparator, ViewGroup.LayoutParams.MatchParent, dp(1), layout => {
                layout.TopMargin = Constants.Padding;
            });

            this.AddView(this.contentStack, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {});
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// The body is empty, so the report switch only changes its own state. That state can still
        /// be read through ShareReportDataEnabled.
        /// </summary>
        void ShareReportSwitchChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When image access is off, both views go to Gone and leave the layout. Any text already
        /// typed in the handle field is kept, only hidden.
        /// </summary>
        void ShareImagesSwitchChanged(object sender, EventArgs e)
        {
            this.shareImagesTwitterLabel.Visibility = this.shareImagesDataLabeledSwitch.On ? ViewStates.Visible : ViewStates.Gone;
            this.shareImagesTwitterField.Visibility = this.shareImagesDataLabeledSwitch.On ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion
    }
}
