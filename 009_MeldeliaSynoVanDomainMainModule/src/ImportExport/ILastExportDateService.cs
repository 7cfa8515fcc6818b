/*
 * Declares LastExportDate operations: read all or per device, add one or many, modify and remove,
 * and two CMEP date queries.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service for LastExportDate
    /// </summary>
    public interface ILastExportDateService
    {
        List<LastExportDate> GetLastExportDates();
        List<LastExportDate> GetDeviceLastExportDates(string deviceId);
        /// <summary>
        /// Returns one DateTime. The overload at the end of the interface takes device ids and
        /// matches the repository signature.
        /// </summary>
        DateTime GetCMEPLastExportDate();
        void AddLastExportDate(LastExportDate lastExportDate);
        void ModifyLastExportDate(LastExportDate lastExportDate);
        void AddLastExportDates(List<LastExportDate> lastExportDates);
        void RemoveLastExportDate(LastExportDate lastExportDate);
        DateTime GetCMEPLastExportDate(List<string> deviceIds);
    }
}
