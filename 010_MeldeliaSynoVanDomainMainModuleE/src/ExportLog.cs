using Meldelia.SynoVan.Domain.Core.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Self-tracking entity of the EF set ExportLogs (EXPORT_LOG): one row per export run, swept by
    /// ExportDate (IExportLogService.CleanExportLog).
    /// </summary>
    public class ExportLog : IObjectWithChangeTracker
    {
        public int Id { get; set; }

        public System.DateTime ExportDate { get; set; }

        public ObjectChangeTracker ChangeTracker
        {
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;
    }
}
