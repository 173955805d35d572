/*
 * Borderless text button with rounded corners, on the darker content background, with light
 * 15-point text and MaximumLines set to 0.
 */
using Android.Content;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Views
{
    public class QuestionButton : XTextButton
    {
        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();

            BorderWidth = 0;
            CornerRadius = 8;

            BackgroundColour = BrandColour.ContentBackgroundDarker;
            TextColour = BrandColour.LightText;
            Font = BrandFont.GillSansLight(15);

            this.MaximumLines = 0;
        }

        public QuestionButton(Context context) : base(context) { }
    }
}
