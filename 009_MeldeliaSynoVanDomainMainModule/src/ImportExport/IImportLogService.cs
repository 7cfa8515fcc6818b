/*
 * Declares ImportLog operations: reads that are unfiltered, keyed by start date or keyed by
 * ImportLogFilter, plus single and list add and remove, and cleanup.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service for ImportLog
    /// </summary>
    public interface IImportLogService
    {
        List<ImportLog> GetImportLogs();
        /// <summary>
        /// The date-keyed and filter-keyed overloads share their signatures with
        /// IImportLogRepository.
        /// </summary>
        List<ImportLog> GetImportLogs(DateTime startDate);
        List<ImportLog> GetImportLogs(ImportLogFilter filter);
        void AddImportLog(ImportLog importLog);
        void AddImportLogs(List<ImportLog> importLogs);
        void RemoveImportLog(ImportLog importLog);
        void RemoveImportLogs(List<ImportLog> importLogs);
        void CleanImportLog(int persistentDays);
    }
}
