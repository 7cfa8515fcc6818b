/*
 * Service contract mirroring the device last-read repository: the same lookups by device ids and
 * by category, plus a batch AddLastReads that returns a bool.
 */
using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IDeviceLastReadService
    {
        List<DeviceLastReads> GetDevicesLastReads(List<string> deviceIds);
        DateTime GetLastReadByCategoryId(string deviceId, Int16 variableCategoryId);
        DateTime GetLastReadByCategoryId(string deviceId, Int16 variableCategoryId, DateTime defaultDate);
        bool AddLastReads(List<DeviceLastReads> deviceLastReads);
    }
}
