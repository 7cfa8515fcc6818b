/*
 * Repository for DeviceValidSettings entities with no members of its own; every operation comes
 * from CustomGenericRepository, built with the supplied trace manager.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class DeviceValidSettingsRepository : CustomGenericRepository<DeviceValidSettings>
    {
        public DeviceValidSettingsRepository(ITraceManager traceManager) : base(traceManager)
        { }
    }
}
