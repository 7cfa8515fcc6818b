/*
 * Repository for DeviceRelay entities that adds nothing to CustomGenericRepository beyond passing
 * the trace manager on, so all of its data access is inherited.
 */
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.MainModule.Entities;


namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class DeviceRelayRepository : CustomGenericRepository<DeviceRelay>
    {
        #region "Constructors"
        public DeviceRelayRepository(ITraceManager tracemanager) : base(tracemanager)
        {
        }

        #endregion
    }
}
