/*
 * Declares ExportLog operations: read all, add one or many, remove one or many, and cleanup by
 * persistent days.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System.Collections.Generic;

    /// <summary>
    /// Service for ExportLog
    /// </summary>
    public interface IExportLogService

    {
        List<ExportLog> GetExportLogs();

        void AddExportLog(ExportLog exportLog);
        void AddExportLogs(List<ExportLog> exportLog);
        void RemoveExportLog(ExportLog exportLog);
        /// <summary>
        /// RemoveExportLog is overloaded to take a list, rather than using a separate plural name.
        /// </summary>
        void RemoveExportLog(List<ExportLog> exportLogs);
        void CleanExportLog(int persistentDays);
    }
}
