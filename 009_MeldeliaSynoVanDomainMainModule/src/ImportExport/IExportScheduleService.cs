/*
 * Declares ExportSchedule operations, including lookup by id, reading all or only those to export,
 * and add, modify and remove.
 */
namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System.Collections.Generic;

    /// <summary>
    /// Service for ExportSchedule
    /// </summary>
    public interface IExportScheduleService

    {
        ExportSchedule GetExportScheduleById(int id);
        List<ExportSchedule> GetExportSchedules();
        List<ExportSchedule> GetSchedulestoExport();
        void AddExportSchedule(ExportSchedule exportSchedule);
        /// <summary>
        /// The list add returns a bool, as does modify. The single add and the remove return
        /// nothing.
        /// </summary>
        bool AddExportSchedules(List<ExportSchedule> exportSchedule);
        void RemoveExportSchedule(ExportSchedule exportSchedule);
        bool ModifyExportSchedule(ExportSchedule exportSchedule);
    }
}
