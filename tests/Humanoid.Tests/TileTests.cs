/*
 * Taps each remaining main tile and checks where it leads: the catalog picker, the portfolio of
 * cabinet pictures, and the contact links.
 */
using Xunit;
using static Humanoid.Tests.PhoneSession;

namespace Humanoid.Tests
{
    [Collection("Phone")]
    public class TileTests
    {
        [Fact]
        public void Catalog_PickingACabinetOpensItsDocumentation()
        {
            // Setting CmbCabinet to 3 picks the fourth cabinet, INDOOR J2, which opens its sheet
            // directly; two backs then return to Main.
            string[] page = Run("tap BtnCatalog", "set CmbCabinet 3");

            Assert.Equal(new[] { "ScrCatalog", "TsCatalog: Select a cabinet" }, Run("tap BtnCatalog")[..2]);
            Assert.Equal("ScrDocumentation", page[0]);
            Assert.Contains("TsCabinet: INDOOR J2 (Indoor)", page);
            Assert.Equal("Main", Run("tap BtnCatalog", "set CmbCabinet 3", "back", "back")[0]);
        }

        [Fact]
        public void Portfolio_ShowsThePicturesOfEachCabinetUnderItsName()
        {
            string[] page = Run("tap BtnPortfolio");

            Assert.Equal("ScrPortfolio", page[0]);
            Assert.Equal(new[] { "INDOOR R1.2", "http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_0.jpg", "http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_1.jpg" }, page[2..5]);
            Assert.Equal(new[] { "OUTDOOR M16", "http://203.0.113.10:8100/led.catalog/img/mx/cat_rte16_0.jpg", "http://203.0.113.10:8100/led.catalog/img/mx/cat_rte16_1.jpg" }, page[^3..]);
            // The page has two header lines, then fifteen cabinets, each shown as a name line
            // followed by its two picture addresses.
            Assert.Equal(2 + 15 * 3, page.Length);
        }

        [Fact]
        public void Contact_OpensTheWebsiteAndTheMail()
        {
            // An external link shows up as an "open" line at the top of the page instead of a
            // screen name.
            Assert.Equal("open http://www.contoso.example/", Run("tap BtnContact", "tap BtnWebsite")[0]);
            Assert.Equal("open mailto:contact@quotes.example", Run("tap BtnContact", "tap BtnEmail")[0]);
        }
    }
}
