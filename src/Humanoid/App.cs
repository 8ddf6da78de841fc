using Xamarin.Forms;

namespace Humanoid
{
    public class App : Application
    {
        public enum PageType
        {
            Catalog,
            ScreenLED,
            Portfolio,
            Contact
        }

        //taille de l'écran en unités indépendantes de la densité, donnée par la plateforme
        public static Size ScreenSize { get; set; }

        //taille de l'écran en pixels, donnée par la plateforme
        public static Size ScreenSizeWoDensityResize { get; set; }

        public App()
        {
            MainPage = new NavigationPage(new View.Main());
        }

        public static Page GetPage(PageType type)
        {
            switch (type)
            {
                case PageType.Catalog:
                    return new View.ScrCatalog();
                case PageType.ScreenLED:
                    return new View.ScrDisplay();
                case PageType.Portfolio:
                    return new View.ScrPortfolio();
                case PageType.Contact:
                    return new View.ScrContact();
            }
            return null;
        }
    }
}
