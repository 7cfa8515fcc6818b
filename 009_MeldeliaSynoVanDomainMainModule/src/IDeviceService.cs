/*
 * Declares the device operations that callers use without going through a repository: reads that
 * return single Device objects or Device lists, writes that take a Device, and batch lookups that
 * take lists of device id strings. The interface names no storage type, so persistence is left
 * entirely to the implementing class.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceService
    {
        List<Device> GetDevices();

        List<string> GetDevicesIds();

        void AddDevice(Device device);

        /// <summary>
        /// AddDevices returns a bool for the whole batch, unlike the void AddDevice, so callers of
        /// the list form have a result to check.
        /// </summary>
        bool AddDevices(List<Device> devices);

        void ModifyDevice(Device device);

        void RemoveDevice(Device device);

        Device GetDeviceById(string DeviceId);

        Device GetDeviceForImport(string deviceId);

        List<Device> GetDevicesforImport(List<string> deviceIds);

        List<Device> GetDevicesforMobileImport(List<string> deviceIds);

        Device GetDeviceWithVariables(string deviceId);

        Device GetDeviceWithRelays(string deviceId);

        /// <summary>
        /// Paging comes from page and itemCount; GetDeviceCountByField takes the same filterField
        /// and filterValue pair without ordering or paging arguments.
        /// </summary>
        List<Device> GetDeviceByField(string filterField, string orderbyValue, string filterValue, int page, int itemCount);

        int GetDeviceCountByField(string filterField, string filterValue);

        List<Device> GetDevicesForExport(ExportType type);

        List<Device> GetDeviceToExport(List<string> devicesIds);

        List<Device> GetDevicesForCMEPExport(List<string> deviceIds, string deviceColumn, string customerColumn);

        bool DeviceExists(string deviceId);

        Device GetDeviceForStandardImport(string deviceId);

        string GetDeviceSocket(string deviceId);

        int GetIdUserGroupByDeviceId(string deviceId);

        List<Device> GetDevicesExist(List<string> deviceIds);

        List<Device> GetDevicesForPing(string Workstation);

        List<Device> GetDevicesExistWithVariables(List<string> deviceIds);

    }
}
