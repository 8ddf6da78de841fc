/*
 * Drives a page where the user picks a cabinet and a requested screen width and height, then
 * previews the result in UcDisplay. Cabinet choice and dimensions live in _cabinet and the
 * millimetre fields, which the combo box and slider handlers update and the quotation and
 * documentation modals read when opened. Width and height come from four sliders, each pair set
 * directly or through a ModalSlider dialog. The is_started flag keeps handlers from refreshing the
 * preview until UI_Load has wired every event, after which selecting index 0 triggers the first
 * render.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;
using SkiaSharp;

using Humanoid.Language;
using Humanoid.Factory;
using Humanoid.DTO;
using Humanoid.View.Uc;
using Humanoid.View.Modal;

namespace Humanoid.View
{
    public partial class ScrDisplay : ContentPage
    {
        //is ui loaded ?
        bool is_started;

        //sur la page d'accueil ciblé se trouve une armoire affichée
        Cabinet _cabinet = new Cabinet();

        //dimensions demandées par l'utilisateur (en mm)
        int _requested_width = 5000, _requested_height = 5000;

        public ScrDisplay()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            // Must run before Language_Load and UI_Load, because both touch the named XAML
            // controls that it creates.
            InitializeComponent();

            Language_Load();

            UI_Load();
        }

        protected override void OnAppearing()
        {
            //modify l'espace de lecran quand on est sur le display
            UcDisplay.WidthRequest = App.ScreenSize.Width;
            UcDisplay.HeightRequest = App.ScreenSize.Width;

            base.OnAppearing();
        }

        private void Language_Load()
        {
            TsTypeDim.Title = i18n.Word("Type and Dimensions");

            LblCabinet.Text = i18n.Word("Cabinet");
            LblWidth.Text = i18n.Word("Width (in m)");
            LblHeight.Text = i18n.Word("Height (in m)");

            LblMedia.Text = i18n.Word("Show media");
            BtnInsertMedia.Text = i18n.Word("Insert media");

            TsScreenSummary.Title = i18n.Word("Summary of screen");
            BtnScreenQuotation.Text = i18n.Word("Establish a quotation");

            TsCabinetsSummary.Title = i18n.Word("Summary of cabinets");
            BtnCabinetDocumentation.Text = i18n.Word("Documentation");
        }

        private void UI_Load()
        {
            //load combo box and sliders
            CmbCabinet.Items.Clear();
            // The combo box items come from CabinetFactory, and CmbCabinet_SelectedIndexChanged
            // casts the selected item to Cabinet.
            CmbCabinet.ItemsSource = CabinetFactory.Get();
            BtnWidth.Clicked += async (Sender, Args) => 
            { 
                // The dialog starts from the current slider values, each rounded to an int.
                ModalSlider modal = new ModalSlider(ModalSlider.ModalSliderType.Width, 
                                                        Convert.ToInt32(SldWidthUnit.Value), 
                                                        Convert.ToInt32(SldWidthSubUnit.Value));

                await Navigation.PushModalAsync(modal);

                // The sliders are written only after Close completes. Changing their values raises
                // SliderUnit_ValueChanged, which relabels the button and refreshes the preview.
                await modal.Close();

                SldWidthUnit.Value = modal.Unit;
                SldWidthSubUnit.Value = modal.SubUnit;
            };

            BtnHeight.Clicked += async (Sender, Args) => 
            { 
                ModalSlider modal = new ModalSlider(ModalSlider.ModalSliderType.Height, 
                                                        Convert.ToInt32(SldHeightUnit.Value), 
                                                        Convert.ToInt32(SldHeightSubUnit.Value));

                await Navigation.PushModalAsync(modal);

                await modal.Close();

                SldHeightUnit.Value = modal.Unit;
                SldHeightSubUnit.Value = modal.SubUnit;
            };

            //load medias
            BtnInsertMedia.Clicked += async (Sender, Args) => 
            {
                await Navigation.PushModalAsync(new ScrMedia()); 
            };

            //load quotation
            BtnScreenQuotation.Clicked += async (Sender, Args) => 
            {
                // The quotation receives the cabinet and millimetre dimensions as they stand at
                // the moment of the click.
                await Navigation.PushModalAsync(new ScrQuotation(_cabinet, _requested_width, _requested_height)); 
            };

            //load documentations
            BtnCabinetDocumentation.Clicked += async (Sender, Args) => 
            {
                await Navigation.PushModalAsync(new ScrDocumentation(_cabinet));
            };

            //handle events
            CmbCabinet.SelectedIndexChanged += CmbCabinet_SelectedIndexChanged;

            SldHeightUnit.ValueChanged += SliderUnit_ValueChanged;
            SldHeightSubUnit.ValueChanged += SliderUnit_ValueChanged;
            SldWidthUnit.ValueChanged += SliderUnit_ValueChanged;
            SldWidthSubUnit.ValueChanged += SliderUnit_ValueChanged;

            //modify is started boolean
            is_started = true;

            //and select the first index of combo box will raise event change dimensions
            CmbCabinet.SelectedIndex = 0;
        }

        //handle cabinet selection
        private void CmbCabinet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(CmbCabinet.SelectedItem == null)
            {
                return;
            }

            // The selection is stored even before startup, so the first render uses the right
            // cabinet.
            _cabinet = (Cabinet)CmbCabinet.SelectedItem;

            if (!is_started)
            {
                return;
            }

            // Width and height are passed in millimetres.
            UcDisplay.UpdateValues(_cabinet, _requested_width, _requested_height);
        }

        //handle dimensions changes
        private void SliderUnit_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            int width = Convert.ToInt32(SldWidthUnit.Value);
            int width_sub = Convert.ToInt32(SldWidthSubUnit.Value);
            int height = Convert.ToInt32(SldHeightUnit.Value);
            int height_sub = Convert.ToInt32(SldHeightSubUnit.Value);

            // D2 pads each part to two digits, so 3 and 5 display as "03,05".
            BtnWidth.Text = string.Format("{0},{1}", width.ToString("D2"), width_sub.ToString("D2"));
            BtnHeight.Text = string.Format("{0},{1}", height.ToString("D2"), height_sub.ToString("D2"));

            // A whole unit is 1000 mm and a sub-unit is 10 mm, so unit 3 and sub-unit 5 give 3005
            // mm.
            _requested_width = width * 1000 + width_sub * 10;
            _requested_height = height * 1000 + height_sub * 10;

            // The dimensions and button labels above are still updated before startup. Only the
            // preview refresh is skipped.
            if(!is_started)
            {
                return;
            }

            UcDisplay.UpdateValues(_cabinet, _requested_width, _requested_height);
        }
    }
}
