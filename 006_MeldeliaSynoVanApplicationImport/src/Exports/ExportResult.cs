/*
 * Plain result record of one export run: a success flag and error text, the output file name and
 * export type, start, end and elapsed time, the optional exported date range, the schedule that
 * ran, and device and socket ids.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Exports
{
    public class ExportResult
    {
        public bool Result { get; set; }

        public string ErrorMessage { get; set; }

        public string FileName { get; set; }

        public ExportType Type { get; set; }

        public double EllapsedTime { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime? ExportedFrom { get; set; }

        public DateTime? ExportedTo { get; set; }

        public ExportSchedule ExportSchedule { get; set; }

        public string DeviceId { get; set; }

        public string SocketId { get; set; }
    }
}
