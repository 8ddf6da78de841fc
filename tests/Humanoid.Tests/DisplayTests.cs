/*
 * Drives the LED screen pages through PhoneSession.Run, which starts a fresh app on every call and
 * returns only the last command's output. The tests check the summary labels, the saved canvas
 * drawing, the width and height modal, the media and quotation pages, the mail link and French
 * formatting. They belong to the "Phone" collection so that xUnit does not run them in parallel
 * with other classes in it, because the host writes static App, Device and Application state and
 * InFrench changes the current culture.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SkiaSharp;
using Xunit;
using static Humanoid.Tests.PhoneSession;

namespace Humanoid.Tests
{
    [Collection("Phone")]
    public class DisplayTests
    {
        // "INDOOR J2" (50 x 50 cm), 5 m 00 by 3 m 00
        private static readonly string[] WallOfJ2 = { "tap BtnScreenLED", "set CmbCabinet 3", "set SldWidthUnit 5", "set SldWidthSubUnit 0", "set SldHeightUnit 3", "set SldHeightSubUnit 0" };

        // numbers that UcDisplay formats in French, with that culture's group separator
        private static string Group(string text) => Regex.Replace(text, @"(\d) (\d)", "$1" + new CultureInfo("fr-FR").NumberFormat.NumberGroupSeparator + "$2");

        [Fact]
        public void LedScreen_SummaryAndDrawingFollowTheCabinetAndTheSize()
        {
            // GetTempFileName creates an empty file, which the png command overwrites through
            // File.Create.
            string file = Path.GetTempFileName();
            // The same commands run twice: once to read the labels, and once more ending with png.
            // Run keeps only the last command's output, and png prints just "saved FILE".
            string[] page = Run(WallOfJ2);
            Run(WallOfJ2.Append("png " + file).ToArray());

            Assert.Contains("CmbCabinet: INDOOR J2 (Indoor)", page);
            Assert.Contains("LblSize: 5 (W) x 3 (H) m", page);
            Assert.Contains("LblArea: A: 15 m²", page);
            // Worked figures: 10 by 6 cabinets give 1760 by 1056 pixels, so 176 pixels per cabinet
            // each way. A 5 m by 3 m wall has 15 m² and a 5/3 ratio of about 1.67.
            Assert.Contains("LblResolution: 1760 x 1056 p", page);
            Assert.Contains("LblRatio: R: 5/3e (1.67)", page);
            Assert.Contains("LblWeight: W: 450 Kg", page);
            // Group turns the space in "3 600" into fr-FR's group separator on this platform, so
            // the text matches what UcDisplay prints. Spread over 15 m², the totals are 240 W/m²
            // on average and 650 W/m² at most.
            Assert.Contains(Group("LblConsumption: Consumption: 3 600 W(avg) 9 750 W(max)"), page);
            // 5 m of 50 cm cabinets gives 10 across, and 3 m gives 6 high, 60 in all. 450 Kg over
            // 60 cabinets is 7.5 Kg each.
            Assert.Contains("LblCabinetTotal: 60 cabinets (10W x 6H)", page);
            Assert.Contains("LblCabinetResolution: 50 (W) x 50 (H) cm", page);
            using (SKBitmap drawing = SKBitmap.Decode(file))
            {
                // 10 x 6 cabinets of 108 px on a 1080 px wide canvas, the figure at the bottom left
                Assert.Equal(new SKColor(170, 204, 120), drawing.GetPixel(1000, 50));
                Assert.Equal(new SKColor(60, 60, 60), drawing.GetPixel(50, 600));
                // Six rows of 108 px end at y 648, so y 700 lies below the wall and was never
                // painted. It stays SKColors.Empty, which is fully transparent.
                Assert.Equal(SKColors.Empty, drawing.GetPixel(1000, 700));
            }
            File.Delete(file);
        }

        [Fact]
        public void LedScreen_AWallNarrowerThanOneCabinetHasNoCabinetAndStillGetsItsFiguresAndQuotation()
        {
            // Setting SldWidthUnit to 0 after 5.00 leaves a width of 0 m, so no cabinet fits
            // across and the count reads 0W x 6H. The quotation still gives a nonzero total.
            string[] page = Run(WallOfJ2.Append("set SldWidthUnit 0").ToArray());
            string[] quotation = Run(WallOfJ2.Append("set SldWidthUnit 0").Append("tap BtnScreenQuotation").ToArray());

            Assert.Equal("ScrDisplay", page[0]);
            Assert.Contains("LblSize: 0 (W) x 3 (H) m", page);
            Assert.Contains("LblCabinetTotal: 0 cabinets (0W x 6H)", page);
            Assert.Equal("ScrQuotation", quotation[0]);
            Assert.Contains(Group("LblTotalPrice: 10 500 €"), quotation);
        }

        [Fact]
        public void WidthAndHeight_TheModalSliderGivesTheNewValue()
        {
            // Each Run starts over. The first opens the width modal. The second changes width and
            // height and closes each modal with BtnClose. The third leaves the modal with the back
            // key.
            string[] modal = Run("tap BtnScreenLED", "tap BtnWidth");
            string[] page = Run("tap BtnScreenLED", "tap BtnWidth", "set SldUnit 6", "set SldSubUnit 50", "tap BtnClose", "tap BtnHeight", "set SldUnit 1", "tap BtnClose");
            string[] backKey = Run("tap BtnScreenLED", "tap BtnWidth", "set SldUnit 6", "back");

            // modal[..4] keeps the page class and the first named elements in document order.
            // 07,95 is the width before any set.
            Assert.Equal(new[] { "ModalSlider", "LblTitle: Select width", "LblOldValue: Old value : 07,95 meters", "LblValue: New value : 07,95 meters" }, modal[..4]);
            Assert.Equal("ScrDisplay", page[0]);
            Assert.Contains("BtnWidth: 06,50", page);
            Assert.Contains("SldWidthSubUnit: 50", page);
            Assert.Contains("BtnHeight: 01,55", page);
            Assert.Contains("SldHeightUnit: 1", page);
            Assert.Contains("LblSize: 6.08 (W) x 1.37 (H) m", page);
            // The back key pops the modal without pressing BtnClose, yet the width changed from
            // 07,95 to 06,95. So a value set on the slider is kept even when the modal is left
            // this way.
            Assert.Contains("BtnWidth: 06,95", backKey);
        }

        [Fact]
        public void Media_ResolutionFollowsOrientationQualityAndAspectRatio()
        {
            string[] page = Run("tap BtnScreenLED", "tap BtnInsertMedia", "set CmbOrientation 1", "set CmbQuality 4", "set CmbAspectRatio 1");

            Assert.Equal("ScrMedia", page[0]);
            Assert.Contains("LblResolutionValue: 2160 x 2880 pixels", page);
            // BtnClose on ScrMedia brings ScrDisplay back on top.
            Assert.Equal("ScrDisplay", Run("tap BtnScreenLED", "tap BtnInsertMedia", "tap BtnClose")[0]);
        }

        [Fact]
        public void Quotation_PricesTheWallAndAsksForAQuotationByMail()
        {
            string[] page = Run(WallOfJ2.Append("tap BtnScreenQuotation").ToArray());
            string[] mail = Run(WallOfJ2.Append("tap BtnScreenQuotation").Append("tap BtnTotalQuotation").ToArray());

            Assert.Equal("ScrQuotation", page[0]);
            Assert.Contains("LblCabinet: INDOOR J2", page);
            Assert.Contains("LblCabinetTotal: 60 cabinets (10W x 6H)", page);
            Assert.Contains(Group("LblScreenPrice: 26 500 €"), page);
            Assert.Contains(Group("LblWorkforcePrice: 5 000 €"), page);
            Assert.Contains(Group("LblTotalPrice: 31 500 €"), page);
            Assert.StartsWith("open mailto:contact@quotes.example?subject=Quotation%20for%20LED%20Screen", mail[0]);
            Assert.Equal("ScrDisplay", Run(WallOfJ2.Append("tap BtnScreenQuotation").Append("tap BtnClose").ToArray())[0]);
        }

        [Fact]
        public void French_TheScreenAndItsSummaryReadInFrench()
        {
            // InFrench switches the culture before the app starts, so the words and the number
            // formats are both French: 1,67 and 2,84 use commas, and width and weight are marked L
            // and P.
            string[] page = InFrench(() => Run(WallOfJ2));

            Assert.Contains("LblWidth: Largeur (en m)", page);
            Assert.Contains("TsScreenSummary: Récapitulatif de l'écran", page);
            Assert.Contains("LblSize: 5 (L) x 3 (H) m", page);
            Assert.Contains("LblRatio: R: 5/3e (1,67)", page);
            Assert.Contains("LblWeight: P: 450 Kg", page);
            Assert.Contains(Group("LblConsumption: Consommation: 3 600 W(moy) 9 750 W(max)"), page);
            Assert.Contains("LblCabinetPitch: Pitch : 2,84", page);
        }
    }
}
