/*
 * A Xamarin.Forms page with no navigation bar that shows a sample image from an embedded resource
 * and lets the user choose orientation, aspect ratio and quality from three pickers. Any picker
 * change recomputes the pixel size and shows it in a label. The constructor builds the XAML
 * controls first, then sets their localized texts, then wires the handlers and loads the image.
 * Close pops the page with PopModalAsync, so the page is meant to be pushed modally.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Reflection;
using System.IO;
using System.Resources;
using Humanoid.Language;

namespace Humanoid.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScrMedia : ContentPage
	{
		public ScrMedia ()
		{
            NavigationPage.SetHasNavigationBar(this, false);                        
            // Must run before Language_Load and UI_Load, since both use controls that the XAML
            // creates.
            InitializeComponent();            
            Language_Load();
            UI_Load();
        }

        private void Language_Load()
        {
            TsMedia.Title = i18n.Word("Select image");
            LblResolution.Text = i18n.Word("Resolution");
            LblOrientation.Text = i18n.Word("Orientation");
            LblAspectRatio.Text = i18n.Word("Aspect Ratio");
            LblQuality.Text = i18n.Word("Quality");
            BtnClose.Text = i18n.Word("Close");
        }

        private void UI_Load()
        {            
            // All three pickers share one handler, which reads every picker's current index each
            // time.
            CmbOrientation.SelectedIndexChanged += Combo_SelectedIndexChanged;
            CmbAspectRatio.SelectedIndexChanged += Combo_SelectedIndexChanged;
            CmbQuality.SelectedIndexChanged += Combo_SelectedIndexChanged;
            BtnClose.Clicked += async (Sender, Args) => await Navigation.PopModalAsync(true);

            // The factory opens the stream only when the image loads, and looks up the resource
            // name in the page's own assembly.
            ImgOverview.Source = ImageSource.FromStream(() => {
                Stream stream_screen = this.GetType().GetTypeInfo().Assembly.GetManifestResourceStream("Humanoid.Media.eiffel.jpg");
                return stream_screen; });


        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means horizontal; any other index, including -1 when nothing is selected,
            // counts as vertical.
            bool horizontal = (CmbOrientation.SelectedIndex == 0);
            String label_img = CmbOrientation.SelectedIndex == 0 ? "img_h" : "img_v";
            // Aspect index 0, or any index the checks below don't match, keeps a square ratio of
            // 1.0.
            double ratio = 1.0;
            
            if(CmbAspectRatio.SelectedIndex == 1)
                ratio = 1.33333;
            if (CmbAspectRatio.SelectedIndex == 2)
                ratio = 1.77777;
            if (CmbAspectRatio.SelectedIndex == 3)
                ratio = 1.85;
            if (CmbAspectRatio.SelectedIndex == 4)
                ratio = 2.39;

            // If the quality index matches none of 0 to 5, for example -1, both stay 0 and the
            // label shows "0 x 0 pixels".
            int width = 0;
            int height = 0;

            if(CmbQuality.SelectedIndex == 0)
            {
                Get_Resolution(480, ratio, horizontal, out width, out height);
            }
            if(CmbQuality.SelectedIndex == 1)
            {
                Get_Resolution(720, ratio, horizontal, out width, out height);
            }
            if(CmbQuality.SelectedIndex == 2)
            {
                Get_Resolution(1080, ratio, horizontal, out width, out height);
            }
            if(CmbQuality.SelectedIndex == 3)
            {
                Get_Resolution(1440, ratio, horizontal, out width, out height);
            }
            if(CmbQuality.SelectedIndex == 4)
            {
                Get_Resolution(2160, ratio, horizontal, out width, out height);
            }
            if(CmbQuality.SelectedIndex == 5)
            {
                Get_Resolution(4320, ratio, horizontal, out width, out height);
            }

            label_img += String.Format("_{0}_{1}_{2}", Math.Round(ratio,2), width, height).Replace(',', '.');
            LblResolutionValue.Text = String.Format("{0} x {1} pixels", width, height);
        }

        /// <summary>
        /// Size is the short side and ratio multiplies the long side; Convert.ToInt32 rounds, so
        /// 1080 at 1.77777 gives 1919.99 and becomes 1920, and horizontal yields 1920 x 1080 while
        /// vertical yields 1080 x 1920.
        /// </summary>
        private void Get_Resolution(int size, double ratio, bool horizontal, out int o_width, out int o_height)
        {
            if (horizontal)
            {
                o_height = size;
                o_width = Convert.ToInt32(size * ratio);
            }
            else
            {
                o_width = size;
                o_height = Convert.ToInt32(size * ratio);
            }            
        }
        
	}
}
