/*
 * Drives the app from launch through the phone session. Run replays the given commands starting
 * from the main page and returns the page that results. The page's first line names the screen,
 * and its later lines read "control: text". The Phone collection keeps these tests from running in
 * parallel with other tests in the same collection.
 */
using Xunit;
using static Humanoid.Tests.PhoneSession;

namespace Humanoid.Tests
{
    [Collection("Phone")]
    public class StartTests
    {
        [Fact]
        public void Start_ShowsMainWithItsSixTiles()
        {
            string[] page = Run();

            Assert.Equal("Main", page[0]);
            // The lines from index 4 on are the six tiles, in screen order.
            Assert.Equal(new[] { "BtnCatalog: Catalog", "BtnScreenLED: LED Screen", "BtnPortfolio: Portfolio", "BtnScreenLED2: LED Screen 2", "BtnContact: Contact", "BtnSettings: Settings" }, page[4..]);
        }

        [Fact]
        public void Documentation_ShowsTheSheetOfTheSelectedCabinet()
        {
            string[] page = Run("tap BtnScreenLED", "tap BtnCabinetDocumentation");

            Assert.Equal("ScrDocumentation", page[0]);
            Assert.Contains("TsCabinet: INDOOR R1.2 (Indoor)", page);
            Assert.Contains("LblPitchValue: 1.26", page);
            Assert.Contains("LblLedBoardSizeValue: 152 x 171", page);
            Assert.Contains("LblUnitSizeValue: 608 x 342 x 75", page);
            Assert.Contains("LblAveragePowerValue: 280", page);
            Assert.Contains("LblMaintenanceValue: Front and rear", page);
            // Closing the sheet goes back to ScrDisplay, the screen that BtnScreenLED opened,
            // rather than to Main.
            Assert.Equal("ScrDisplay", Run("tap BtnScreenLED", "tap BtnCabinetDocumentation", "tap BtnClose")[0]);
        }

        [Fact]
        public void French_TheTilesAndTheSheetReadInFrench()
        {
            Assert.Contains("BtnCatalog: Catalogue", InFrench(() => Run()));

            // BtnScreenLED2 reaches the same selected cabinet as BtnScreenLED, so this sheet
            // matches the English one.
            string[] page = InFrench(() => Run("tap BtnScreenLED2", "tap BtnCabinetDocumentation"));

            Assert.Contains("TsCabinet: INDOOR R1.2 (Intérieur)", page);
            // French formats the pitch with a decimal comma, so it reads 1,26 where English shows
            // 1.26.
            Assert.Contains("LblPitchValue: 1,26", page);
            Assert.Contains("LblLedBoardSize: Taille de la carte LED (mm)", page);
            Assert.Contains("TsPowerConsumption: Consommation électrique", page);
            Assert.Contains("LblMaintenanceValue: Avant et arrière", page);
            Assert.Contains("BtnClose: Fermer", page);
        }
    }
}
