/*
 * Builds a tappable settings row that puts a title label, a description label and a small image
 * side by side, and raises Actioned when the row is clicked. CreateSubviews has to run first in
 * the constructor, because the horizontal stack is then filled from the fields it sets.
 */
namespace SyreTo.Views
{
    using System;

    using Android.Content;
    using Android.Views;
    using Android.Widget;

    using WelbeBex.Xplat.UI;
    using WelbeBex.Xplat.UI.Droid;

    using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

    public class OpenSettingsLineItem
        : XContainerView
    {
        /// <summary>
        /// These are public fields. This class sets their fonts and colours but never their text.
        /// </summary>
        public XLabel titleLabel, descLabel;
        public XImageView imageView;
        LinearLayout contentStack;

        /// <summary>
        /// Fires with no arguments. The ?.Invoke in the click handler skips it when nothing is
        /// subscribed.
        /// </summary>
        public event Action Actioned;

        void CreateSubviews()
        {
            this.titleLabel = this.CreateView<XLabel>(view => {
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansBold(16);
                view.MaximumLines = 0;
            });

            this.descLabel = this.CreateView<XLabel>(view => {
                view.BackgroundColour = Colour.Transparent;
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(16);
                view.MaximumLines = 0;
            });

            this.imageView = this.CreateView<XImageView>(view => {
                view.ScaleMode = ImageScaleMode.AspectFit;
                view.Image = Image.FromBundle("edit_button");
            });
        }

        public OpenSettingsLineItem (Context context) : base (context) {
            this.CreateSubviews ();

            // The handler is on the container itself, so a tap anywhere in the row fires Actioned,
            // not just a tap on the image.
            this.Click += (s, e) => {
                Actioned?.Invoke();
            };

            this.contentStack = new LinearLayout(context);
            // Changes to the children's size or visibility are animated instead of jumping.
            contentStack.LayoutTransition = new Android.Animation.LayoutTransition();
            contentStack.Orientation = Android.Widget.Orientation.Horizontal;
            contentStack.SetGravity(GravityFlags.CenterVertical);

            // A width of 0 with a weight of 1 gives the title whatever width is left after the
            // description (wrap-content) and the image (fixed size). This pushes those two to the
            // right edge.
            this.contentStack.AddView(this.titleLabel, 0, ViewGroup.LayoutParams.WrapContent, 1, layout => {
                layout.LeftMargin = Constants.Padding;
                layout.RightMargin = Constants.Padding;
                layout.Gravity = GravityFlags.CenterVertical;
            });

            this.contentStack.AddView(this.descLabel, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, layout => {
                layout.Gravity = GravityFlags.CenterVertical;
            });

            // The image box is a fixed 40 by 20 dp. The AspectFit scale mode set earlier fits the
            // image inside that box.
            this.contentStack.AddView(this.imageView, dp(40), dp(20), layout => {
                layout.Gravity = GravityFlags.CenterVertical;
            });

            // Only the stack is added to this container. All three subviews live inside it.
            this.AddView(this.contentStack, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, layout => {});
        }
    }
}
