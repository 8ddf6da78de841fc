/*
 * Modal data sheet for one cabinet, built in the constructor in three steps. First the fixed
 * captions are translated through i18n.Word, then Close is wired to pop the modal, then the
 * cabinet's values are written into the value labels.
 */
using Humanoid.DTO;
using Humanoid.Language;
using Xamarin.Forms;

namespace Humanoid.View
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ScrDocumentation : Xamarin.Forms.ContentPage
    {
        public ScrDocumentation(Cabinet cabinet)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            Language_Load();
            UI_Load();
            // Data_Load runs last because it writes into labels that InitializeComponent creates.
            // A null cabinet throws at its first member access there.
            Data_Load(cabinet);
        }

        private void Language_Load()
        {
            LblPitch.Text = i18n.Word("Pixel Pitch (mm)");
            LblLedBoardSize.Text = i18n.Word("Led Board Size (mm)");
            LblUnitSize.Text = i18n.Word("Unit Size (mm)");
            LblWeight.Text = i18n.Word("Weight (Kg)");
            LblLedType.Text = i18n.Word("LED Type");
            LblBrightness.Text = i18n.Word("Brightness (cd/m²)");
            LblRefreshRate.Text = i18n.Word("Refresh Rate (Hz)");
            LblGrayScale.Text = i18n.Word("Gray Scale");
            TsPowerConsumption.Title = i18n.Word("Power consumption");
            LblAveragePower.Text = i18n.Word("Average (W/m²)");
            LblMaxPower.Text = i18n.Word("Maximum (W/m²)");
            TsProtection.Title = i18n.Word("Protection and maintenance");
            LblProtectionLevel.Text = i18n.Word("Protection Level");
            LblMaintenance.Text = i18n.Word("Maintenance");
            BtnClose.Text = i18n.Word("Close");
        }

        private void UI_Load()
        {
            BtnClose.Clicked += async (Sender, Args) => {
                // Removes the top modal page, which is this page when it was opened with
                // PushModalAsync, as ScrCatalog does.
                await Navigation.PopModalAsync();
            };
        }

        private void Data_Load(Cabinet cabinet)
        {
            TsCabinet.Title = cabinet.ToString();
            ImgCabinet.Source = cabinet.Image;
            LblPitchValue.Text = cabinet.Pitch.ToString();
            // Shows width before height. For example, a 500 by 500 board reads "500 x 500", and
            // the unit size below adds depth as a third figure.
            LblLedBoardSizeValue.Text = string.Format("{0} x {1}", cabinet.LedBoardWidth, cabinet.LedBoardHeight);
            LblUnitSizeValue.Text = string.Format("{0} x {1} x {2}", cabinet.Width, cabinet.Height, cabinet.Depth);
            LblWeightValue.Text = cabinet.Weight.ToString();
            LblLedTypeValue.Text = cabinet.LedType;
            LblBrightnessValue.Text = cabinet.Brightness.ToString();
            LblRefreshRateValue.Text = cabinet.RefreshRate.ToString();
            LblGrayScaleValue.Text = cabinet.GrayScale.ToString();
            LblAveragePowerValue.Text = cabinet.AveragePowerConsumption.ToString();
            LblMaxPowerValue.Text = cabinet.MaxPowerConsumption.ToString();
            LblProtectionLevelValue.Text = cabinet.ProtectionLevel;
            // Only Maintenance goes through i18n.Word, so its stored text works as a lookup key
            // like the captions. LedType and ProtectionLevel are shown exactly as stored.
            LblMaintenanceValue.Text = i18n.Word(cabinet.Maintenance);
        }
    }
}
