/*
 * Groups a device's load profile readings into old and new sets, both as plain readings and as
 * DeviceLP entries tagged with device and variable.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class LoadProfileReadings
    {
        /// <summary>
        /// All four lists start empty, so callers can add to them without null checks.
        /// </summary>
        public LoadProfileReadings()
        {
            OldLPReadings = new List<DeviceLP>();
            NewLPReadings = new List<DeviceLP>();
            OldReadings = new List<LoadProfileReading>();
            NewReadings = new List<LoadProfileReading>();
        }

        public string DeviceId { get; set; }

        public List<DeviceLP> OldLPReadings { get; set; }
        public List<DeviceLP> NewLPReadings { get; set; }
        public List<LoadProfileReading> OldReadings { get; set; }
        public List<LoadProfileReading> NewReadings { get; set; }
    }
}
