/*
 * Device repository contract that adds many device-specific queries to the generic repository and
 * unit of work. It offers single and batch lookups by id, including variants that load variables
 * or relays. It also covers sets for import, mobile import, export and ping, existence checks,
 * paging, and the socket or user group of a device.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceRepository : IRepository<Device>, IUnitOfWork
    {
        List<string> GetDevicesIds();

        Device GetDeviceById(string DeviceId);

        List<Device> GetDevicesforImport(List<string> deviceIds);

        List<Device> GetDevicesforMobileImport(List<string> deviceIds);

        List<Device> GetDevicesForExport(ExportType type);

        List<Device> GetDeviceToExport(List<string> devicesIds);

        /// <summary>
        /// The CMEP export query takes the names of a device column and a customer column alongside
        /// the device ids.
        /// </summary>
        List<Device> GetDevicesForCMEPExport(List<string> deviceIds, string deviceColumn, string customerColumn);

        Device GetDeviceforImport(string deviceId);

        /// <summary>
        /// Paged query: filter field and value, an order-by value, a page number and an item count;
        /// GetDeviceCountByField takes the same filter without paging.
        /// </summary>
        List<Device> GetDeviceByField(string filterField, string orderbyValue, string filterValue, int page, int itemCount);

        int GetDeviceCountByField(string filterField, string filterValue);

        Device GetDeviceWithVariables(string deviceId);

        Device GetDeviceWithRelays(string deviceId);

        bool DeviceExists(string deviceId);

        Device GetDeviceForStandardImport(string deviceId);

        string GetDeviceSocket(string deviceId);

        int GetIdUserGroupByDeviceId(string deviceId);

        List<Device> GetDevicesExist(List<string> deviceIds);

        List<Device> GetDevicesForPing(string Workstation);

        List<Device> GetDevicesExistWithVariables(List<string> deviceIds);
    }
}
