using System;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Progress of one file through its importer. Serializable so the service can hand snapshots
    /// to the window over remoting; importers hand out clones, never the object they update.
    /// </summary>
    [Serializable]
    public class IOProgress : ICloneable
    {
        public Guid ProcessId { get; set; }

        public string File { get; set; }

        public string FileType { get; set; }

        public int TotalPercentage { get; set; }

        public int ActualPercent { get; set; }

        public string ProcessDescription { get; set; }

        public PSProgressType Type { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
