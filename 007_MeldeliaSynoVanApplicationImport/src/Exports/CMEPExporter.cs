/*
 * Reads the CMEP settings once and computes one file path per run. It then builds each device's
 * records day by day and appends that device's lines to the file before moving on. A run with no
 * devices creates no file. Load-profile records come first, one per variable per day. Register
 * records follow, one per reading, sorted by time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// CMEP export: one .dat file per run in CMEPExportFolder (ExportFrm moves it to the remote folder),
    /// one MEPMD01 record per device, day and load-profile variable and one per register reading.
    /// Settings as CMEPExportSettings saves them: EXPORT_DEVICE_ID and EXPORT_RECEIVER_CUSTOMER_ID name the
    /// columns of the meter and customer ids, CMEP_EXPORT_DATA_IN RAW or USAGE values, CMEP_EXPORT_LP_AT
    /// START or END of the interval (stored readings carry the start), EXPORT_ONE_VALUE_TOTALIZED the
    /// registers: each reading of the day (TRADITIONAL_FORMAT), the previous-total ones
    /// (CONSUMPTION_CALCULATED_VALUE) or the last of the range (ONE_VALUE_TOTALIZED).
    /// </summary>
    public class CMEPExporter : ScheduleExporter
    {
        public CMEPExporter(ExportSchedule schedule)
            : base(schedule, "CMEPExport")
        {
        }

        protected override void Export()
        {
            List<SystemSetting> settings = IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings();
            string deviceColumn = Setting(settings, "EXPORT_DEVICE_ID", "Device User Defined Field 30");
            string customerColumn = Setting(settings, "EXPORT_RECEIVER_CUSTOMER_ID", "Customer User Defined Field 5");
            // Any stored value other than "RAW" selects usage data. In the same way, any value
            // other than "START" stamps readings at the interval end.
            bool usage = Setting(settings, "CMEP_EXPORT_DATA_IN", "RAW") != "RAW";
            bool atEnd = Setting(settings, "CMEP_EXPORT_LP_AT", "START") != "START";
            string registerFormat = Setting(settings, "EXPORT_ONE_VALUE_TOTALIZED", "TRADITIONAL_FORMAT");

            List<Device> devices = IoCFactory.Resolve<IDeviceService>().GetDevicesForCMEPExport(DeviceIds(), deviceColumn, customerColumn);
            ILoadProfileService loadProfile = IoCFactory.Resolve<ILoadProfileService>();
            IReadRegsService registers = IoCFactory.Resolve<IReadRegsService>();
            // All devices append to this one file, so it grows device by device.
            string file = GetFilePath(ImportSettings.CMEPExportFolder, string.Format("CMEP_{0}_{1:yyyyMMddHHmmss}.dat", schedule.CommonTaskId, DateTime.Now));

            for (int i = 0; i < devices.Count && !cancelled; i++)
            {
                Device device = devices[i];
                DateTime[] dates = DeviceDates(device.DeviceId);
                // Interval length in minutes, defaulting to 15 when NoIntervals is null or not
                // positive.
                int interval = device.NoIntervals > 0 ? device.NoIntervals.Value : 15;
                // UserDefined30 names the meter when it is filled in, otherwise the device id is
                // used.
                string meter = device.DeviceUserDefinedFields != null && !string.IsNullOrEmpty(device.DeviceUserDefinedFields.UserDefined30) ? device.DeviceUserDefinedFields.UserDefined30 : device.DeviceId;
                string customer = device.Client != null ? device.Client.UserDefined05 : null;
                // Maps each variable id to the UoM of its first variable. When
                // GetDeviceWithVariables returns null, the loaded device's own variables are used.
                Dictionary<string, string> units = (IoCFactory.Resolve<IDeviceService>().GetDeviceWithVariables(device.DeviceId) ?? device).DeviceVariables
                    .GroupBy(v => v.IdVar).ToDictionary(g => g.Key, g => g.First().UoM);
                List<ReadRegs> deviceRegisters = new List<ReadRegs>();
                List<string> lines = new List<string>();
                DateTime? last = null;

                // Walks whole days from the start date to the end, and the per-day readings are
                // clipped back to the exact range. For a range from 13:00 on one day to 02:00 the
                // next, both days are read and readings before 13:00 on the first day are dropped.
                for (DateTime day = dates[0].Date; day <= dates[1] && !cancelled; day = day.AddDays(1))
                {
                    var readings = loadProfile.GetReadingsByDateForCMEP(device.DeviceId, day).Where(r => r.DateTime >= dates[0] && r.DateTime <= dates[1]).ToList();
                    foreach (var variable in readings.GroupBy(r => r.ReadingDetail.IdVar))
                    {
                        // With no unit mapped, the variable id is used as the unit.
                        string unit = units.ContainsKey(variable.Key) ? units[variable.Key] : variable.Key;
                        // With atEnd on, each time is shifted by one interval, so a 10:00 reading
                        // with 15-minute intervals is stamped 10:15.
                        lines.Add(Record(customer, meter, unit, interval, variable.OrderBy(r => r.DateTime)
                            .Select(r => Triple(atEnd ? r.DateTime.AddMinutes(interval) : r.DateTime, r.Flag, usage ? r.UsageData : r.RawData))));
                        // The last-export time tracks the unshifted reading time.
                        last = ExportDates.Latest(last, variable.Max(r => r.DateTime));
                    }
                    // Registers are fetched per day here for TRADITIONAL_FORMAT and
                    // CONSUMPTION_CALCULATED_VALUE. The flag is true only for the latter.
                    if (registerFormat != "ONE_VALUE_TOTALIZED")
                        deviceRegisters.AddRange(registers.GetRegistersByDateForCMEP(device.DeviceId, day, customerColumn, deviceColumn, registerFormat == "CONSUMPTION_CALCULATED_VALUE", true));
                }
                // ONE_VALUE_TOTALIZED fetches the last registers once over the whole range, after
                // the day loop.
                if (registerFormat == "ONE_VALUE_TOTALIZED" && !cancelled)
                    deviceRegisters.AddRange(registers.GetLastRegistersDatesForCMEP(device.DeviceId, dates[0], dates[1], customerColumn, deviceColumn, false));
                // Each register reading in the range becomes its own record with interval 0 and a
                // single triple.
                foreach (ReadRegs register in deviceRegisters.Where(r => r.DateTime >= dates[0] && r.DateTime <= dates[1]).OrderBy(r => r.DateTime))
                {
                    lines.Add(Record(customer, meter, register.UoM, 0, new[] { Triple(register.DateTime, register.Flag, register.ReadVal) }));
                    last = ExportDates.Latest(last, register.DateTime);
                }

                File.AppendAllLines(file, lines);
                // Lines gathered before a cancel are still appended, but the result is marked
                // unsuccessful with the message "Cancelled".
                AddResult(!cancelled, file, device.DeviceId, dates[0], last, cancelled ? "Cancelled" : null);
                UpdateProcess((i + 1) * 100 / devices.Count, string.Format("Device {0} of {1}", i + 1, devices.Count), PSProgressType.Processing);
            }
        }

        /// <summary>
        /// MEPMD01 record: type, version, sender, receiver, receiver customer, transaction, time stamp, meter,
        /// purpose, commodity, units, constant, interval (MMDDhhmm), count, then date/protocol/value triples.
        /// </summary>
        private static string Record(string customer, string meter, string unit, int intervalMinutes, IEnumerable<string> triples)
        {
            // The triples are materialized so that the count field matches what is written.
            List<string> values = triples.ToList();
            // Formats as 0000hhmm: 15 minutes gives 00000015, 90 gives 00000130 and 0 gives
            // 00000000.
            string interval = string.Format("0000{0:00}{1:00}", intervalMinutes / 60, intervalMinutes % 60);
            // A null customer becomes an empty field. The unit is trimmed and uppercased, and the
            // time stamp is the moment the record is built.
            return string.Join(",", new[] { "MEPMD01", "19970819", "", "", customer ?? "", "", DateTime.Now.ToString("yyyyMMddHHmm"), meter, "OK", "E",
                (unit ?? "").Trim().ToUpperInvariant(), "1.0", interval, values.Count.ToString() }.Concat(values));
        }

        private static string Setting(List<SystemSetting> settings, string name, string defaultValue)
        {
            SystemSetting setting = settings == null ? null : settings.Find(x => x.ParameterName == name);
            // A null settings list, a missing setting or an empty value all give the default.
            return setting == null || string.IsNullOrEmpty(setting.Value) ? defaultValue : setting.Value;
        }

        private static string Triple(DateTime date, string flag, double? value)
        {
            // Invariant culture keeps a point as the decimal separator, so 12.5 is written as
            // 12.5. A null value leaves the field empty.
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMddHHmm},{1},{2}", date, flag, value);
        }
    }
}
