/*
 * Accumulates the whole extract in one byte list as customer sets, plus running counts of
 * customers and records that the trailer needs. Sockets that fail validation are skipped. If a
 * cancel arrives between sockets, the method returns without writing a file or any per-device
 * results. The file is written only after the trailer has been appended, and the successful
 * results are added only after that write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.Helper;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// MV90 extract for the mainframe (ExportType MainFrame). One customer set per socket that holds the schedule's
    /// devices (all devices when it names none), as GetSocketDevicesForMainFrameExport loads them with the socket and
    /// device user-defined fields the MainFrame settings choose: the customer header (checked with Validate; a socket
    /// that fails is reported and left out), then for each metered variable a channel header and interval records of
    /// 96 load profile values each from the start of the date range (ExportDates, from the socket's earliest MainFrame
    /// export), and one trailer. Records of 216 bytes (218 with CRLF) in the settings' encoding, into the MainFrame
    /// export folder, named prefix + yyyyMMddHHmmss + suffix from the schedule's file settings; one result per device.
    /// </summary>
    public class MainFrameExporter : ScheduleExporter
    {
        /// <summary>
        /// With 15-minute intervals, one record of 96 values covers 24 hours.
        /// </summary>
        private const int ValuesPerRecord = 96;

        public MainFrameExporter(ExportSchedule schedule)
            : base(schedule, "MainFrameExport")
        {
        }

        protected override void Export()
        {
            var settings = new MainFrameSettings(IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings());
            bool crlf = settings.MainFrameIncludeCRLF;
            // Records are 216 bytes, plus 2 when CRLF is included.
            short recordLength = (short)(crlf ? 218 : 216);
            // Each settings index is passed plus one, as the MV90Helper calls below also do.
            List<SocketDevices> socketDevices = IoCFactory.Resolve<ISocketDevicesService>().GetSocketDevicesForMainFrameExport(DeviceIds(),
                settings.MainFrameApplicationCode + 1, settings.MainFrameRateCode + 1, settings.MainFrameNumberOfDials + 1, settings.MainFrameStatusCode + 1);
            // With nothing to export, a single failed result is recorded and no file is written.
            if (socketDevices == null || socketDevices.Count == 0)
            {
                results.Add(NewResult(false, "No devices to export", null));
                return;
            }

            var loadProfile = IoCFactory.Resolve<ILoadProfileService>();
            var file = new List<byte>();
            var exported = new List<Tuple<string, DateTime, DateTime>>();
            int customers = 0, records = 0;
            // The groups are materialized so that sockets.Count can serve as the progress
            // denominator.
            var sockets = socketDevices.GroupBy(s => s.SocketId).ToList();
            foreach (var socketGroup in sockets)
            {
                // Returns before the file is written, so sockets already assembled are discarded.
                if (cancelled)
                {
                    return;
                }
                List<Device> devices = socketGroup.Select(s => s.Device).ToList();
                Socket socket = socketGroup.First().Socket;
                // The range starts from the earliest last export among the socket's devices, so
                // every device of the socket shares one range.
                DateTime[] range = ExportDates.GetDates(schedule.DateFilter, devices.Min(d => ExportDates.LastExport(schedule.Type, d.DeviceId)));
                var customerSet = new CustomerSet(settings.Encoding, crlf);
                CustomerHeaderRecord header = customerSet.CustomerHeaderRecord;
                header.Devices = devices;
                header.Socket = socket;
                header.ExportSchedule = schedule;
                header.MainFrameSettings = settings;
                header.StartDateTime = range[0];
                header.StopDateTime = range[1];

                // Validation runs only after every header field has been set.
                ProcessResult validation = header.Validate();
                if (!validation.Result)
                {
                    traceManager.TraceWarning(string.Format("Socket {0} not exported: {1}", socketGroup.Key, validation.MessageResult));
                    // Each device of the failing socket gets a failed result with the message. The
                    // socket adds no bytes and no counts.
                    devices.ForEach(d => AddResult(false, null, d.DeviceId, range[0], range[1], validation.MessageResult));
                    continue;
                }

                // Logical channel numbers start at 1 and keep counting across all devices of the
                // socket.
                short logicalChannel = 0;
                foreach (Device device in devices)
                {
                    int interval = device.NoIntervals > 0 ? device.NoIntervals.Value : 15;
                    // Only variables of type "M" become channels.
                    foreach (DeviceVariable variable in device.DeviceVariables.Where(v => v.VarType == "M"))
                    {
                        // The value count is always a whole multiple of 96, so the record loop
                        // below leaves no values over.
                        short[] values = GetValues(loadProfile.GetLoadProfileFromDateRangeByIdVar(device.DeviceId, variable.IdVar, range[0], range[1]), range[0], range[1], interval);
                        var channelSet = new ChannelSet(settings.Encoding, crlf);
                        ChannelHeaderRecord channel = channelSet.ChannelHeaderRecord;
                        channel.CustomerId = header.CustomerId;
                        channel.RecorderId = device.DeviceId;
                        channel.MeterNumber = device.DeviceId;
                        channel.StartDateTime = range[0];
                        channel.StopDateTime = range[1];
                        channel.PhysicalChannelNumber = (short)variable.Channel;
                        channel.LogicalChannelNumber = ++logicalChannel;
                        channel.PrimaryUOMDescription = variable.UoM;
                        channel.HasChannelStatus = false;
                        channel.HasIntervalStatus = false;
                        channel.PulseMultiplier = variable.Ke;
                        channel.PTRatio = variable.PT;
                        // Each value is widened to int before summing, so the total is an int sum
                        // of the 16-bit values.
                        channel.TotalPulses = values.Sum(v => (int)v);
                        // Integer division, so 15-minute intervals give 4.
                        channel.IntervalsPerHour = (short)(60 / interval);
                        // ToShort gives 0 when the text is not a valid short.
                        channel.NumberOfDials = ToShort(MV90Helper.GetValuesFromDeviceUdf(settings.MainFrameNumberOfDials + 1, device.DeviceUserDefinedFields));
                        channel.StatusCode = ToShort(MV90Helper.GetValuesFromSocketUdf(settings.MainFrameStatusCode + 1, socket));

                        // Each interval value is a big-endian 16-bit word after the 24 bytes of length, code and customer id.
                        for (int i = 0; i < values.Length / ValuesPerRecord; i++)
                        {
                            var record = new IntervalDataRecord(MV90Helper.GetDataBase(recordLength, (short)(1001 + i), settings.Encoding), settings.Encoding) { CustomerId = header.CustomerId, HasCrlf = crlf };
                            for (int j = 0; j < ValuesPerRecord; j++)
                            {
                                // BitConverter uses the machine's byte order, little-endian on the
                                // usual platforms, and the reverse makes it big-endian: 300
                                // becomes 01 2C.
                                byte[] value = BitConverter.GetBytes(values[i * ValuesPerRecord + j]);
                                Array.Reverse(value);
                                // Value j lands at offset 24 + 2j, so value 95 fills bytes 214 and
                                // 215, the last two of the 216.
                                Array.Copy(value, 0, record.Data, 24 + 2 * j, 2);
                            }
                            channelSet.IntervalDataRecordList.Add(record);
                        }
                        customerSet.ChannelSetList.Add(channelSet);
                        // Counts the channel header and its interval records.
                        records += 1 + channelSet.IntervalDataRecordList.Count;
                    }
                }
                // The customer set's bytes are taken only after all of its channel sets have been
                // added.
                file.AddRange(customerSet.GetCustomerSetBytes());
                exported.AddRange(devices.Select(d => Tuple.Create(d.DeviceId, range[0], range[1])));
                customers++;
                // One more record is counted per customer set.
                records++;
                // Progress runs from 10 to 90: the first of 4 sockets gives 30, and the last gives
                // 90.
                UpdateProcess(10 + 80 * customers / sockets.Count, string.Format("Socket {0} exported", socketGroup.Key), PSProgressType.Processing);
            }
            // When every socket failed validation, no file is written. The failed results were
            // already added.
            if (customers == 0)
            {
                return;
            }

            // The trailer's customer id field would cover the length and code, so it stays unset.
            var trailer = new TrailerRecordLayout0(MV90Helper.GetDataBase(recordLength, 9999, settings.Encoding), settings.Encoding) { CustomerId = null, HasCrlf = crlf, TotalCustomers = customers, TotalRecordCount = records, TimeStamp = DateTime.Now };
            // MapToBytes fills the trailer's Data before it is appended.
            trailer.MapToBytes();
            file.AddRange(trailer.Data);

            // Without file settings, the prefix and suffix format as empty, so the name is the
            // timestamp alone.
            FileSettings fileSettings = schedule.ExportFileSetting?.FileSettings;
            string path = GetFilePath(settings.MainFramexportFolder, string.Format("{0}{1:yyyyMMddHHmmss}{2}", fileSettings?.Prefix, DateTime.Now, fileSettings?.Suffix));
            File.WriteAllBytes(path, file.ToArray());
            exported.ForEach(e => AddResult(true, path, e.Item1, e.Item2, e.Item3));
        }

        /// <summary>One value per interval from start, whole records of 96, 0 where there is no reading.</summary>
        private static short[] GetValues(List<LoadProfileReading> readings, DateTime start, DateTime stop, int interval)
        {
            // Slot count is the range in minutes over the interval, rounded up, and the array is
            // rounded up to whole records of 96 with a minimum of one. For 15-minute intervals, 24
            // hours give 96 slots and 25 hours give 100 slots, stored in 192.
            int count = (int)Math.Ceiling((stop - start).TotalMinutes / interval);
            var values = new short[Math.Max(1, (count + ValuesPerRecord - 1) / ValuesPerRecord) * ValuesPerRecord];
            foreach (LoadProfileReading reading in readings)
            {
                // A reading before the start, or beyond the array, is ignored. A later reading in
                // the same slot overwrites the earlier one.
                int slot = (int)Math.Floor((reading.DateTime - start).TotalMinutes / interval);
                if (slot >= 0 && slot < values.Length)
                {
                    // Math.Round rounds halves to even, so 2.5 is stored as 2.
                    values[slot] = (short)Math.Round(reading.ReadVal ?? 0);
                }
            }
            return values;
        }

        private static short ToShort(string text)
        {
            // When parsing fails, the out value is left at 0, and that is what is returned.
            short value;
            short.TryParse(text, out value);
            return value;
        }
    }
}
