/*
 * Declares storage for ExportLog entities, with a cleanup that takes a count of persistent days.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    /// <summary>
    /// Interface for ExportLog
    /// </summary>
    public interface IExportLogRepository : IRepository<ExportLog>, IUnitOfWork
    {
        /// <summary>
        /// The int is a number of days.
        /// </summary>
        void CleanExportLog(int persistentDays);
    }
}
