/*
 * Combines the generic repository and unit-of-work contracts for DeviceType and adds one lookup by
 * string id.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceTypeRepository : IRepository<DeviceType>, IUnitOfWork
    {
        DeviceType GetDeviceTypeById(string deviceTypeId);
    }
}
