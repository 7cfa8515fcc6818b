/*
 * Holds daylight-saving settings for XML import and export. When a device is built,
 * AssignDstValues writes DST values into the device from the first time-zone DST record, not from
 * this object's own properties. That record comes from the resolved ITimeZoneDSTService and is
 * cached in a static field on first access, so every instance shares it.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [KnownType(typeof(PSUoM))]
    public class DSTSettingsDTO
    {
        /// <summary>
        /// Shared by all instances and filled on the first read of SystemTimeZoneDSTSettings.
        /// </summary>
        private static TimeZoneDST systemTimeZoneDSTSettings;

        public DSTSettingsDTO()
        {
            Enabled = false;
        }

        /// <summary>
        /// Copies nothing from the device, so every property keeps its type default; Enabled is
        /// false here too.
        /// </summary>
        public DSTSettingsDTO(Device device)
        {
        }

        [XmlAttribute("DstStartDate")]
        public DateTime DstIni { get; set; }
        [XmlAttribute("DstEndDate")]
        public DateTime DstEnd { get; set; }
        [XmlElement("DstType", IsNullable = false)]
        public PSDSTType Type { get; set; }
        [XmlAttribute("Enabled")]
        public bool Enabled { get; set; }
        [XmlAttribute("Bias")]
        public short Bias { get; set; }

        public void AssignDstValues(ref Device device)
        {
            //This code was added because the device must take the settings by default from the time zone
            if (SystemTimeZoneDSTSettings.Enabled == 1)
            {
                // An Enabled value of 1 maps to "Yes"; any other value maps to "No".
                device.DstEnabled = "Yes";
            }
            else
            {
                device.DstEnabled = "No";
            }
            device.DstIni = SystemTimeZoneDSTSettings.DSTIni;
            device.DstEnd = SystemTimeZoneDSTSettings.DSTEnd;
            device.Bias = SystemTimeZoneDSTSettings.Bias;
            device.DstSettings = SystemTimeZoneDSTSettings.DSTSettings;
        }

        public static TimeZoneDST SystemTimeZoneDSTSettings
        {
            get
            {
                // The first call takes element [0] of the service's list, so an empty list throws
                // here. Later calls reuse the cached record.
                if (systemTimeZoneDSTSettings == null) systemTimeZoneDSTSettings = IoCFactory.Resolve<ITimeZoneDSTService>().GetTimeZoneDSTs()[0];

                return systemTimeZoneDSTSettings;
            }
        }
    }

}
