/*
 * Holds the catalogue data for one LED cabinet model as settable properties with no validation.
 * Any field may be null, zero or its enum's Unknown value until set. ToString builds a display
 * label from Name and the localized word for Type, such as "INDOOR R1.2" followed by the
 * translated indoor word in parentheses.
 */
using System;
using Humanoid.Language;

namespace Humanoid.DTO
{
    public class Cabinet
    {
        public string Name { get; set; }

        public CabinetBrand Brand { get; set; }

        public string RealName { get; set; }

        public CabinetType Type { get; set; }

        public double Pitch { get; set; }

        public double LedBoardWidth { get; set; }

        public double LedBoardHeight { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Depth { get; set; }

        public double Weight { get; set; }

        public string LedType { get; set; }

        public int AveragePowerConsumption { get; set; }

        public int MaxPowerConsumption { get; set; }

        public int Brightness { get; set; }

        public int RefreshRate { get; set; }

        public int GrayScale { get; set; }

        public string ProtectionLevel { get; set; }

        public CabinetMaintenance Maintenance { get; set; }

        public double CabinetPrice { get; set; }


        public double ScreenPrice { get; set; }

        public Uri Image { get; set; }
        public Uri[] ImageMx { get; set; }

        /// <summary>
        /// The type text comes from i18n.Word. A null Name leaves the slot before the parenthesis
        /// empty, because String.Format treats a null argument as an empty string.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} ({1})", Name, i18n.Word(Type));
        }
    }
}
