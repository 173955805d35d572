/*
 * Image button that shows an "up" image at rest and a "down" image while highlighted; setSelected
 * swaps the two roles so a selected button rests on the down image.
 */
using Android.Content;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Views
{
    public class FloatingAddButton : XImageButton
    {
        Image selectedImage;
        Image normalImage;

        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();

            normalImage = Image.FromBundle("add_button_up");
            selectedImage = Image.FromBundle("add_button_down");

            Image = normalImage;
            HighlightedImage = selectedImage;
        }

        /// <summary>
        /// Relies on ConfigureDefaults having loaded both images; before that both fields are null.
        /// </summary>
        public void setSelected(bool selected)
        {
            Image = selected ? selectedImage : normalImage;
            HighlightedImage = selected ? normalImage : selectedImage;
        }

        public FloatingAddButton(Context context) : base(context) { }
    }
}
