/*
 * Text button drawn on a bitmap gradient, with no border and white 15-point text.
 * ConfigureDefaults binds the gradient as the background. OnTouchEvent swaps it for a red ripple
 * masked by the same image while a finger is down, and puts the plain gradient back on release or
 * cancel.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using SyreTo.Views;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

namespace SyreTo.Views
{
    public class BigGradientButton : XTextButton
    {
        /// <summary>
        /// Loaded once per button and reused both as the plain background and as the ripple's mask,
        /// so the two always match in shape.
        /// </summary>
        readonly Image gradientImage = Image.FromBundle("big_gradient_button");

        public const int DefaultHeight = 50;

        public BigGradientButton(Context context) : base(context) { }

        public override void ConfigureDefaults()
        {
            base.ConfigureDefaults();

            BorderWidth = 0;
            TextColour = Colour.White;
            Font = BrandFont.OswaldRegular(15);

            BindGradientBackground();
        }

        /// <summary>
        /// A pressed button gets a red ripple masked by the gradient image; releasing the finger
        /// or cancelling the touch puts back the plain gradient.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.PointerDown:
                    Background = new MaskedRippleDrawable((BitmapDrawable)gradientImage, Colour.Red, 0);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                case MotionEventActions.Cancel:
                    BindGradientBackground();
                    break;
            }
            // The base result is always returned, so normal click and press handling still runs;
            // the background swap only changes the look.
            return base.OnTouchEvent(e);
        }

        void BindGradientBackground()
        {
            Background = (BitmapDrawable)gradientImage;
        }
    }
}
