/*
 * Checks the app's helper rules without driving any screen: fraction simplification, unit and
 * length math, colour interpolation, English and French wording, and the cabinet list's JSON
 * output. Each test calls a helper directly and compares the result with fixed values. French
 * results are taken inside InFrench from the shared phone session.
 */
using System.Collections.Generic;
using Humanoid.DTO;
using Humanoid.Factory;
using Humanoid.Language;
using Humanoid.Tools;
using Newtonsoft.Json;
using SkiaSharp;
using Xunit;
using static Humanoid.Tests.PhoneSession;

namespace Humanoid.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Each value maps to the simplest fraction within 0.005. For example, 16/9 is 1.7778,
        /// which is 0.0022 off 1.78, and 4/3 and 5/3 are each 0.0033 off 1.33 and 1.67.
        /// </summary>
        [Theory]
        [InlineData(1.78, "16/9")]
        [InlineData(1.33, "4/3")]
        [InlineData(1.67, "5/3")]
        [InlineData(2, "2/1")]
        [InlineData(0.5, "1/2")]
        public void Fraction_IsTheSimplestWithinHalfAHundredth(double value, string expected)
        {
            Assert.Equal(expected, new Fraction(value).ToString());
        }

        [Fact]
        public void MathTools_ConvertsAndMeasures()
        {
            // 50.8 mm is exactly two inches at 25.4 mm per inch, and 3-4-5 is a right triangle;
            // both are compared to nine decimals.
            Assert.Equal(2, MathTools.MillimeterToInch(50.8), 9);
            Assert.Equal(5, MathTools.Pythagoras_Hypotenuse(3, 4), 9);
        }

        [Fact]
        public void SkColorTools_GoesChannelByChannelFromTheFirstColorToTheSecond()
        {
            var from = new SKColor(170, 204, 120, 255);
            var to = new SKColor(126, 200, 160, 55);

            Assert.Equal(from, SkColorTools.Interpolate(from, to, 0));
            // Halfway is the midpoint of each channel: red (170+126)/2 = 148, green 202, blue 140,
            // and alpha (255+55)/2 = 155.
            Assert.Equal(new SKColor(148, 202, 140, 155), SkColorTools.Interpolate(from, to, 0.5));
            Assert.Equal(to, SkColorTools.Interpolate(from, to, 1));
        }

        [Fact]
        public void I18n_InEnglish_KeepsTheWordAndShortensIt()
        {
            Assert.Equal("Width (in m)", i18n.Word("Width (in m)"));
            // Short keeps the first three letters and adds a dot, while First keeps only the first
            // letter.
            Assert.Equal("Wid.", i18n.Word("Width", i18n.LanguageType.Short));
            Assert.Equal("W", i18n.Word("Width", i18n.LanguageType.First));
            Assert.Equal("Front and rear", i18n.Word(CabinetMaintenance.FrontAndRear));
            Assert.Equal("Indoor", i18n.Word(CabinetType.Indoor));
            Assert.Equal("Retop", i18n.Word(CabinetBrand.Retop));
            Assert.Equal("File doesn't exist!", i18n.ContainsWord("File doesn't exist!"));
        }

        [Fact]
        public void I18n_InFrench_TranslatesKnownWordsOnly()
        {
            Assert.Equal("Largeur (en m)", InFrench(() => i18n.Word("Width (in m)")));
            Assert.Equal("Lar.", InFrench(() => i18n.Word("Width", i18n.LanguageType.Short)));
            // A word with no French entry comes back unchanged in English.
            Assert.Equal("Settings", InFrench(() => i18n.Word("Settings")));
            Assert.Equal("Par l'arrière", InFrench(() => i18n.Word(CabinetMaintenance.Rear)));
            Assert.Equal("Extérieur", InFrench(() => i18n.Word(CabinetType.Outdoor)));
            // ContainsWord replaces a known English phrase inside a longer text, so a
            // half-translated sentence comes out fully French.
            Assert.Equal("Le fichier n'existe pas !", InFrench(() => i18n.ContainsWord("Le fichier doesn't exist!")));
        }

        [Fact]
        public void CabinetList_SerializesEveryCabinetAsJson()
        {
            List<Cabinet> cabinets = JsonConvert.DeserializeObject<List<Cabinet>>(CabinetFactory.GetJson());

            Assert.Equal(CabinetFactory.Get().Count, cabinets.Count);
            // Index 3 of the factory list is checked after the round trip, so its order, enum
            // value and image array all survive the JSON.
            Assert.Equal("INDOOR J2", cabinets[3].Name);
            Assert.Equal(CabinetMaintenance.FrontAndRear, cabinets[3].Maintenance);
            Assert.Equal(2, cabinets[3].ImageMx.Length);
        }
    }
}
