using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace ImportExport.Net
{
    /// <summary>
    /// A row of the export schedules grid: the schedule and, while the service runs it, its progress.
    /// </summary>
    public class ExportScheduleWithProgress
    {
        public ExportSchedule ExportSchedule { get; set; }

        public ExportProgress ExportProgress { get; set; }
    }
}
