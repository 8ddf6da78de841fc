/*
 * Supplies a fixed, hard-coded catalogue of fifteen Retop cabinet models, either as a collection
 * of Cabinet objects or as a JSON string of the same data. GetJson calls Get and serializes its
 * result, so both paths carry the same entries in the same order. Nothing is cached or shared
 * between calls: each call rebuilds every object from literals. Edits to one returned collection
 * or its cabinets never reach later callers, and changing a model means editing its initializer
 * below.
 */
using System;
using System.Collections.ObjectModel;
using Humanoid.DTO;
using Newtonsoft.Json;

namespace Humanoid.Factory
{
    public static class CabinetFactory
    {
        /// <summary>
        /// With Json.NET's stock settings the result is a JSON array of objects in Get's order.
        /// Enum properties come out as numbers, so Brand Retop becomes 1000, Type Outdoor becomes 2
        /// and Maintenance FrontAndRear becomes 3, and Uri properties come out as their strings.
        /// Any exception thrown while Get builds the list propagates out of this method as well.
        /// </summary>
        public static string GetJson()
        {
            return JsonConvert.SerializeObject(Get());
        }

        /// <summary>
        /// Returns a new collection on each call, filled in a fixed order: eight indoor models by
        /// series, then seven outdoor ones. Insertion order is the only ordering, and nothing sorts
        /// by Pitch or price, so a new entry appears wherever its Add call is placed.
        /// </summary>
        public static ObservableCollection<Cabinet> Get()
        {
            // The collection raises change notifications, but no handler can be attached before
            // this method returns, so the Add calls below notify no one.
            var list = new ObservableCollection<Cabinet>();

            // Width 608 is 4 × LedBoardWidth 152, and Height 342 is 2 × LedBoardHeight 171. The
            // three R models differ only in Name, RealName, Pitch, LedType and CabinetPrice, which
            // is 800, 650 and 500 in turn. They also reuse the same image addresses, so giving one
            // of them its own picture means changing its own Uri values.
            list.Add(new Cabinet
            {
                Name = "INDOOR R1.2",
                Pitch = 1.26,
                Brand = CabinetBrand.Retop,
                RealName = "R1.2",
                Type = CabinetType.Indoor,
                LedBoardWidth = 152,
                LedBoardHeight = 171,
                Width = 608,
                Height = 342,
                Depth = 75,
                Weight = 8,
                LedType = "SMD0808",
                AveragePowerConsumption = 280,
                MaxPowerConsumption = 800,
                Brightness = 800,
                GrayScale = 14,
                RefreshRate = 3000,
                ProtectionLevel = "IP30",
                CabinetPrice = 800,
                ScreenPrice = 8000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt1.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_1.jpg") }
            });

            // Same as R1.2 except for Name, RealName, Pitch 1.583, LedType and CabinetPrice 650.
            // ScreenPrice stays at 8000 across all three R models, so it does not move with the
            // cabinet price.
            list.Add(new Cabinet
            {
                Name = "INDOOR R1.5",
                Pitch = 1.583,
                Brand = CabinetBrand.Retop,
                RealName = "R1.5",
                Type = CabinetType.Indoor,
                LedBoardWidth = 152,
                LedBoardHeight = 171,
                Width = 608,
                Height = 342,
                Depth = 75,
                Weight = 8,
                LedType = "SMD1010",
                AveragePowerConsumption = 280,
                MaxPowerConsumption = 800,
                Brightness = 800,
                GrayScale = 14,
                RefreshRate = 3000,
                ProtectionLevel = "IP30",
                CabinetPrice = 650,
                ScreenPrice = 8000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt1.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_1.jpg") }
            });

            // Each new Uri parses its string when Get runs. A malformed literal in any entry
            // throws UriFormatException and makes Get and GetJson fail for the whole list, not
            // only for that model.
            list.Add(new Cabinet
            {
                Name = "INDOOR R1.9",
                Pitch = 1.9,
                Brand = CabinetBrand.Retop,
                RealName = "R1.9",
                Type = CabinetType.Indoor,
                LedBoardWidth = 152,
                LedBoardHeight = 171,
                Width = 608,
                Height = 342,
                Depth = 75,
                Weight = 8,
                LedType = "SMD1010",
                AveragePowerConsumption = 280,
                MaxPowerConsumption = 800,
                Brightness = 800,
                GrayScale = 14,
                RefreshRate = 3000,
                ProtectionLevel = "IP30",
                CabinetPrice = 500,
                ScreenPrice = 8000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt1.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt1_1.jpg") }
            });

            // Starts the J series, which uses 250 by 250 boards in a 500 by 500 cabinet, 2 × 250
            // each way. J2, J3 and J4 carry identical values apart from Name, RealName and Pitch,
            // including both prices, so price alone cannot tell them apart.
            list.Add(new Cabinet
            {
                Name = "INDOOR J2",
                Pitch = 2.84,
                Brand = CabinetBrand.Retop,
                RealName = "J2",
                Type = CabinetType.Indoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 500,
                Depth = 80,
                Weight = 7.5,
                LedType = "SMD2020",
                AveragePowerConsumption = 240,
                MaxPowerConsumption = 650,
                Brightness = 1000,
                GrayScale = 14,
                RefreshRate = 2000,
                ProtectionLevel = "IP40",
                CabinetPrice = 350,
                ScreenPrice = 5500,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt2.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt2_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt2_1.jpg") }
            });

            // Pitch 3.91 also appears on F3 and L3, so Pitch alone does not identify a model; a
            // lookup needs Name, RealName or Type alongside it.
            list.Add(new Cabinet
            {
                Name = "INDOOR J3",
                Pitch = 3.91,
                Brand = CabinetBrand.Retop,
                RealName = "J3",
                Type = CabinetType.Indoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 500,
                Depth = 80,
                Weight = 7.5,
                LedType = "SMD2020",
                AveragePowerConsumption = 240,
                MaxPowerConsumption = 650,
                Brightness = 1000,
                GrayScale = 14,
                RefreshRate = 2000,
                ProtectionLevel = "IP40",
                CabinetPrice = 350,
                ScreenPrice = 5500,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt2.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt2_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt2_1.jpg") }
            });

            // Last J entry; it shares Pitch 4.81 with F4 and L4, and its image addresses with J2
            // and J3.
            list.Add(new Cabinet
            {
                Name = "INDOOR J4",
                Pitch = 4.81,
                Brand = CabinetBrand.Retop,
                RealName = "J4",
                Type = CabinetType.Indoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 500,
                Depth = 80,
                Weight = 7.5,
                LedType = "SMD2020",
                AveragePowerConsumption = 240,
                MaxPowerConsumption = 650,
                Brightness = 1000,
                GrayScale = 14,
                RefreshRate = 2000,
                ProtectionLevel = "IP40",
                CabinetPrice = 350,
                ScreenPrice = 5500,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt2.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt2_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt2_1.jpg") }
            });

            // Compared with J3, F3 doubles Height to 1000, which is 4 × 250, and sets Weight 13,
            // RefreshRate 1200, IP30, and prices of 320 and 5000. Its Maintenance is Front, the
            // only entry in this list that is not FrontAndRear.
            list.Add(new Cabinet
            {
                Name = "INDOOR F3",
                Pitch = 3.91,
                Brand = CabinetBrand.Retop,
                RealName = "F3",
                Type = CabinetType.Indoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 1000,
                Depth = 80,
                Weight = 13,
                LedType = "SMD2020",
                AveragePowerConsumption = 240,
                MaxPowerConsumption = 650,
                Brightness = 1000,
                GrayScale = 14,
                RefreshRate = 1200,
                ProtectionLevel = "IP30",
                CabinetPrice = 320,
                ScreenPrice = 5000,
                Maintenance = CabinetMaintenance.Front,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt4.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt4_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt4_1.jpg") }
            });

            // Matches F3 field for field except for Name, RealName, Pitch 4.81 and Maintenance
            // FrontAndRear, so filtering on Maintenance splits the two F models.
            list.Add(new Cabinet
            {
                Name = "INDOOR F4",
                Pitch = 4.81,
                Brand = CabinetBrand.Retop,
                RealName = "F4",
                Type = CabinetType.Indoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 1000,
                Depth = 80,
                Weight = 13,
                LedType = "SMD2020",
                AveragePowerConsumption = 240,
                MaxPowerConsumption = 650,
                Brightness = 1000,
                GrayScale = 14,
                RefreshRate = 1200,
                ProtectionLevel = "IP30",
                CabinetPrice = 320,
                ScreenPrice = 5000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt4.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt4_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt4_1.jpg") }
            });

            // First Outdoor entry, so ToString appends the localized outdoor word and JSON carries
            // Type as 2. ProtectionLevel is free text holding two ratings separated by a slash, so
            // it cannot be compared or parsed as a single rating.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR L3",
                Pitch = 3.91,
                Brand = CabinetBrand.Retop,
                RealName = "L3",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 1000,
                Depth = 80,
                Weight = 7.5,
                LedType = "SMD2727",
                AveragePowerConsumption = 280,
                MaxPowerConsumption = 800,
                Brightness = 5000,
                GrayScale = 14,
                RefreshRate = 1920,
                ProtectionLevel = "IP65/IP54",
                CabinetPrice = 250,
                ScreenPrice = 4000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rte4.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte4_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte4_1.jpg") }
            });

