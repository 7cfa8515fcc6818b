/*
 * Declares MeterSyncLog operations in the same shape as IImportLogService: reads that are
 * unfiltered, date-keyed or filtered, single and list add and remove, and cleanup.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service for MeterSyncLog
    /// </summary>
    public interface IMeterSyncLogService
    {
        List<MeterSyncLog> GetMeterSyncLogs();
        List<MeterSyncLog> GetMeterSyncLogs(DateTime startDate);
        List<MeterSyncLog> GetMeterSyncLogs(ImportLogFilter filter);
        /// <summary>
        /// Parameter names here start with an upper-case letter, unlike most other members in these
        /// files.
        /// </summary>
        void AddMeterSyncLog(MeterSyncLog MeterSyncLog);
        void AddMeterSyncLogs(List<MeterSyncLog> MeterSyncLogs);
        void RemoveMeterSyncLog(MeterSyncLog MeterSyncLog);
        void RemoveMeterSyncLogs(List<MeterSyncLog> MeterSyncLogs);
        void CleanMeterSyncLog(int persistentDays);
    }
}
