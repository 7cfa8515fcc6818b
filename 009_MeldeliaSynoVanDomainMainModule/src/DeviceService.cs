/*
 * Domain service for devices that exposes the device repository's queries and writes to the rest
 * of the module. Most methods either return the repository's result directly or rethrow the
 * original exception from a try/catch, so failures propagate unchanged. A few turn a failure into
 * a value instead: AddDevices traces code 14001 and returns false, GetDeviceSocket traces code
 * 50010 and falls back to the device id, GetDeviceToExport traces code 50010 and returns null, and
 * GetDeviceForStandardImport returns null without tracing. Callers of those four must check for
 * the fallback value, because no exception will reach them.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class DeviceService : IDeviceService
    {
        private IDeviceRepository repository;
        private ITraceManager traceManager;
        public DeviceService(IDeviceRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }
        /// <summary>
        /// Builds a new list from the whole repository set on each call, with no handler, so load
        /// errors propagate.
        /// </summary>
        public List<Device> GetDevices()
        {
            return repository.GetAll().ToList();
        }

        public void AddDevice(Device device)
        {
            try
            {
                // The false argument is passed through unchanged, and any exception is rethrown as
                // is.
                repository.Add(device, false);
            }
            catch
            {
                throw;
            }
        }

        public void RemoveDevice(Device device)
        {
            try
            {
                repository.Remove(device);
            }
            catch
            {
                throw;
            }
        }

        public Device GetDeviceById(string deviceId)
        {
            try
            {
                return repository.GetDeviceById(deviceId);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyDevice(Device device)
        {
            try
            {
                repository.Modify(device);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Has no try/catch, so repository exceptions reach the caller directly.
        /// </summary>
        public Device GetDeviceForImport(string deviceId)
        {
            return repository.GetDeviceforImport(deviceId);
        }
        public bool AddDevices(List<Device> devices)
        {
            // Starts as true but is always replaced, either by the repository's result or by false
            // after a traced exception.
            bool returnvalue = true;
            try
            {
                returnvalue = repository.AddItems(devices);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(14001, "Error Saving Devices", ex), "");
                returnvalue = false;
            }
            return returnvalue;
        }

        public Device GetDeviceWithVariables(string deviceId)
        {
            try
            {
                return repository.GetDeviceWithVariables(deviceId);
            }
            catch
            {
                throw;
            }
        }


        public Device GetDeviceWithRelays(string deviceId)
        {
            try
            {
                return repository.GetDeviceWithRelays(deviceId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Filtering, ordering and paging are all done by the repository. Page and itemCount are
        /// passed as given, so their base and bounds are set there.
        /// </summary>
        public List<Device> GetDeviceByField(string filterField, string orderbyValue, string filterValue, int page, int itemCount)
        {
            return repository.GetDeviceByField(filterField, orderbyValue, filterValue, page, itemCount);

        }

        public List<Device> GetDevicesforImport(List<string> deviceIds)
        {
            try
            {
                return repository.GetDevicesforImport(deviceIds);
            }
            catch
            {
                throw;
            }
        }
        public List<Device> GetDevicesforMobileImport(List<string> deviceIds)
        {
            try
            {
                return repository.GetDevicesforMobileImport(deviceIds);
            }
            catch
            {
                throw;
            }
        }

        public List<Device> GetDevicesForExport(ExportType type)
        {
            try
            {
                return repository.GetDevicesForExport(type);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the device and customer column names through to the repository unchanged,
        /// together with the list of device ids.
        /// </summary>
        public List<Device> GetDevicesForCMEPExport(List<string> deviceIds, string deviceColumn, string customerColumn)
        {
            try
            {
                return repository.GetDevicesForCMEPExport(deviceIds, deviceColumn, customerColumn);
            }
            catch
            {
                throw;
            }
        }






        /// <summary>
        /// Existence is decided entirely by the repository, and any exception it throws is
        /// rethrown.
        /// </summary>
        public bool DeviceExists(string deviceId)
        {
            try
            {
                return repository.DeviceExists(deviceId);
            }
            catch
            {
                throw;
            }
        }

        public List<string> GetDevicesIds()
        {
            try
            {
                return repository.GetDevicesIds();
            }
            catch
            {
                throw;
            }
        }

        public Device GetDeviceForStandardImport(string deviceId)
        {
            try
            {
                return repository.GetDeviceForStandardImport(deviceId);
            }
            catch
            {
                // Any exception gives null without tracing, so a failed load leaves no log entry,
                // and this null cannot be told apart from one the repository returns.
                return null;
            }
        }


        public string GetDeviceSocket(string deviceId)
        {
            try
            {
                return repository.GetDeviceSocket(deviceId);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(50010, "Error Loading device socket", ex), "");
                // Falls back to the device id itself as the socket value after tracing the error.
                // A caller that passes a non-null id therefore gets a non-null string even on
                // failure.
                return deviceId;
            }
        }

        /// <summary>
        /// Count counterpart of GetDeviceByField that uses the same filterField and filterValue
        /// pair, with no ordering or paging.
        /// </summary>
        public int GetDeviceCountByField(string filterField, string filterValue)
        {
            return repository.GetDeviceCountByField(filterField, filterValue);
        }

        public int GetIdUserGroupByDeviceId(string deviceId)
        {
            return repository.GetIdUserGroupByDeviceId(deviceId);
        }

        public List<Device> GetDevicesExist(List<string> deviceIds)
        {
            return repository.GetDevicesExist(deviceIds);
        }

        public List<Device> GetDevicesExistWithVariables(List<string> deviceIds)
        {
            return repository.GetDevicesExistWithVariables(deviceIds);
        }


        /// <summary>
        /// Workstation is passed to the repository as is to select the devices returned for
        /// pinging.
        /// </summary>
        public List<Device> GetDevicesForPing(string Workstation)
        {
            return repository.GetDevicesForPing(Workstation);
        }

        public List<Device> GetDeviceToExport(List<string> devicesIds)
        {
            try
            {
                return repository.GetDeviceToExport(devicesIds);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(50010, "Error Loading device socket", ex), "");

            }
            // Reached only when the repository call threw, because a successful call returns from
            // inside the try.
            return null;

        }
    }
}
