/*
 * Builds a settings row with a bold title, a borderless text button showing a location, and an
 * edit image. A tap on the row is reported through the Actioned event.
 */
using Android.Content;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;
using System;
using Android.Views;
using Android.Widget;
using WelbeBex.Uploader;

namespace SyreTo.Views
{
    public class SettingsLocationLineItem : XContainerView
    {
        public XLabel titleLabel;
        public XTextButton locationLabel;
        public XImageView imageView;
        private LinearLayout contentStack;

        public event Action Actioned;

        private void CreateSubviews()
        {
            titleLabel = this.CreateView<XLabel>(view =>
            {
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansBold(16);
            });

            locationLabel = this.CreateView<XTextButton>(view =>
            {
                // Transparent normal and highlighted backgrounds plus a zero border make the
                // button look like plain text in the row.
                view.BackgroundColour = Colour.Transparent;
                view.HighlightedBackgroundColour = Colour.Transparent;
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(16);
                view.BorderWidth = 0;
            });
            
            imageView = this.CreateView<XImageView>(view =>
            {
                view.ScaleMode = ImageScaleMode.AspectFit;
                view.Image = Image.FromBundle("edit_button");
            });
        }

        public SettingsLocationLineItem(Context context)
            : base(context)
        {
            CreateSubviews();

            // The handler sits on the row itself; Actioned?.Invoke skips the call when nothing has
            // subscribed, so a tap then does nothing.
            Click += (s, e) =>
            {
                Actioned?.Invoke();
            };
            
            contentStack = new LinearLayout(context);
            // A LayoutTransition animates the row when children are added, removed, shown or
            // hidden.
            contentStack.LayoutTransition = new Android.Animation.LayoutTransition();
            contentStack.Orientation = Android.Widget.Orientation.Horizontal;
            contentStack.SetGravity(GravityFlags.CenterVertical);
            
            // Zero width with weight 1 lets the title take all the width left over by the location
            // text and the icon, which pushes those two to the right.
            contentStack.AddView(titleLabel, 0, LayoutParams.WrapContent, 1.0f, layout =>
            {
                layout.RightMargin = Constants.Padding;
                layout.Gravity = GravityFlags.CenterVertical;
            });
            
            contentStack.AddView(locationLabel, LayoutParams.WrapContent,  LayoutParams.WrapContent, layout =>
            {
                layout.Gravity = GravityFlags.CenterVertical;
            });
            
            // A fixed dp(40) by dp(20) box holds the edit image, and AspectFit keeps its shape
            // inside it.
            contentStack.AddView(imageView, dp(40),  dp(20), layout =>
            {
                layout.Gravity = GravityFlags.CenterVertical;
            });
            
            AddView(contentStack, LayoutParams.MatchParent, LayoutParams.WrapContent, layout => { });
        }
    }
}
