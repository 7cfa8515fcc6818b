using System;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Date range of an export schedule or a log query. ExportSchedule keeps it as XML
    /// (DateFilterString), so it stays a plain serializable class.
    /// </summary>
    public class DateFilter
    {
        public bool FromLastExportDate { get; set; }
        public DynamicDate DynamicDate { get; set; }
        public DateTime InitialDate { get; set; }
        public DateTime FinalDate { get; set; }
    }
}
