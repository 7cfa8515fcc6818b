/*
 * Repository for VariableValidSetting rows with no members of its own; DeviceVariableRepository
 * uses it to insert valid settings one at a time or in a batch.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class VariableValidSettingsRepository : CustomGenericRepository<VariableValidSetting>
    {
        public VariableValidSettingsRepository(ITraceManager traceManager) : base(traceManager)
        { }
    }
}
