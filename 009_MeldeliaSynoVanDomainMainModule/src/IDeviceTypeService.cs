/*
 * Exposes the full DeviceType list and a lookup by string id with the same signature as on
 * IDeviceTypeRepository.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceTypeService
    {
        List<DeviceType> GetDeviceTypes();
        DeviceType GetDeviceTypeById(string deviceTypeId);
    }
}
