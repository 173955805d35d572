/*
 * Text field styled as a small warning button: borderless, on the warning background, showing the
 * report text in white bold 10-point type with 12 dp by 8 dp padding and 2 dp corners.
 */
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Android.Content;
using SyreTo.Droid;

namespace SyreTo.Views
{
    public class WarningButton : XTextField
    {

        /// <summary>
        /// A default height offered to callers; this class never applies it.
        /// </summary>
        public const int DefaultHeight = 26;

        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();
            this.BorderWidth = 0;
            this.BorderColour = Colour.Transparent;

            this.BackgroundColour = BrandColour.ContentBackgroundWarning;
            this.TextColour = Colour.White;
            this.Text = Strings.ButtonReportWhenSafe;
            this.Font = BrandFont.GillSansBold(10);
            // With both focus flags off, a tap can't focus the field to edit it, so it behaves
            // like a button.
            this.FocusableInTouchMode = false;
            this.Focusable = false;

            this.SetPadding(12.dp(), 8.dp(), 12.dp(), 8.dp());
            this.CornerRadius = 2.dp();
        }

        public WarningButton(Context context) : base(context) { }
    }
}
