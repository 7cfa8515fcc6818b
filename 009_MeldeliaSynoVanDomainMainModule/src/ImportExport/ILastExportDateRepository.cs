/*
 * Declares storage for LastExportDate entities, adding per-device reads and a CMEP last export
 * date for all devices or for a given list.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for LastExportDate
    /// </summary>
    public interface ILastExportDateRepository : IRepository<LastExportDate>, IUnitOfWork
    {
        List<LastExportDate> GetDeviceLastExportDates(string deviceId);
        DateTime GetCMEPLastExportDate();
        /// <summary>
        /// Overload scoped to a list of device ids. It returns one DateTime rather than one per
        /// device.
        /// </summary>
        DateTime GetCMEPLastExportDate(List<string> deviceIds);
    }
}
