/*
 * Gathers channels for every device that IEEModel selects into one list. Load-profile channels
 * hold runs of consecutive intervals, and register channels hold timed readings. The list is
 * serialized to a single XML file after the device loop. Results are added only after that,
 * because every device shares the file path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.IEE;
using Meldelia.SynoVan.Application.ImportExport.Main.IEE.MapObjects;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// IEE export: one MeterReadingDocument per run in IEEExportFolder, in the form IEEImporter reads.
    /// IEEModel picks the devices and READINGS_TYPE_TO_EXPORT ("Load Profile", "Registers" or "Both"); a
    /// load-profile channel is "device:channel" with its runs of consecutive intervals, a register
    /// channel lists its readings with their times.
    /// </summary>
    public class IEEExporter : ScheduleExporter
    {
        public IEEExporter(ExportSchedule schedule)
            : base(schedule, "IEEExport")
        {
        }

        protected override void Export()
        {
            // IEEModel reads the devices off the schedule; this copy lists them all when the schedule has none.
            ExportSchedule devicesOf = new ExportSchedule { DateFilterString = schedule.DateFilterString };
            DeviceIds().ForEach(id => devicesOf.ExportScheduleDevices.Add(new ExportScheduleDevice { DeviceId = id }));
            IEEModel model = new IEEModel(devicesOf, traceManager);
            // Both flags are on for "Both" or any value other than the two single types.
            bool loadProfile = model.ReadingType != "Registers", registers = model.ReadingType != "Load Profile";
            ILoadProfileService loadProfileService = IoCFactory.Resolve<ILoadProfileService>();
            IReadRegsService registerService = IoCFactory.Resolve<IReadRegsService>();
            List<Channel> channels = new List<Channel>();
            // Holds the device, range start and last reading time per device until the file path
            // is known.
            List<Tuple<string, DateTime, DateTime?>> exported = new List<Tuple<string, DateTime, DateTime?>>();

            for (int i = 0; i < model.DeviceToExport.Count && !cancelled; i++)
            {
                Device device = model.DeviceToExport[i];
                DateTime[] dates = DeviceDates(device.DeviceId);
                // Interval length in minutes, defaulting to 15 when NoIntervals is null or not
                // positive.
                int interval = device.NoIntervals > 0 ? device.NoIntervals.Value : 15;
                DateTime? last = null;
                // With load profile off, the empty list makes the channel loop below do nothing.
                var readings = loadProfile ? loadProfileService.GetLoadProfilebyDevice(device.DeviceId, dates[0], dates[1]) : new List<LoadProfileReading>();
                foreach (var channel in readings.GroupBy(r => r.ReadingDetail.Channel))
                {
                    List<ContiguousIntervalSet> sets = new List<ContiguousIntervalSet>();
                    List<LoadProfileReading> run = new List<LoadProfileReading>();
                    foreach (LoadProfileReading reading in channel.OrderBy(r => r.DateTime))
                    {
                        // A run breaks whenever a reading is not exactly one interval after the
                        // previous one. With 15 minutes, readings at 10:00, 10:15 and 10:45 give
                        // the runs [10:00, 10:15] and [10:45].
                        if (run.Count > 0 && reading.DateTime != run.Last().DateTime.AddMinutes(interval))
                        {
                            sets.Add(IntervalSet(run));
                            run = new List<LoadProfileReading>();
                        }
                        run.Add(reading);
                    }
                    // A channel group is never empty, so the final run always holds at least one
                    // reading.
                    sets.Add(IntervalSet(run));
                    // The channel id is the device id and the channel joined by a colon. The
                    // interval length lets a reader rebuild the time of each reading in a set.
                    channels.Add(new Channel { ChannelID = new ChannelID { IntervalChannelID = device.DeviceId + ":" + channel.Key }, IntervalLength = interval, IntervalLengthSpecified = true, ContiguousIntervalSets = sets.ToArray() });
                    last = ExportDates.Latest(last, channel.Max(r => r.DateTime));
                }
                // With registers off, an empty list skips the register channels.
                var deviceRegisters = registers ? registerService.GetRegistersByDevice(device.DeviceId, dates[0], dates[1]) : new List<ReadRegs>();
                foreach (var channel in deviceRegisters.GroupBy(r => r.Channel))
                {
                    channels.Add(new Channel
                    {
                        ChannelID = new ChannelID { RegisterChannelID = device.DeviceId + ":" + channel.Key },
                        IsRegister = true,
                        IsRegisterSpecified = true,
                        Readings = channel.OrderBy(r => r.DateTime).Select(r => new ReadingElement { Value = r.ReadVal.ToString(CultureInfo.InvariantCulture), ReadingTime = r.DateTime.ToString("o") }).ToArray()
                    });
                    // Register times also advance the device's last-export time.
                    last = ExportDates.Latest(last, channel.Max(r => r.DateTime));
                }
                // The last time stays null when the device had no readings of either kind.
                exported.Add(Tuple.Create(device.DeviceId, dates[0], last));
                UpdateProcess((i + 1) * 100 / model.DeviceToExport.Count, string.Format("Device {0} of {1}", i + 1, model.DeviceToExport.Count), PSProgressType.Processing);
            }

            // The file is written even after a cancel, with the channels gathered so far. Every
            // result is then marked unsuccessful with the message "Cancelled".
            string file = GetFilePath(ImportSettings.IEEExportFolder, string.Format("IEE_{0}_{1:yyyyMMddHHmmss}.xml", schedule.CommonTaskId, DateTime.Now));
            using (EncodingStringWriter writer = new EncodingStringWriter(Encoding.UTF8))
            {
                new XmlSerializer(typeof(MeterReadingDocument)).Serialize(writer, new MeterReadingDocument { Channels = channels.ToArray() });
                File.WriteAllText(file, writer.ToString());
            }
            exported.ForEach(e => AddResult(!cancelled, file, e.Item1, e.Item2, e.Item3, cancelled ? "Cancelled" : null));
        }

        /// <summary>
        /// A set stores its start and end times in round-trip ("o") format and only the values,
        /// with a null ReadVal written as 0. The individual times follow from the start and the
        /// channel's interval length.
        /// </summary>
        private static ContiguousIntervalSet IntervalSet(List<LoadProfileReading> run)
        {
            return new ContiguousIntervalSet
            {
                NumberOfReadings = run.Count,
                TimePeriod = new TimePeriod { StartTime = run.First().DateTime.ToString("o"), EndTime = run.Last().DateTime.ToString("o") },
                Readings = run.Select(r => new ReadingElement { Value = (r.ReadVal ?? 0).ToString(CultureInfo.InvariantCulture) }).ToArray()
            };
        }
    }
}
