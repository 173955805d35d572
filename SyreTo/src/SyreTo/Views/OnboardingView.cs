/*
 * Lays out a scrolling, vertically stacked introduction screen over the content background colour:
 * a logo, two centred description paragraphs, an image of markers and a paragraph about them. The
 * constructor creates the subviews before placing them, because SetupViewHierarchy reads the
 * fields that CreateSubviews fills. Items are spaced by equal top and bottom margins inside a
 * stack inset by Padding on both sides.
 */
using Android.Content;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using WelbeBex.Uploader;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace SyreTo.Views
{
    public class OnboardingView : XContainerView
    {
        private XImageView appLogo;
        private XLabel descriptionLabelFirstLine;
        private XLabel descriptionLabelSecondLine;
        private XImageView markersImage;
        private XLabel markersDescLabel;
        private ScrollView scrollView;

        /// <summary>
        /// The background is set after the base defaults, so this colour replaces any background
        /// the base applies.
        /// </summary>
        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();
            BackgroundColour = BrandColour.ContentBackground;
        }

        /// <summary>
        /// This method is public, but each call builds new views and overwrites the fields. It must
        /// run before SetupViewHierarchy, which the constructor ensures.
        /// </summary>
        public void CreateSubviews()
        {
            appLogo = this.CreateView<XImageView>(view =>
            {
                var image = Image.FromBundle("about_logo");
                var height = image.Height;
                var width = image.Width;
                // The bundled image is scaled to 75% of its width and height, each passed through
                // dp; a 200 × 100 image gets a target of dp(150) × dp(75). AspectFit then keeps
                // its proportions within the view.
                view.Image = image.Downscaled(new Size(dp(width * 0.75f), dp(height * 0.75f)));
                view.ScaleMode = ImageScaleMode.AspectFit;
                
            });

            descriptionLabelFirstLine = this.CreateView<XLabel>(view =>
            {
                view.Text = Strings.AboutControllerDescFirstLine;
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(14);
                view.HorizontalGravity = HorizontalGravity.Center;
                view.MaximumLines = 0;
            });

            descriptionLabelSecondLine = this.CreateView<XLabel>(view =>
            {
                view.Text = Strings.AboutControllerDescSecondLine;
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(14);
                view.HorizontalGravity = HorizontalGravity.Center;
                view.MaximumLines = 0;
            });

            markersImage = this.CreateView<XImageView>(view =>
            {
                var image = Image.FromBundle("about_markers");
                var height = image.Height;
                var width = image.Width;
                // Same 75% downscale as the logo.
                view.Image = image.Downscaled(new Size(dp(width * 0.75f), dp(height * 0.75f)));
                view.ScaleMode = ImageScaleMode.AspectFit;
            });

            markersDescLabel = this.CreateView<XLabel>(view =>
            {
                view.Text = Strings.AboutControllerMarkersDesc;
                view.TextColour = BrandColour.LightText;
                view.Font = BrandFont.GillSansLight(14);
                view.HorizontalGravity = HorizontalGravity.Center;
                view.MaximumLines = 0;
            });
        }

        public OnboardingView(Context context)
            : base(context)
        {
            CreateSubviews();
            SetupViewHierarchy();
        }

        private void SetupViewHierarchy()
        {
            // The scroll view is this view's only child, and all content goes into one vertical
            // LinearLayout inside it, since a ScrollView holds a single child.
            scrollView = new ScrollView(Context);
            this.AddView(scrollView, LayoutParams.MatchParent, LayoutParams.WrapContent);
            var contentStack = new LinearLayout(Context);
            contentStack.Orientation = Android.Widget.Orientation.Vertical;
            // Left and right margins of Padding inset every item from the screen edges.
            scrollView.AddView(contentStack, LayoutParams.MatchParent, LayoutParams.MatchParent, configuration =>
            {
                configuration.LeftMargin = Constants.Padding;
                configuration.RightMargin = Constants.Padding;
            });
            
            contentStack.AddView(appLogo, LayoutParams.MatchParent, LayoutParams.WrapContent, config =>
            {
                // Each item gets PaddingHalved / 2 above and below (the logo only below), so
                // neighbours sit PaddingHalved apart. This is integer division: a PaddingHalved of
                // 8 gives margins of 4 and gaps of 8, while 7 gives margins of 3 and gaps of 6.
                config.BottomMargin = Constants.PaddingHalved / 2;
            });

            contentStack.AddView(descriptionLabelFirstLine, LayoutParams.MatchParent, LayoutParams.WrapContent, config =>
            {
                config.TopMargin = Constants.PaddingHalved / 2;
                config.BottomMargin = Constants.PaddingHalved / 2;
            });

            contentStack.AddView(descriptionLabelSecondLine, LayoutParams.MatchParent, LayoutParams.WrapContent, config =>
            {
                config.TopMargin = Constants.PaddingHalved / 2;
                config.BottomMargin = Constants.PaddingHalved / 2;
            });

            contentStack.AddView(markersImage, LayoutParams.MatchParent, LayoutParams.WrapContent, config =>
            {
                config.TopMargin = Constants.PaddingHalved / 2;
                config.BottomMargin = Constants.PaddingHalved / 2;
            });

            // The last label also keeps a bottom margin, leaving space below it at the end of the
            // scroll.
            contentStack.AddView(markersDescLabel, LayoutParams.MatchParent, LayoutParams.WrapContent, config =>
            {
                config.TopMargin = Constants.PaddingHalved / 2;
                config.BottomMargin = Constants.PaddingHalved / 2;
            });
        }
    }
}
