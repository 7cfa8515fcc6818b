/*
 * Service contract for DeviceVariable that repeats every IDeviceVariableRepository query, and
 * AddVariableEvent, with the same signatures. It also adds a full listing, a modify call and two
 * batch adds that the repository does not declare.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceVariableService
    {
        DeviceVariable GetDeviceVariableById(int id);

        List<DeviceVariable> GetDeviceVariables();

        List<DeviceVariable> GetDeviceVariablesByDeviceId(string deviceId);

        List<DeviceVariable> GetDistinctDeviceVariables();

        void ModifyDeviceVariable(DeviceVariable deviceVariable);

        List<DeviceVariable> GetDevicesCommonVariables(List<string> devices);

        List<DeviceVariable> GetDevicesCommonRegisters(List<string> devices, string uom);

        List<DeviceVariable> GetDevicesCommonRegistersMethodOne(List<string> devices, string uom);

        bool AddVariableEvent(DeviceVariable item);

        /// <summary>
        /// AddVariableLoadProfile and AddVariableRegEvent take whole lists and return a bool,
        /// whereas AddVariableEvent takes a single item.
        /// </summary>
        bool AddVariableLoadProfile(List<DeviceVariable> items);

        bool AddVariableRegEvent(List<DeviceVariable> items);
    }
}
