/*
 * Main menu page with its navigation bar hidden: the constructor builds the XAML layout, then
 * wires each button's tap event to push the page that App.GetPage returns for a page type onto the
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Humanoid.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Main : ContentPage
    {
        #region Constructors
        public Main()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            // Must run after InitializeComponent, because the Btn fields are only assigned there;
            // subscribing earlier would dereference null.
            UI_Load();
        }
        #endregion

        #region Eventos
        private void UI_Load()
        {
            // PushAsync relies on this page being hosted inside a NavigationPage.
            BtnCatalog.UserControlTap += async (Sender, Args) =>
            {
                await Navigation.PushAsync(App.GetPage(App.PageType.Catalog));
            };

            BtnScreenLED.UserControlTap += async (Sender, Args) =>
            {
                await Navigation.PushAsync(App.GetPage(App.PageType.ScreenLED));
            };

            BtnPortfolio.UserControlTap += async (Sender, Args) =>
            {
                await Navigation.PushAsync(App.GetPage(App.PageType.Portfolio));
            };

            // Opens the same page type as BtnScreenLED.
            BtnScreenLED2.UserControlTap += async (Sender, Args) =>
            {
                await Navigation.PushAsync(App.GetPage(App.PageType.ScreenLED));
            };

            BtnContact.UserControlTap += async (Sender, Args) =>
            {
                await Navigation.PushAsync(App.GetPage(App.PageType.Contact));
            };

            BtnSettings.UserControlTap += async (Sender, Args) =>
            {
            };
        }
        #endregion
    }
}
