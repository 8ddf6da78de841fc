/*
 * Builds a tappable tile made of a grid, an image and a label, whose look is chosen by ButtonType.
 * Taps on any of the three parts go through one handler, which raises them again as UserControlTap
 * with the control itself as sender. Setting ButtonType sets the translated caption, the tint and
 * the icon in one step.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Humanoid.View.Uc
{
    [ContentProperty("ContainerContent")]
	public partial class UcButton : ContentView 
	{
        /// <summary>
        /// Handlers of UserControlTap receive the UcButton as sender, not the part that was
        /// touched, along with the original tap arguments.
        /// </summary>
        public delegate void TapHandler(object Sender, EventArgs Args);
        public event TapHandler UserControlTap;     /* déclaration de l'événement */

        /// <summary>
        /// The values are sparse (0–3, 10–11, 20). Unknown has no case in the setter, so it leaves
        /// the XAML defaults as they are.
        /// </summary>
        public enum UcButtonType
        {
            Unknown = 0,
            Catalog = 1,
            Portfolio = 2,
            Contact = 3,
            ScreenLED = 10,
            ScreenLED2 = 11,
            Settings = 20
        }

        private UcButtonType _buttonType;

        public UcButton ()
		{
			InitializeComponent ();
            // All three recognizers share one handler, so a tap on the background, the icon or the
            // caption raises the same event.
            GrdMainGestureRecognizer.Tapped += GestureRecognizer_Tapped;
            ImgMainGestureRecognizer.Tapped += GestureRecognizer_Tapped;
            LblMainGestureRecognizer.Tapped += GestureRecognizer_Tapped;
        }

        /// <summary>
        /// réémmet l'événement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // réémettre l'événement
            UserControlTap?.Invoke(this, e);
        }

        public UcButtonType ButtonType
        {
            get
            {
                return _buttonType;
            }
            set
            {
                _buttonType = value;
                // The field is stored before the switch, so the getter returns the new value even
                // for a type with no case. Each tint uses an alpha of 55 out of 255.
                switch(value)
                {
                    case UcButtonType.Catalog:
                        LblMain.Text = Language.i18n.Word("Catalog");
                        GrdMain.BackgroundColor = Color.FromRgba(74, 207, 217, 55);
                        ImgMain.Source = "catalog.png";
                        break;
                    case UcButtonType.ScreenLED:
                        LblMain.Text = Language.i18n.Word("LED Screen");
                        GrdMain.BackgroundColor = Color.FromRgba(255, 140, 41, 55);
                        ImgMain.Source = "configuration.png";
                        break;
                    case UcButtonType.ScreenLED2:
                        LblMain.Text = Language.i18n.Word("LED Screen 2");
                        GrdMain.BackgroundColor = Color.FromRgba(255, 140, 41, 55);
                        ImgMain.Source = "ar.png";
                        break;
                    case UcButtonType.Portfolio:
                        LblMain.Text = Language.i18n.Word("Portfolio");
                        GrdMain.BackgroundColor = Color.FromRgba(155, 170, 171, 55);
                        ImgMain.Source = "portfolio.png";
                        break;
                    case UcButtonType.Contact:
                        LblMain.Text = Language.i18n.Word("Contact");
                        GrdMain.BackgroundColor = Color.FromRgba(240, 53, 61, 55);
                        ImgMain.Source = "contact.png";
                        break;
                    // Settings sets no background, so the grid keeps its previous color, including
                    // one left by an earlier ButtonType.
                    case UcButtonType.Settings:
                        LblMain.Text = Language.i18n.Word("Settings");
                        ImgMain.Source = "settings.png";
                        break;
                }
            }
        }
	}
}
