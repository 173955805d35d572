/*
 * An image button for the event panel that keeps the base defaults and then switches its image to
 * aspect-fit scaling.
 */
using Android.Content;
using Android.Runtime;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Views
{
    public class EventButton : XImageButton
    {
        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();
            ScaleMode = ImageScaleMode.AspectFit;
        }

        public EventButton(Context context) : base(context){ }
    }
}
