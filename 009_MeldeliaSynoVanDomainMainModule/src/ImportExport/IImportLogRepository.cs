/*
 * Declares storage for ImportLog entities, adding reads by start date or by ImportLogFilter,
 * cleanup by persistent days, and removal of a list.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for ImportLog
    /// </summary>
    public interface IImportLogRepository : IRepository<ImportLog>, IUnitOfWork
    {
        List<ImportLog> GetImportLogs(DateTime startDate);
        /// <summary>
        /// ImportLogFilter comes from the Entities.ImportExport namespace imported above.
        /// </summary>
        List<ImportLog> GetImportLogs(ImportLogFilter filter);
        void CleanImportLog(int persistentDays);
        void RemoveImportLogs(List<ImportLog> importLogs);
    }
}
