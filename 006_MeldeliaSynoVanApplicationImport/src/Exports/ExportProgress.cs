/*
 * Serializable holder for one export's progress: overall and current percentage, a step
 * description, a progress type and the export schedule id.
 */
using System;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Exports
{
    [Serializable]
    public class ExportProgress
    {
        public int TotalPercentage { get; set; }

        public int ActualPercent { get; set; }

        public string ProcessDescription { get; set; }

        public PSProgressType Type { get; set; }

        public int ExportScheduleId { get; set; }
    }
}
