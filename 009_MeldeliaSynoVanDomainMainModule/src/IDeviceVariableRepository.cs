/*
 * Repository and unit-of-work contract for DeviceVariable that adds lookups by int id, by one
 * device id and across a list of device ids, plus one add that returns a bool. Each of these
 * methods reappears with an identical signature on IDeviceVariableService.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceVariableRepository : IRepository<DeviceVariable>, IUnitOfWork
    {
        DeviceVariable GetDeviceVariableById(int id);

        List<DeviceVariable> GetDistinctDeviceVariables();

        List<DeviceVariable> GetDeviceVariablesByDeviceId(string deviceId);

        List<DeviceVariable> GetDevicesCommonVariables(List<string> devices);

        /// <summary>
        /// GetDevicesCommonRegisters and its MethodOne variant take the same parameters, a device
        /// id list and a uom string.
        /// </summary>
        List<DeviceVariable> GetDevicesCommonRegisters(List<string> devices, string uom);

        List<DeviceVariable> GetDevicesCommonRegistersMethodOne(List<string> devices, string uom);

        bool AddVariableEvent(DeviceVariable item);
    }
}