            // Identical to L3 and L5 apart from Name, RealName and Pitch; Width 500 and Height
            // 1000 are 2 and 4 times the 250 board size.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR L4",
                Pitch = 4.81,
                Brand = CabinetBrand.Retop,
                RealName = "L4",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 1000,
                Depth = 80,
                Weight = 7.5,
                LedType = "SMD2727",
                AveragePowerConsumption = 280,
                MaxPowerConsumption = 800,
                Brightness = 5000,
                GrayScale = 14,
                RefreshRate = 1920,
                ProtectionLevel = "IP65/IP54",
                CabinetPrice = 250,
                ScreenPrice = 4000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rte4.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte4_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte4_1.jpg") }
            });

            // Pitch 5.95 is the largest in the L series. Brightness 5000, RefreshRate 1920 and the
            // power figures are int properties, so fractional values cannot be stored in them.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR L5",
                Pitch = 5.95,
                Brand = CabinetBrand.Retop,
                RealName = "L5",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 250,
                LedBoardHeight = 250,
                Width = 500,
                Height = 1000,
                Depth = 80,
                Weight = 7.5,
                LedType = "SMD2727",
                AveragePowerConsumption = 280,
                MaxPowerConsumption = 800,
                Brightness = 5000,
                GrayScale = 14,
                RefreshRate = 1920,
                ProtectionLevel = "IP65/IP54",
                CabinetPrice = 250,
                ScreenPrice = 4000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rte4.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte4_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte4_1.jpg") }
            });

            // Opens the T series on 320 boards: Width 1280 is 4 × 320 and Height 960 is 3 × 320,
            // one row less than T10D and T16. GrayScale is 16 on this and every later entry,
            // against 14 on all earlier ones.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR T10S",
                Pitch = 10,
                Brand = CabinetBrand.Retop,
                RealName = "T10S",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 320,
                LedBoardHeight = 320,
                Width = 1280,
                Height = 960,
                Depth = 106,
                Weight = 5.5,
                LedType = "SMD3535",
                AveragePowerConsumption = 150,
                MaxPowerConsumption = 450,
                Brightness = 6000,
                GrayScale = 16,
                RefreshRate = 1920,
                ProtectionLevel = "IP65",
                CabinetPrice = 180,
                ScreenPrice = 3000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt10s.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt10s_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt10s_1.jpg") }
            });

            // Has the same Pitch 10 as T10S but a square 1280 by 1280 cabinet, a different
            // LedType, lower power figures, higher Brightness and IP54. It reuses the T10S image
            // addresses, so both models show the same pictures.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR T10D",
                Pitch = 10,
                Brand = CabinetBrand.Retop,
                RealName = "T10D",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 320,
                LedBoardHeight = 320,
                Width = 1280,
                Height = 1280,
                Depth = 106,
                Weight = 7.5,
                LedType = "DIP346",
                AveragePowerConsumption = 120,
                MaxPowerConsumption = 350,
                Brightness = 8000,
                GrayScale = 16,
                RefreshRate = 1920,
                ProtectionLevel = "IP54",
                CabinetPrice = 180,
                ScreenPrice = 3000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt10s.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt10s_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt10s_1.jpg") }
            });

            // Equal to T10D in every field except Name, RealName, Pitch 16 and Brightness 10000.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR T16",
                Pitch = 16,
                Brand = CabinetBrand.Retop,
                RealName = "T16",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 320,
                LedBoardHeight = 320,
                Width = 1280,
                Height = 1280,
                Depth = 106,
                Weight = 7.5,
                LedType = "DIP346",
                AveragePowerConsumption = 120,
                MaxPowerConsumption = 350,
                Brightness = 10000,
                GrayScale = 16,
                RefreshRate = 1920,
                ProtectionLevel = "IP54",
                CabinetPrice = 180,
                ScreenPrice = 3000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rt10s.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt10s_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rt10s_1.jpg") }
            });

            // Last entry, with Pitch 16.67 and a 500 by 1000 cabinet. LedType is set to
            // String.Empty rather than left null, so callers reading it get a non-null string
            // without a null check.
            list.Add(new Cabinet
            {
                Name = "OUTDOOR M16",
                Pitch = 16.67,
                Brand = CabinetBrand.Retop,
                RealName = "M16",
                Type = CabinetType.Outdoor,
                LedBoardWidth = 320,
                LedBoardHeight = 320,
                Width = 500,
                Height = 1000,
                Depth = 80,
                Weight = 12,
                LedType = String.Empty,
                AveragePowerConsumption = 150,
                MaxPowerConsumption = 400,
                Brightness = 10000,
                GrayScale = 16,
                RefreshRate = 1920,
                ProtectionLevel = "IP65/IP54",
                CabinetPrice = 180,
                ScreenPrice = 3000,
                Maintenance = CabinetMaintenance.FrontAndRear,
                Image = new Uri("http://203.0.113.10:8100/led.catalog/img/products/cat_rte16.jpg"),
                ImageMx = new[] { new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte16_0.jpg"), new Uri("http://203.0.113.10:8100/led.catalog/img/mx/cat_rte16_1.jpg") }
            });

            // Hands back the freshly built list. The caller owns it and may add, remove or change
            // entries without touching any shared state.
            return list;
        }
    }
}
