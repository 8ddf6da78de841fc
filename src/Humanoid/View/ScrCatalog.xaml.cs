/*
 * Shows a picker filled from CabinetFactory.Get(). Choosing an entry opens a modal
 * ScrDocumentation page for that cabinet.
 */
using Humanoid.DTO;
using Humanoid.Factory;
using Humanoid.Language;
using Xamarin.Forms;

namespace Humanoid.View
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ScrCatalog : Xamarin.Forms.ContentPage
    {
        public ScrCatalog()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            Language_Load();
            UI_Load();
        }

        private void Language_Load()
        {
            TsCatalog.Title = i18n.Word("Select a cabinet");
        }

        private void UI_Load()
        {
            CmbCabinet.ItemsSource = CabinetFactory.Get();
            // Runs each time the selected index changes, and each time pushes one more modal page.
            // The selected item is cast to Cabinet, so the picker must hold only what
            // CabinetFactory.Get() returned.
            CmbCabinet.SelectedIndexChanged += async (Sender, Args) => {
                await Navigation.PushModalAsync(new ScrDocumentation((Cabinet)CmbCabinet.SelectedItem));
            };
        }
    }
}
