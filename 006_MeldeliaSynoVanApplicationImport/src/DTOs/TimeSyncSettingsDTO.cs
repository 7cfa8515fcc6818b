/*
 * Carries a device's time sync settings in XML and applies the system-wide time sync settings to a
 * Device. The system settings are fetched once, on first use, from an ITimeSyncService resolved
 * through IoCFactory. Only the first entry of the returned list is kept, cached in a static field
 * shared by every instance for the life of the process. Writing to a Device uses only those cached
 * system settings, not this object's own values.
 */
using System;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.SystemSettings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    public class TimeSyncSettingsDTO
    {
        private static TimeSync systemTimeSyncSettings;

        public static TimeSync SystemTimeSyncSettings
        {
            get
            {
                // If the settings list is empty, the indexing throws and the field stays null, so
                // the next access tries again.
                if (systemTimeSyncSettings == null)
                {
                    ITimeSyncService service = IoCFactory.Resolve<ITimeSyncService>();
                    systemTimeSyncSettings = service.GetTimeSyncSettings()[0];
                }

                return systemTimeSyncSettings;
            }
        }

        public TimeSyncSettingsDTO()
        {
            MinBoundary = 30;
            MaxBoundary = 300;
            Enabled = false;
        }
        /// <summary>
        /// Enabled comes from the device's DstEnabled string. "True" or "false" parse; null throws
        /// on ToLower; any other text, such as "yes", throws FormatException.
        /// </summary>
        public TimeSyncSettingsDTO(Device device)
        {
            Enabled = Convert.ToBoolean(device.DstEnabled.ToLower());
            MaxBoundary = device.MaxBoundary;
            MinBoundary = device.MinBoundary;
        }
        [XmlAttribute("Enabled")]
        public bool Enabled { get; set; }
        [XmlAttribute("MinBoundary")]
        public Int16 MinBoundary { get; set; }
        [XmlAttribute("MaxBoundary")]
        public Int16 MaxBoundary { get; set; }

        public void AssignTimeSynSettingValues(ref Device device)
        {
            // This is an exact, case-sensitive comparison, so any value other than "Yes",
            // including "yes", becomes "No".
            if (SystemTimeSyncSettings.TimeSyncEnable == "Yes")
            {
                device.TimeSyncEnabled = "Yes";
            }
            else
            {
                device.TimeSyncEnabled = "No";
            }

            device.MaxBoundary = SystemTimeSyncSettings.MaxBoundary;
            device.MinBoundary = SystemTimeSyncSettings.MinBoundary;
        }
    }
}
