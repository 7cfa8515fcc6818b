/*
 * Loads each exportable device's load profile over the device's date range and writes one XML file
 * for that device. Cancellation is checked between devices. After each file, a result and the
 * progress are recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.CCEE;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// CCEE export: one coleta 2.0 file per device in CCEEExportFolder, the meter's serial number and one
    /// leitura_energ per interval of its load profile; channels 1 to 4 give, in the order the schema lists
    /// them, active in, active out, reactive in and reactive out energy.
    /// </summary>
    public class CCEEExporter : ScheduleExporter
    {
        public CCEEExporter(ExportSchedule schedule)
            : base(schedule, "CCEEExport")
        {
        }

        protected override void Export()
        {
            IDeviceService deviceService = IoCFactory.Resolve<IDeviceService>();
            ILoadProfileService loadProfile = IoCFactory.Resolve<ILoadProfileService>();
            var devices = deviceService.GetDeviceToExport(DeviceIds());

            // A device whose file has been started is always completed. Cancel only stops the next
            // device.
            for (int i = 0; i < devices.Count && !cancelled; i++)
            {
                Device device = devices[i];
                DateTime[] dates = DeviceDates(device.DeviceId);
                var readings = loadProfile.GetLoadProfilebyDevice(device.DeviceId, dates[0], dates[1]);
                // const_integ is the device's NoIntervals, or 15 when that is null or not
                // positive.
                coleta document = new coleta { Medidor = new Medidor { nmro_serie = device.DeviceId }, Energia = new Energia { const_integ = device.NoIntervals > 0 ? device.NoIntervals.Value : 15 } };
                // Readings are grouped by timestamp, giving one leitura_energ per distinct time in
                // ascending order.
                foreach (var interval in readings.GroupBy(r => r.DateTime).OrderBy(g => g.Key))
                {
                    // Sums every reading of the channel at that time, with null ReadVal counted as
                    // 0. A missing channel gives 0, and two channel-1 readings of 1.5 and 2 give
                    // atv_in 3.5.
                    Func<int, decimal> value = channel => (decimal)interval.Where(r => r.ReadingDetail.Channel == channel).Sum(r => r.ReadVal ?? 0);
                    document.Energia.leitura_energ.Add(new Leitura_energ { data = interval.Key, atv_in = value(1), atv_out = value(2), rtv_in = value(3), rtv_out = value(4) });
                }

                string file = GetFilePath(ImportSettings.CCEEExportFolder, string.Format("CCEE_{0}_{1:yyyyMMddHHmmss}.xml", device.DeviceId, DateTime.Now));
                using (EncodingStringWriter writer = new EncodingStringWriter(Encoding.UTF8))
                {
                    new XmlSerializer(typeof(coleta)).Serialize(writer, document);
                    // The document is serialized in memory first, so the file is written in a
                    // single call.
                    File.WriteAllText(file, writer.ToString());
                }
                // The result covers the range start up to the latest reading time, or null when
                // the device had no readings.
                AddResult(true, file, device.DeviceId, dates[0], readings.Count > 0 ? readings.Max(r => r.DateTime) : (DateTime?)null);
                // Integer percentage: device 1 of 3 gives 33, and the last device gives 100.
                UpdateProcess((i + 1) * 100 / devices.Count, string.Format("Device {0} of {1}", i + 1, devices.Count), PSProgressType.Processing);
            }
        }
    }
}
