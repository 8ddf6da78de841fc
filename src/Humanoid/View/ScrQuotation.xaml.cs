/*
 * Shows a modal price summary for a cabinet at a requested width and height, with localized
 * labels, a close button and an email quotation request. The constructor hides the navigation bar,
 * builds the XAML controls, sets their texts, wires handlers, then passes the cabinet and size to
 * the display control. That order matters because the named controls exist only after
 * InitializeComponent.
 */
using Humanoid.DTO;
using Humanoid.Language;
using System;
using Xamarin.Forms;

namespace Humanoid.View
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ScrQuotation : Xamarin.Forms.ContentPage
    {
        public ScrQuotation(Cabinet cabinet, int requested_width, int requested_height)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            Language_Load();
            UI_Load();
            Data_Load(cabinet, requested_width, requested_height);
        }

        protected override void OnAppearing()
        {
            // The display becomes a square sized from screen height: a height of 920 gives 400 for
            // both sides.
            UcDisplay.WidthRequest = App.ScreenSize.Height / 2.3;
            UcDisplay.HeightRequest = App.ScreenSize.Height / 2.3;

            base.OnAppearing();
        }

        private void Language_Load()
        {
            TsScreenSummary.Title = i18n.Word("Summary of screen");
            TsEstimatedBudget.Title = i18n.Word("Estimated Budget");
            LblScreen.Text = i18n.Word("Screen price");
            LblWorkforce.Text = i18n.Word("Workforce price");
            LblTotal.Text = i18n.Word("Total price");
            BtnTotalQuotation.Text = i18n.Word("Ask for a quotation");
            BtnClose.Text = i18n.Word("Close");
        }

        private void UI_Load()
        {
            BtnClose.Clicked += async (Sender, Args) => {
                // This expects the page to have been pushed modally.
                await Navigation.PopModalAsync();
            };

            BtnTotalQuotation.Clicked += (Sender, Args) => {
                var to = "contact@quotes.example";
                var subject = "Quotation for LED Screen";
                var message = "I need a quotation for a ...";

                // The recipient, subject and body are joined into a mailto URI for the device's
                // mail handler.
                Xamarin.Forms.Device.OpenUri(new Uri(string.Format("mailto:{0}?subject={1}&body={2}", to, subject, message)));
            };
        }

        private void Data_Load(Cabinet cabinet, int requested_width, int requested_height)
        {
            UcDisplay.UpdateValues(cabinet, requested_width, requested_height);
        }
    }
}
