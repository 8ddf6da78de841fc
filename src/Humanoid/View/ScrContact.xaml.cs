/*
 * Contact page whose two buttons pass their own text to the device: the website button opens its
 * text as a URI, and the email button opens it with mailto: in front.
 */
using System;
using Humanoid.Language;
using Xamarin.Forms;

namespace Humanoid.View
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ScrContact : Xamarin.Forms.ContentPage
    {
        public ScrContact()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            Language_Load();
            UI_Load();
        }

        private void Language_Load()
        {
            TsContact.Title = i18n.Word("Contact");
        }

        private void UI_Load()
        {
            BtnWebsite.Clicked += (Sender, Args) => {
                Device.OpenUri(new Uri(BtnWebsite.Text));
            };

            BtnEmail.Clicked += (Sender, Args) => {
                // The button text must be a bare address such as name@host, because new Uri throws
                // on text it cannot parse.
                Device.OpenUri(new Uri("mailto:" + BtnEmail.Text));
            };
        }
    }
}
