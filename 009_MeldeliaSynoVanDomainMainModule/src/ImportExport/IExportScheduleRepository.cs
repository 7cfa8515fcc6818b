/*
 * Declares storage for ExportSchedule entities, adding a query for schedules to export and a
 * lookup by int id.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System.Collections.Generic;

    /// <summary>
    /// Interface for ExportSchedule
    /// </summary>
    public interface IExportScheduleRepository : IRepository<ExportSchedule>, IUnitOfWork
    {
        List<ExportSchedule> GetSchedulestoExport();

        ExportSchedule GetExportScheduleById(int id);
    }
}
