/*
 * Binds the generic custom repository to DeviceUserDefinedFields entities and adds no members of
 * its own; all data access comes from the base class, which receives the trace manager.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule.Entities;


namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class DeviceUserDefinedFieldsRepository : CustomGenericRepository<DeviceUserDefinedFields>
    {
        public DeviceUserDefinedFieldsRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }
    }
}
