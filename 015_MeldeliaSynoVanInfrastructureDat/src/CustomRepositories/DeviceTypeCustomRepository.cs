/*
 * Repository for DeviceType entities that reuses the generic custom repository and adds a single
 * lookup by the string DeviceTypeId.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class DeviceTypeCustomRepository : CustomGenericRepository<DeviceType>, IDeviceTypeRepository
    {
        public DeviceTypeCustomRepository(ITraceManager traceManager) : base(traceManager)
        { }

        public DeviceType GetDeviceTypeById(string deviceTypeId)
        {
            // Returns whatever the base expression lookup yields for a DeviceTypeId equal to the
            // argument.
            return GetEntityByExpression(t => t.DeviceTypeId == deviceTypeId, deviceTypeId);
        }
    }
}
