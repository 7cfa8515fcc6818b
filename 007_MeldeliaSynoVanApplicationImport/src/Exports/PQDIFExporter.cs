using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// PQDIF export through 008's PQDif writer: for each device its waveform events of the range, one .pqd
    /// file per event and channel code in PQDIFExportFolder.
    /// </summary>
    public class PQDIFExporter : ScheduleExporter
    {
        public PQDIFExporter(ExportSchedule schedule)
            : base(schedule, "PQDIFExport")
        {
        }

        protected override void Export()
        {
            List<string> ids = DeviceIds();
            for (int i = 0; i < ids.Count && !cancelled; i++)
            {
                DateTime[] dates = DeviceDates(ids[i]);
                // One writer per device, so its AnyExported and LastExportDate are the device's.
                PQDif.PQDif pqdif = new PQDif.PQDif();
                pqdif.GetEventsForDevice(ids[i], dates[0]);
                if (pqdif.AvailableEvents == null)
                {
                    AddResult(false, null, ids[i], null, null, "No database connection");
                    return;
                }
                pqdif.AvailableEvents = pqdif.AvailableEvents.Where(e => e.DateTime <= dates[1]).ToList();
                pqdif.GetChannelsAvailableForDevices();
                bool written = pqdif.GenerateSeveralPQDifFiles(pqdif.AvailableEvents, dates[0], traceManager);
                AddResult(written, ImportSettings.PQDIFExportFolder, ids[i], dates[0], pqdif.AnyExported ? pqdif.LastExportDate : (DateTime?)null);
                UpdateProcess((i + 1) * 100 / ids.Count, string.Format("Device {0} of {1}", i + 1, ids.Count), PSProgressType.Processing);
            }
        }
    }
}
