/*
 * Builds a single row with a title label on the left and a bordered, single-line text field on the
 * right. Both are public fields, so callers set the title text and read or write the field
 * directly.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace SyreTo.Views
{
    public class LabeledField : XContainerView
    {
        public XLabel titleLabel;
        public XTextField textField;
        public XTextButton borderView;
        LinearLayout contentStack;


        private void CreateSubviews()
        {
            titleLabel = this.CreateView<XLabel>(view =>
            {
                view.TextColour = BrandColour.LightestText;
                view.Font = BrandFont.GillSansRegular(16);
            });

            textField = this.CreateView<XTextField>(view =>
            {
                view.IsMultiLine = false;
                view.TextColour = BrandColour.LightText;
                view.BackgroundColour = BrandColour.ContentBackgroundDarker;
                view.BorderColour = BrandColour.ContentBackgroundLighter;
                view.BorderWidth = 1;
                view.CornerRadius = 8;
            });
        }
        
        public LabeledField(Context context)
            : base(context)
        {
            CreateSubviews();

            contentStack = new LinearLayout(context);
            contentStack.Orientation = Android.Widget.Orientation.Horizontal;
            contentStack.SetGravity(GravityFlags.CenterVertical);
            // Keeps the text dp(15) away from the rounded border on every side of the field.
            textField.SetPadding(dp(15), dp(15), dp(15), dp(15));
            
            // Width 0 with weight 1 gives the label whatever width the text field leaves. The
            // field keeps its content width, with a Padding gap before it.
            contentStack.AddView(titleLabel, 0, LayoutParams.WrapContent, 1.0f, layout =>
            {
                layout.RightMargin = Constants.Padding;
            });
            contentStack.AddView(textField, LayoutParams.WrapContent,  LayoutParams.WrapContent, layout =>
            {
            });

            AddView(contentStack, LayoutParams.MatchParent, LayoutParams.WrapContent, layout => { });
        }
    }
}
