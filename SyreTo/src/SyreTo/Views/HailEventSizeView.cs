/*
 * Horizontal scale for picking a hail size: numbers 0 to 8 with faint tick lines, plus four hail
 * images whose markers sit at 1.1, 2.6, 4.1 and 6.6 ticks along it. The constructor creates a
 * fixed-width inner RelativeLayout and calls CreateSubviews to build every label, tick, image and
 * marker. It then places them all with left margins worked out from the display width.
 * getSizeFromScrollPosition maps a horizontal scroll offset back to a value using the same tick
 * spacing, with offset zero at tick 0.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
  
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using SyreTo.Droid; 

namespace SyreTo.Views
{
    public class HailEventSizeView : XContainerView
    {
        /// <summary>
        /// One hail picture: the value it marks, its image view, the faint marker bar under it, and
        /// an image width scaled by that value so bigger hail draws wider.
        /// </summary>
        private struct HailSizingImage {
            public float hailSize;
            public XImageView hailImageView;
            public XContainerView hailMarker;
            public int imageWidth;
        }

        XContainerView numberLabelBackground;
        
        XLabel[] numberLabels;
        XContainerView[] markerLines;

        HailSizingImage[] hailSizingImages;

        /// <summary>
        /// In dp; converted with dp() before it sizes the inner layout.
        /// </summary>
        public readonly float HailSizeViewWidth = 1200;

        /// <summary>
        /// Ticks labelled 0 through 8, which gives eight equal intervals between the first and
        /// last.
        /// </summary>
        private readonly int NumberOfNumbers = 9;

        /// <summary>
        /// gutterScroll is half the display width in pixels, left empty before tick 0 and after
        /// tick 8; widthNumberMarker is the pixel distance between neighbouring ticks.
        /// </summary>
        private int gutterScroll;
        private int widthNumberMarker;

        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();
        }

        public void CreateSubviews()
        {
            numberLabelBackground = this.CreateView<XContainerView>(view =>
            {
                view.BackgroundColour = BrandColour.ContentBackground;
            });

            int numberImages = 4;

            // Base width 35, halved on short or small devices; each image's width is this times
            // its value.
            int imageWidth = (int)adjustSizeForScreen(35);

            hailSizingImages = new HailSizingImage[numberImages];

            hailSizingImages[0] = CreateHailSize("event_size_small", 1.1f, imageWidth);
            hailSizingImages[1] = CreateHailSize("event_size_medium", 2.6f, imageWidth);
            hailSizingImages[2] = CreateHailSize("event_size_large", 4.1f, imageWidth);
            hailSizingImages[3] = CreateHailSize("event_size_huge", 6.6f, imageWidth);

            numberLabels = new XLabel[NumberOfNumbers];
            markerLines = new XContainerView[NumberOfNumbers];

            for (int i = 0; i < NumberOfNumbers; i++)
            {
                // Each label shows its own index, 0 to 8.
                numberLabels[i] = this.CreateView<XLabel>(view =>
                {
                    view.Text = i.ToString();
                    view.MaximumLines = 1;
                    view.Font = BrandFont.GillSansRegular(15);
                    view.HorizontalGravity = WelbeBex.Xplat.UI.HorizontalGravity.Center;
                    view.VerticalGravity = WelbeBex.Xplat.UI.VerticalGravity.Top;
                    view.TextColour = BrandColour.LightText;
                });

                markerLines[i] = this.CreateView<XContainerView>(view =>
                {
                    view.BackgroundColour = BrandColour.LightText;
                    view.Alpha = 0.1f;
                });
            }
        }

        /// <summary>
        /// Only builds the views; the constructor adds and positions them.
        /// </summary>
        private HailSizingImage CreateHailSize(string imageResourceName, float sizeInCm, int imageWidth) {
            return new HailSizingImage()
            {
                hailSize = sizeInCm,
                hailImageView = this.CreateView<XImageView>(view =>
                 {
                     view.Image = Image.FromBundle(imageResourceName);
                     view.ScaleMode = ImageScaleMode.AspectFit;
                 }),
                hailMarker = this.CreateView<XContainerView>(view =>
                {
                    view.BackgroundColour = BrandColour.LightestText;
                    view.Alpha = 0.25f;
                }),
                imageWidth = (int)(imageWidth* sizeInCm)
            };
        }

        public HailEventSizeView(Context context) : base(context)
        {

            // we need a intermediate view to generate a view of the desired width,
            // that is different from the entire width (AddView(view) will produce a view of the same width of the parent as the root element is new).
            var contentView = new RelativeLayout(context);
            // The content is 1200 dp wide whatever the screen width, so a host can scroll across
            // it.
            this.AddView(contentView, width: HailSizeViewWidth.dp(), height: LayoutParams.MatchParent);

            CreateSubviews();

            // A 30 dp strip across the top behind the number labels.
            RelativeLayout.LayoutParams numberLabelBackgroundParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, 30.dp());
            numberLabelBackgroundParams.AddRule(LayoutRules.AlignParentTop);
            contentView.AddView(numberLabelBackground, numberLabelBackgroundParams);

            // Get screen size
            
            var displayMetrics = new DisplayMetrics();
            (base.Context as Android.App.Activity).WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
            // Spacing = (content width in px − 2 × gutter) / 8. For example, if 1200 dp is 3600 px
            // on a 1080 px wide screen, the gutter is 540 and the spacing is (3600 − 1080) / 8 =
            // 315 px.
            gutterScroll = displayMetrics.WidthPixels / 2;

            // Calculate sizing
            widthNumberMarker = (HailSizeViewWidth.dp() - gutterScroll * 2) / (NumberOfNumbers - 1);
            
            for (int i = 0; i < NumberOfNumbers; i++) { 
                RelativeLayout.LayoutParams param = new RelativeLayout.LayoutParams(widthNumberMarker, 30.dp());
                param.AddRule(LayoutRules.AlignParentTop);
                param.AddRule(LayoutRules.AlignParentLeft);
                // Each label is one spacing wide and shifted left by half a spacing, so its text
                // is centred on tick i at gutter + i × spacing; with the numbers above, label 2
                // starts at 540 + 630 − 157 = 1013.
                param.SetMargins(gutterScroll + i * widthNumberMarker - widthNumberMarker/2, 0, 0, 0);
                contentView.AddView(numberLabels[i], param);

                numberLabels[i].HorizontalGravity = WelbeBex.Xplat.UI.HorizontalGravity.Center;
                // The label needs an id so its tick line can be placed Below it with a
                // RelativeLayout rule.
                numberLabels[i].Id = View.GenerateViewId();

                RelativeLayout.LayoutParams markerParam = new RelativeLayout.LayoutParams(1.dp(), LayoutParams.MatchParent);
                markerParam.AddRule(LayoutRules.Below, numberLabels[i].Id);
                markerParam.AddRule(LayoutRules.AlignParentLeft);
                markerParam.SetMargins(gutterScroll + i * widthNumberMarker, 0, 0, 0);

                contentView.AddView(markerLines[i], markerParam);
            }

            foreach (HailSizingImage sizing in hailSizingImages)
            {
                // A 60 dp negative top margin pulls each image and its marker up past the layout's
                // top edge.
                int paddingHeight = 60.dp();

                // Pixel offset of this value from tick 0; e.g. 2.6 × 315 = 819, so its marker sits
                // at 540 + 819 = 1359 px.
                float sizeValue = sizing.hailSize * widthNumberMarker;
                int halfImageWidth = sizing.imageWidth / 2;

                RelativeLayout.LayoutParams imageParam = new RelativeLayout.LayoutParams(sizing.imageWidth.dp(), LayoutParams.WrapContent);
                imageParam.AddRule(LayoutRules.AlignParentTop);
                imageParam.AddRule(LayoutRules.AlignParentBottom);
                // The left edge moves back by half the image width so the image is centred over
                // its marker.
                imageParam.SetMargins((int)(gutterScroll + sizeValue - halfImageWidth.dp()), -paddingHeight, 0, 0);

                sizing.hailImageView.Id = View.GenerateViewId();
                sizing.hailImageView.ScaleMode = ImageScaleMode.AspectFit;

                // An empty view and the coloured marker share the column with equal weight, so the
                // marker fills only the lower half.
                LinearLayout markerHolder = new LinearLayout(context);
                markerHolder.Orientation = Orientation.Vertical;
                LinearLayout.LayoutParams markerMeasure = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
                markerMeasure.Weight = 1f;

                // Create vertical marker fill
                View hailMarkerUpper = new View(base.Context);
                markerHolder.AddView(hailMarkerUpper, markerMeasure);
                markerHolder.AddView(sizing.hailMarker, markerMeasure);

                // Position vertical marker for size line
                RelativeLayout.LayoutParams markerParam = new RelativeLayout.LayoutParams(1.dp(), LayoutParams.MatchParent);
                markerParam.SetMargins((int)(gutterScroll + sizeValue), -paddingHeight, 0, 0);

                contentView.AddView(markerHolder, markerParam);
                contentView.AddView(sizing.hailImageView, imageParam);
            }
        }

        /// <summary>
        /// Halves the value when the device height is under 630 or IsDeviceSmall is true.
        /// </summary>
        private float adjustSizeForScreen(int value) {
            if (this.Context.DeviceHeight() < 630)
            {
                return value * 0.5f;
            }

            if (Context.IsDeviceSmall())
            {
                return value * 0.5f;
            }

            return value;
    }

    /// <summary>
    /// Values outside 0 to 8 are clamped to that range; e.g. with a spacing of 315, an offset of
    /// 819 gives 2.6.
    /// </summary>
    public float getSizeFromScrollPosition(float scrollPositionX) {
            float size = scrollPositionX / widthNumberMarker;

            // Maximum size is 8
            return size.Clamp(0, 8);
        }
    }
}
