using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Outcome of reading one file: what was read (importedObject) for the savers, whether it
    /// succeeded, and the time window of the run and of the readings.
    /// </summary>
    public class ImportResult : ICloneable
    {
        /// <summary>
        /// Importers test ErrorMessage against string.Empty before replacing it, so it starts
        /// empty; importedObject starts empty so readings can be added at once.
        /// </summary>
        public ImportResult()
        {
            ErrorMessage = string.Empty;
            importedObject = new PSImportExportType();
        }

        public bool Result { get; set; }

        /// <summary>
        /// Set with Result by the importers that decide apart where the file goes.
        /// </summary>
        public bool FolderResult { get; set; }

        public string ErrorMessage { get; set; }

        public string FileType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// First and last reading dates; null when the importer does not set them.
        /// </summary>
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// Tells the saver to store the socket-device links of the sockets read.
        /// </summary>
        public bool SaveSocketDevice { get; set; }

        public List<MeterSyncLog> MeterSyncLogs { get; set; }

        public PSImportExportType importedObject { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
