/*
 * Wraps a root view controller in a navigation controller and gives its navigation bar a fixed
 * brand style: brand background, white tint and title, a bundled back image, Oswald 15 title font
 * and no separator. The constructor calls Initialise after the base constructor, so any overrides
 * of Initialise or NavigationBarConfiguration run before a subclass's own constructor body.
 */
using Android.App;

using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;

using SyreTo.Shared.Localised;

namespace SyreTo.Controllers
{
    public class NavigationController : XNavigationController
    {
        protected virtual void Initialise(Activity activity)
        {
            this.ConfigureNavigationBar(NavigationBarConfiguration);
        }

        /// <summary>
        /// A new configuration object is built on every read; subclasses override this to restyle
        /// the bar.
        /// </summary>
        protected virtual NavigationBarConfiguration NavigationBarConfiguration
        {
            get
            {
                return new NavigationBarConfiguration()
                {
                    BackgroundColour = BrandColour.ContentBackground,
                    BackButtonImage = Image.FromBundle("back_button"),
                    ButtonTintColour = Colour.White,
                    TitleFont = BrandFont.OswaldRegular(15),
                    TitleColour = Colour.White,
                    ShowsSeparator = false,
                };
            }
        }

        public NavigationController(Activity activity, XViewController rootViewController) : base(activity, rootViewController)
        {
            Initialise(activity);
        }
    }
}
