/*
 * Repository contract for DeviceLastReads. It fetches records for a list of device ids and returns
 * a device's last-read time for a variable category, with an overload taking a defaultDate. It
 * also bulk-adds records with a bool result.
 */
using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceLastReadRepository : IRepository<DeviceLastReads>, IUnitOfWork
    {
        List<DeviceLastReads> GetDevicesLastReads(List<string> deviceIds);
        DateTime GetLastReadByCategoryId(string deviceId, Int16 variableCategoryId);
        DateTime GetLastReadByCategoryId(string deviceId, Int16 variableCategoryId, DateTime defaultDate);
        bool AddItems(List<DeviceLastReads> items);
    }
}
