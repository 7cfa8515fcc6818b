/*
 * Pairs one load profile reading with the device ID and variable name it belongs to.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public class DeviceLP
    {
        public string DeviceId { get; set; }
        public string VariableName { get; set; }
        public LoadProfileReading Reading { get; set; }
    }
}
