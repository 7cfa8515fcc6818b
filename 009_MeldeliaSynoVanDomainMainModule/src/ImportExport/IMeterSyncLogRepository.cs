/*
 * Declares storage for MeterSyncLog entities, adding reads by start date or filter, cleanup by
 * persistent days, and removal of a list.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for MeterSyncLog
    /// </summary>
    public interface IMeterSyncLogRepository : IRepository<MeterSyncLog>, IUnitOfWork
    {
        List<MeterSyncLog> GetMeterSyncLogs(DateTime startDate);
        /// <summary>
        /// Takes ImportLogFilter, the same filter type the import log queries take.
        /// </summary>
        List<MeterSyncLog> GetMeterSyncLogs(ImportLogFilter filter);

        void CleanMeterSyncLog(int persistentDays);

        void RemoveMeterSyncLogs(List<MeterSyncLog> MeterSyncLogs);
    }
}
