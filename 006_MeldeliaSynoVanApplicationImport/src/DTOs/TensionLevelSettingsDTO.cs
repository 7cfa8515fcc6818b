/*
 * Holds the PT and CT ratios as numbers, plus a tension level. Reading from a Device turns the
 * ratio strings into doubles. Writing back sets both ratio strings to "1:1" and copies only the
 * tension level.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    public class TensionLevelSettingsDTO
    {
        public TensionLevelSettingsDTO()
        {

        }
        public TensionLevelSettingsDTO(Device device)
        {
            Ct = ParseRatio(device.CT);
            Pt = ParseRatio(device.PT);
            TensionLevel = device.TensionLevel;
        }

        /// <summary>
        /// A value with a colon is divided: "100:5" gives 20, and any parts after the second are
        /// ignored. Without a colon the whole string is converted, so null gives 0. The current
        /// culture is used, a non-number throws FormatException, and "1:0" gives infinity.
        /// </summary>
        private static Double ParseRatio(string value)
        {
            if (value != null && value.Contains(":"))
            {
                var parts = value.Split(':');
                return Convert.ToDouble(parts[0]) / Convert.ToDouble(parts[1]);
            }
            return Convert.ToDouble(value);
        }
        [XmlAttribute("PT")]
        public Double Pt { get; set; }
        [XmlAttribute("CT")]
        public Double Ct { get; set; }
        [XmlElement("TensionLevel")]
        public Double? TensionLevel { get; set; }

        public void AssignTensionLevelValues(ref Device device)
        {
            device.CT = "1:1";
            device.PT = "1:1";

            device.TensionLevel = TensionLevel;
        }
    }
}
