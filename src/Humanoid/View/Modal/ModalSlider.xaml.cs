/*
 * Lets the user pick a length as whole meters plus centimeters on two sliders, showing the old
 * value beside a live new value. The constructor sets label text, wires handlers, then loads data,
 * so the sliders' change handler is attached before their starting values are set. Callers can
 * await Close and then read Unit and SubUnit; Close waits until the submit button or
 * OnDisappearing clears is_open.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Humanoid.View.Modal
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ModalSlider : ContentPage
	{
        public enum ModalSliderType
        {
            Unknown,
            Width,
            Height
        }

        /// <summary>
        /// Set from the sliders by Convert.ToInt32, which rounds half to even, so 2.5 becomes 2 and
        /// 3.5 becomes 4.
        /// </summary>
        public int Unit { get; private set; }
        public int SubUnit { get; private set; }

        /// <summary>
        /// Starts true and is set false when the page is dismissed; Close polls it.
        /// </summary>
        private bool is_open = true;
		public ModalSlider(ModalSliderType SliderType, int Unit, int SubUnit)
		{
			InitializeComponent();
            Language_Load();
            UI_Load(SliderType);
            Data_Load(Unit, SubUnit);
		}

        private void UI_Load(ModalSliderType SliderType)
        {
            // For Unknown no branch runs and LblTitle keeps its existing text.
            if (SliderType == ModalSliderType.Height)
            {
                LblTitle.Text = Language.i18n.Word("Select height");
            }
            else if (SliderType == ModalSliderType.Width)
            {
                LblTitle.Text = Language.i18n.Word("Select width");
            }
            SldUnit.ValueChanged += Slider_ValueChanged;
            SldSubUnit.ValueChanged += Slider_ValueChanged;
            BtnClose.Clicked += async (Sender, Args) =>
            {
                is_open = false;
                await Navigation.PopModalAsync(true);
            };
        }

        private void Data_Load(int Unit, int SubUnit)
        {
            string unit_string = Language.i18n.Word("meter");
            // Plural only above one, so 0 or 1 reads "meter"; D2 pads each part, so 1 and 5 give
            // "01,05 meter".
            if (Unit > 1)
            {
                unit_string = Language.i18n.Word("meters");
            }
            LblOldValue.Text = string.Format("{0} : {1},{2} {3}", Language.i18n.Word("Old value"), Unit.ToString("D2"), SubUnit.ToString("D2"), unit_string);
            SldUnit.Value = Unit;
            SldSubUnit.Value = SubUnit;
            // Called directly so the new-value label is filled before any slider moves; the
            // handler never reads its arguments.
            Slider_ValueChanged(this, null);
        }

        private void Slider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.Unit = Convert.ToInt32(SldUnit.Value);
            this.SubUnit = Convert.ToInt32(SldSubUnit.Value);
            string unit_string = Language.i18n.Word("meter");
            if (Unit > 1)
            {
                unit_string = Language.i18n.Word("meters");
            }
            LblValue.Text = string.Format("{0} : {1},{2} {3}", Language.i18n.Word("New value"), Unit.ToString("D2"), SubUnit.ToString("D2"), unit_string);
        }

        private void Language_Load()
        {
            LblUnit1.Text = Language.i18n.Word("1 meter");
            LblUnit20.Text = Language.i18n.Word("20 meters");
            LblSubUnit0.Text = Language.i18n.Word("0 centimeter");
            LblSubUnit99.Text = Language.i18n.Word("99 centimeters");
            BtnClose.Text = Language.i18n.Word("Submit");
        }

        protected override void OnDisappearing()
        {
            is_open = false;
        }

        public async Task Close()
        {
            // Checks every 100 ms and returns at once if the page is already closed.
            while (is_open)
            {
                await Task.Delay(100);
            }
        }
	}
}
