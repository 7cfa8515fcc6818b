/*
 * Service for device variables over an injected IDeviceVariableRepository. Queries return lists of
 * all variables, distinct variables, one device's variables, and the variables or registers shared
 * by a set of devices, with the register queries also filtered by a unit of measure. Writes go
 * either through a dedicated single-event method or through the repository's generic bulk
 * AddItems. The try/catch blocks all rethrow the original exception, so no failure is swallowed
 * here.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class DeviceVariableService : IDeviceVariableService
    {
        private IDeviceVariableRepository repository;
        private ITraceManager traceManager;
        public DeviceVariableService(IDeviceVariableRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<DeviceVariable> GetDeviceVariables()
        {
            try
            {
                return repository.GetAll().ToList();
            }
            catch
            {
                throw;
            }
        }

        public List<DeviceVariable> GetDistinctDeviceVariables()
        {
                try
                {
                    return repository.GetDistinctDeviceVariables();
                }
                catch
                {
                    throw;
                }
        }


        public DeviceVariable GetDeviceVariableById(int id)
        {
            // Has no handler, so a repository exception for an unknown or invalid id propagates to
            // the caller.
            return repository.GetDeviceVariableById(id);

        }

        /// <summary>
        /// Calls Modify directly without a try/catch, so a failed update throws to the caller.
        /// </summary>
        public void ModifyDeviceVariable(DeviceVariable deviceVariable)
        {
            repository.Modify(deviceVariable);
        }

        public List<DeviceVariable> GetDeviceVariablesByDeviceId(string deviceId)
        {
            try
            {
                return repository.GetDeviceVariablesByDeviceId(deviceId);
            }
            catch
            {
                throw;
            }
        }

        public List<DeviceVariable> GetDevicesCommonVariables(List<string> devices)
            {
            return repository.GetDevicesCommonVariables(devices);
            }

        /// <summary>
        /// Both register queries take the same device list and uom and differ only in the
        /// repository method they call.
        /// </summary>
        public List<DeviceVariable> GetDevicesCommonRegisters(List<string> devices, string uom)
        {
            return repository.GetDevicesCommonRegisters(devices, uom);
        }

        public List<DeviceVariable> GetDevicesCommonRegistersMethodOne(List<string> devices, string uom)
            {
            return repository.GetDevicesCommonRegistersMethodOne(devices, uom);
            }

        /// <summary>
        /// The single-item path uses the repository's own AddVariableEvent rather than Add or
        /// AddItems.
        /// </summary>
        public bool AddVariableEvent(DeviceVariable item)
        {
            return repository.AddVariableEvent(item);
        }

        /// <summary>
        /// Load-profile and register-event batches both end in the same AddItems call, so the two
        /// methods behave identically here.
        /// </summary>
        public bool AddVariableLoadProfile(List<DeviceVariable> items)
        {
            return repository.AddItems(items);
        }

        public bool AddVariableRegEvent(List<DeviceVariable> items)
        {
            return repository.AddItems(items);
        }
    }
}
