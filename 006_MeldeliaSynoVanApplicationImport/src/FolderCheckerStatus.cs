/*
 * Tracks one file picked up for import, from the moment it is found until it is processed. The
 * constructor stamps the local discovery time and sets a 0% "File Found" reading-file progress
 * record. The progress record gets its own ProcessId, separate from Id. The importer and Result
 * stay null until other code assigns them.
 */
using System;
using System.IO;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    [Serializable]
    public class FolderCheckerStatus
    {
        public FolderCheckerStatus(string filePath, string fileType)
        {
            FilePath = filePath;
            FileType = fileType;
            DateFound = DateTime.Now;
            // Progress shows only the file name, not the full path. For example, a file path
            // ending in \in\data.csv is shown as data.csv.
            Progress = new IOProgress { ActualPercent = 0, File = Path.GetFileName(filePath), FileType = FileType, ProcessDescription = "File Found", ProcessId = Guid.NewGuid(), Type = PSProgressType.ReadingFile };
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public DateTime DateFound { get; set; }

        public string FilePath { get; set; }

        public IImporter importer { get; set; }

        public string FileType { get; set; }

        public IOProgress Progress { get; set; }

        public ImportResult Result { get; set; }
    }
}
