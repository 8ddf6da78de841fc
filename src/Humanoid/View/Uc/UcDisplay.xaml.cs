/*
 * Sizes an LED wall built from identical cabinets and draws a scaled preview of it on a Skia
 * canvas. A caller passes a cabinet model and the wanted wall size in millimetres to UpdateValues,
 * which stores them, marks the control as started and asks for a repaint. The paint handler then
 * does all the work: it counts whole cabinets, derives resolution, ratio, diagonal, weight, power
 * and price, and draws one tinted tile per cabinet, scaled to fit the available screen space. It
 * also overlays a scale figure and writes the results as text into the shared DTO.TheScreen.Screen
 * object.
 */
using System;
using System.Linq;
using System.Reflection;
using Humanoid.Language;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Humanoid.View.Uc
{
    [ContentProperty("ContainerContent")]
	public partial class UcDisplay : ContentView 
	{
        private DTO.Cabinet _cabinet = new DTO.Cabinet();
        /// <summary>
        /// Wanted wall size in millimetres. The 5000 defaults apply only until UpdateValues
        /// replaces them.
        /// </summary>
        private int _requested_width = 5000;
        private int _requested_height = 5000;
        /// <summary>
        /// A fixed French culture formats the price and consumption strings, so digit grouping does
        /// not depend on the device culture.
        /// </summary>
        System.Globalization.CultureInfo _ci = new System.Globalization.CultureInfo("fr-FR");

        public enum DisplaySizeType
        {
            ModeA = 1,
            ModeB = 2
        }

        /// <summary>
        /// Stays false until UpdateValues runs, so any paint that happens before data arrives draws
        /// nothing.
        /// </summary>
        private bool _is_started = false;
        private DisplaySizeType _display_size = DisplaySizeType.ModeA;

		public UcDisplay ()
		{
			InitializeComponent ();
            UI_Load();
		}

        /// <summary>
        /// Read only at paint time. Changing it does not invalidate the canvas, so the new mode
        /// shows on the next repaint.
        /// </summary>
        public DisplaySizeType DisplaySize
        {
            get
            {
                return _display_size;
            }
            set
            {
                _display_size = value;
            }
        }

        /// <summary>
        /// _is_started is set before InvalidateSurface, so the paint this triggers computes with
        /// the new values.
        /// </summary>
        public void UpdateValues(DTO.Cabinet cabinet, int requested_width, int requested_height)
        {
            _cabinet = cabinet;
            _requested_width = requested_width;
            _requested_height = requested_height;

            _is_started = true;

            TheCanvasView.InvalidateSurface();
        }

        private void UI_Load()
        {
            this.TheCanvasView.PaintSurface += TheCanvasView_PaintSurface;

            this.TheCanvasViewTapGestureRecognizer.Tapped += (Sender, Args) =>
            {
            };
        }

        /// <summary>
        /// Runs on every repaint. It clears and redraws the canvas, then overwrites every info
        /// string on DTO.TheScreen.Screen, so those strings change only after a paint. Lengths are
        /// in millimetres, and areas are in mm² until divided by 1,000,000 for display.
        /// </summary>
        private void TheCanvasView_PaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
        {
            if(_is_started == false)
            {
                return;
            }

            if (_cabinet == null)
            {
                return;
            }
            // marge
            double margin_x = 0;
            double margin_y = 0;

            // dimension maximale
            int max_display_width = Convert.ToInt32(App.ScreenSizeWoDensityResize.Width);
            int max_display_height = Convert.ToInt32(App.ScreenSizeWoDensityResize.Width);

            // ModeB uses a square bound of the screen height divided by 2.3. For example, a height
            // of 920 gives 400 for both sides.
            if (_display_size == DisplaySizeType.ModeB)
            {
                max_display_width = Convert.ToInt32(App.ScreenSizeWoDensityResize.Height / 2.3);
                max_display_height = Convert.ToInt32(App.ScreenSizeWoDensityResize.Height / 2.3);
            }

            // caractéristiques du meuble
            double dot_pitch = _cabinet.Pitch; // 3.91;
            double cabinet_width = _cabinet.Width; // 960.0;
            double cabinet_height = _cabinet.Height; // 540.0;
            double cabinet_weight = _cabinet.Weight; // 18.0;
            double cabinet_average_power_consumption = _cabinet.AveragePowerConsumption; //40.0;
            double cabinet_max_power_consumption = _cabinet.MaxPowerConsumption; // 120.0;

            // dimensionnement de l'écran
            double screen_width_cabinet_count = Math.Floor(_requested_width / cabinet_width);
            double screen_height_cabinet_count = Math.Floor(_requested_height/ cabinet_height);
            // Only whole cabinets count. A 5000 x 5000 request with a 960 x 540 cabinet gives
            // Floor values of 5 across and 9 down, which is 45 cabinets.
            double cabinet_total = screen_width_cabinet_count * screen_height_cabinet_count;

            // dimensionnement du meuble
            double cabinet_width_k = Math.Floor(cabinet_width / dot_pitch);
            // Dots per cabinet side are the side length over the pitch, rounded down. With a pitch
            // of 3.91, 960 gives 245 and 540 gives 138.
            double cabinet_height_k = Math.Floor(cabinet_height / dot_pitch);

            // résolution de l'écran
            double screen_width_k = cabinet_width_k * screen_width_cabinet_count;
            // In the example this gives 245 x 5 = 1225 by 138 x 9 = 1242 dots.
            double screen_height_k = cabinet_height_k * screen_height_cabinet_count;

            // ratio
            double screen_ratio_k = Math.Round((screen_width_k / screen_height_k), 2);
            // The ratio is rounded to two decimals before the fraction is built: 1225 / 1242
            // becomes 0.99.
            string screen_ratio_fraction = new Tools.Fraction(screen_ratio_k).ToString();

            // dimension réelle en mm
            double screen_width = screen_width_cabinet_count * cabinet_width;
            // The real size snaps down to whole cabinets, giving 4800 x 4860 mm instead of the
            // 5000 x 5000 requested.
            double screen_height = screen_height_cabinet_count * cabinet_height;

            // dimension réelle en m²
            double screen_area = screen_width * screen_height;

            // diagonale de l'écran en pouces
            double screen_diagonal = Tools.MathTools.MillimeterToInch(Tools.MathTools.Pythagoras_Hypotenuse(screen_height, screen_width));

            // poids total de l'écran
            double screen_weight = cabinet_weight * cabinet_total;

            // consommation électrique
            double screen_average_power_consumption = Math.Floor((cabinet_average_power_consumption * screen_area) / 1000000);
            // The cabinet power values are multiplied by the area in m². For example, 40 x 23.328
            // = 933.12 floors to 933 W, and 120 gives 2799 W.
            double screen_max_power_consumption = Math.Floor((cabinet_max_power_consumption * screen_area) / 1000000);

            // The bound divided by the cabinet count gives the room available for one tile. A 400
            // bound gives 400 / 5 = 80 across and 400 / 9, floored, 44 down.
            double max_screen_width_cabinet_count = Math.Floor(max_display_width / screen_width_cabinet_count);
            double max_screen_height_cabinet_count = Math.Floor(max_display_height / screen_height_cabinet_count);

            // calcul du prix
            double screen_price = Math.Round((cabinet_total * _cabinet.CabinetPrice) + _cabinet.ScreenPrice, 2);
            double workforce_time = 20;
            double workforce_price = 5000;

            // The screen price is cabinets times CabinetPrice plus ScreenPrice, rounded to two
            // decimals. The fixed workforce price of 5000 is then added.
            double total_price = screen_price + workforce_price;

            // screen size (in cabinet count) that allow maximum size display
            double max_screen_width_cabinet_count_for_max_display = max_screen_width_cabinet_count;
            // Candidate 1 keeps the width-limited tile and takes its height from the cabinet's
            // proportions: 80 / 960 x 540 = 45.
            double max_screen_height_cabinet_count_for_max_display = (max_screen_width_cabinet_count / cabinet_width) * cabinet_height;

            // screen dimension in dot for max display
            double max_screen_width_dot_count_for_max_display = max_screen_width_cabinet_count_for_max_display * screen_width_cabinet_count;
            // Candidate 1 draws 80 x 5 = 400 wide by 45 x 9 = 405 high.
            double max_screen_height_dot_count_for_max_display = max_screen_height_cabinet_count_for_max_display * screen_height_cabinet_count;


            // screen size (in cabinet count) that allow maximum size display
            double max_screen_width_cabinet_count_for_max_display2 = (max_screen_height_cabinet_count / cabinet_height) * cabinet_width;
            // Candidate 2 keeps the height-limited 44 and derives a width of about 78.2, which
            // gives a wall of about 391 x 396.
            double max_screen_height_cabinet_count_for_max_display2 = max_screen_height_cabinet_count;

            // screen dimension in dot for max display
            double max_screen_width_dot_count_for_max_display2 = max_screen_width_cabinet_count_for_max_display2 * screen_width_cabinet_count;
            double max_screen_height_dot_count_for_max_display2 = max_screen_height_cabinet_count_for_max_display2 * screen_height_cabinet_count;

            bool max_display_fit_1 = true;

            // A candidate fits only if both of its sides stay within the bounds. In the example,
            // candidate 1 is 405 high against 400, so it is dropped.
            if (max_screen_height_dot_count_for_max_display > max_display_height || max_screen_width_dot_count_for_max_display > max_display_width)
            {
                max_display_fit_1 = false;
            }

            bool max_display_fit_2 = true;

            if (max_screen_height_dot_count_for_max_display2 > max_display_height || max_screen_width_dot_count_for_max_display2 > max_display_width)
            {
                max_display_fit_2 = false;
            }

            double final_screen_height_cabinet_count_for_max_display = 0;
            double final_screen_width_cabinet_count_for_max_display = 0;

            // When both candidates fit, the larger drawn area wins, and equal areas go to
            // candidate 2. If neither fits, the final tile sizes stay 0.
            if (max_display_fit_1 && max_display_fit_2)
            {
                if ((max_screen_height_dot_count_for_max_display * max_screen_width_dot_count_for_max_display) > (max_screen_height_dot_count_for_max_display2 * max_screen_width_dot_count_for_max_display2))
                {
                    max_display_fit_2 = false;
                }
                else
                {
                    max_display_fit_1 = false;
                }
            }

            if (max_display_fit_1 == true)
            {
                final_screen_height_cabinet_count_for_max_display = max_screen_height_cabinet_count_for_max_display;
                final_screen_width_cabinet_count_for_max_display = max_screen_width_cabinet_count_for_max_display;
            }

            if (max_display_fit_2 == true)
            {
                final_screen_height_cabinet_count_for_max_display = max_screen_height_cabinet_count_for_max_display2;
                final_screen_width_cabinet_count_for_max_display = max_screen_width_cabinet_count_for_max_display2;
            }

            // dimension en pixel de l'écran
            double k_height = final_screen_height_cabinet_count_for_max_display * screen_height_cabinet_count;
            double k_width = final_screen_width_cabinet_count_for_max_display * screen_width_cabinet_count;

            // fond
            var theCanvas = e.Surface.Canvas;
            theCanvas.Clear();

            var backgroundColor = new SKColor(0, 0, 0, 0);
            SKColor color1 = new SKColor(170, 204, 120, 255);
            SKColor color2 = new SKColor(125, 200, 167, 255);
            int border = 1;
            // Each tile is 1 unit smaller than the step between tiles, which leaves a one-unit gap
            // between neighbours.
            float width = Convert.ToSingle(final_screen_width_cabinet_count_for_max_display - border);
            float height = Convert.ToSingle(final_screen_height_cabinet_count_for_max_display - border);

            for (int j = 0; j < screen_height_cabinet_count; j++)
            {
                float y = Convert.ToSingle(margin_y + (j * (height + border)));
                // The row index over the row count sets a gradient position that never reaches 1.
                // With 9 rows, the last row gets 0.89.
                double pourcentage_h = Math.Round((j / screen_height_cabinet_count), 2);
                var color = Tools.SkColorTools.Interpolate(color1, color2, pourcentage_h);
                using SKPaint paint_rect = new SKPaint()
                {
                    Style = SKPaintStyle.Fill,
                    Color = color,
                    StrokeWidth = 1
                };

                for (int i = 0; i < screen_width_cabinet_count; i++)
                {
                    float x = Convert.ToSingle(margin_x + (i * (width + border)));

                    theCanvas.DrawRect(new SKRect(x, y, x + width, y + height), paint_rect);
                }
            }

            // centre icon
            if (cabinet_total > 0)
            {
                // Only reached with at least one cabinet, so screen_height and screen_width are
                // non-zero here. The figure's size is canvas units per millimetre times 1800 and
                // 700. In the example, 396 x 1800 / 4860 gives about 147, and 391.1 x 700 / 4800
                // gives about 57.
                int image_height = Convert.ToInt32(k_height * 1800 / screen_height);
                int image_width = Convert.ToInt32(k_width * 700 / screen_width);

                // Puts the figure's bottom 2 units above the drawn wall's lower edge and 2 units
                // in from the left.
                float display_top_margin = Convert.ToSingle(k_height - image_height - 2);
                int display_left_margin = 2;

                System.Reflection.Assembly assembly = GetType().GetTypeInfo().Assembly;

                string resourceID1 = "Humanoid.Media.man.png";
                string resourceID2 = "Humanoid.Media.eiffel.jpg";
                using var stream1 = assembly.GetManifestResourceStream(resourceID1);
                using var stream2 = assembly.GetManifestResourceStream(resourceID2);

                using SKBitmap source_image = SKBitmap.Decode(stream1);

                // resize bitmap
                using var resized_image = new SKBitmap(new SKImageInfo(image_width, image_height));

                // Box resampling produces a bitmap of exactly the computed size, which then fills
                // a rectangle of that same size.
                SKBitmap.Resize(resized_image, source_image, SKBitmapResizeMethod.Box);

                theCanvas.DrawBitmap(resized_image, new SKRect(display_left_margin, display_top_margin, display_left_margin + image_width, (display_top_margin + image_height)), null);
            }

            // (width meter) x (height meter)
            DTO.TheScreen.Screen.SizeInfos = string.Format("{0} ({1}) x {2} ({3}) m", Math.Round((screen_width / 1000), 2), i18n.Word("Width",i18n.LanguageType.First), Math.Round((screen_height / 1000), 2), i18n.Word("Height", i18n.LanguageType.First));

            // nombre total de m²
            DTO.TheScreen.Screen.AreaInfos = string.Format("{0}: {1} m²", i18n.Word("Area", i18n.LanguageType.First), Math.Round(screen_area / 1000000, 2));

            // points/pixels
            DTO.TheScreen.Screen.ResolutionInfos = string.Format("{0} x {1} p", screen_width_k, screen_height_k);

            // diagonale
            DTO.TheScreen.Screen.DiagonalInfos = string.Format("{0}: {1}''", i18n.Word("Diagonal", i18n.LanguageType.First), screen_diagonal);

            // ratio
            DTO.TheScreen.Screen.RatioInfos = string.Format("{0}: {1}e ({2})", i18n.Word("Ratio", i18n.LanguageType.First), screen_ratio_fraction, screen_ratio_k );

            // poid
            DTO.TheScreen.Screen.WeightInfos = string.Format("{0}: {1} Kg", i18n.Word("Weight", i18n.LanguageType.First), screen_weight.ToString("N0"));

            // consommation (moyenne et max en W)
            DTO.TheScreen.Screen.ConsumptionInfos = string.Format("{0}: {1} W({2}) {3} W({4})", i18n.Word("Consumption"), screen_average_power_consumption.ToString("N0",_ci), i18n.Word("avg"), screen_max_power_consumption.ToString("N0", _ci), i18n.Word("max"));

            // (w*h) meuble(s)
            DTO.TheScreen.Screen.CabinetTotalInfos = string.Format("{0} {1} ({2}{3} x {4}{5})", cabinet_total, i18n.Word("cabinets"), screen_width_cabinet_count, i18n.Word("Width", i18n.LanguageType.First), screen_height_cabinet_count, i18n.Word("Height",i18n.LanguageType.First));

            // nom du modèle
            DTO.TheScreen.Screen.CabinetNameInfos = string.Format("{0}", _cabinet.Name);

            // pitch du modèle
            DTO.TheScreen.Screen.CabinetPitchInfos = string.Format("{0} : {1}", i18n.Word("Pitch"), _cabinet.Pitch);

            // résolution (en cm) d'un meuble
            DTO.TheScreen.Screen.CabinetResolutionInfos = string.Format("{0} ({1}) x {2} ({3}) cm",Math.Round(cabinet_width / 10,2), i18n.Word("Width", i18n.LanguageType.First),Math.Round(cabinet_height / 10,2), i18n.Word("Height", i18n.LanguageType.First));

            // prix de l'écran
            DTO.TheScreen.Screen.ScreenPriceInfos = string.Format("{0} €", screen_price.ToString("N0",_ci));

            // main d\'oeuvre (temps)
            DTO.TheScreen.Screen.WorkforceTimeInfos = string.Format("{0} {1}", workforce_time, i18n.Word("hours"));

            // main d\'oeuvre (prix)
            DTO.TheScreen.Screen.WorkforcePriceInfos = string.Format("{0} €", workforce_price.ToString("N0", _ci));

            // prix total
            DTO.TheScreen.Screen.TotalPriceInfos = string.Format("{0} €", total_price.ToString("N0", _ci));
        }
    }
}
