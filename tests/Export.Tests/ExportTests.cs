/*
 * Integration tests that store devices, readings, registers and export schedules through the
 * container-resolved services, then run the CMEP, CCEE, PQDIF and IEE exporters and check the
 * files they write. Each test instance has a random tag that prefixes device, client and task
 * owner ids and names its own settings file and export folders under the temp path. Most tests
 * build one exporter and wait on it with Run. Two start the Exporter singleton, which picks due
 * schedules itself. Dispose stops the singleton and deletes the tagged rows, the export logs newer
 * than the start, the added system settings, the folder and the settings file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Meldelia.SynoVan.Application.ImportExport.Main.Exports;
using Meldelia.SynoVan.Application.ImportExport.Main.IEE;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using Xunit;
using CoreSettings = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings;

// PSConnection is static and the Exporter a singleton: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Export.Tests
{
    /// <summary>
    /// Devices, readings and schedules stored through the code's services in the private MariaDB
    /// (scripts/mariadb.sh start), exported by the exporters of 007 into folders of the test's own. Rows carry
    /// the test's tag and are deleted afterwards.
    /// </summary>
    public class ExportTests : IDisposable
    {
        readonly string tag = "EX" + Guid.NewGuid().ToString("N").Substring(0, 10);
        readonly string folder;
        /// <summary>
        /// Captured once per test: 00:00 of the day before today, the day most readings and ranges
        /// use.
        /// </summary>
        readonly DateTime yesterday = DateTime.Today.AddDays(-1);
        /// <summary>
        /// The highest export log id before the test, or 0 when there are none; Dispose deletes
        /// every log above it.
        /// </summary>
        readonly int lastLog;
        // System settings a test adds are removed afterwards: the window's tests find only the shipped ones.
        readonly List<string> addedSettings = new List<string>();

        public ExportTests()
        {
            // Settings of the test's own (a file per name), so test runs side by side don't share export folders.
            CoreSettings.ApplicationName = "Export.Tests." + tag;
            // The trails go under the program's folder (the IoC trace manager keeps the first one it is given).
            PSCache.ApplicationPath = Path.Combine(Path.GetTempPath(), "Export.Tests");
            folder = Path.Combine(PSCache.ApplicationPath, tag);
            ImportSettings.CMEPExportFolder = Path.Combine(folder, "CMEP");
            ImportSettings.CCEEExportFolder = Path.Combine(folder, "CCEE");
            ImportSettings.IEEExportFolder = Path.Combine(folder, "IEE");
            ImportSettings.PQDIFExportFolder = Path.Combine(folder, "PQDIF");
            // As the login window stores it; PQDif reads the connection from this key itself.
            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", "prime", PSProvider.Oracle);
            PSConnection.ClearConnection();
            // DefaultIfEmpty(0) keeps Max from throwing on an empty log table.
            lastLog = IoCFactory.Resolve<IExportLogService>().GetExportLogs().Select(l => l.Id).DefaultIfEmpty(0).Max();
            // The client's UserDefined05, "C" plus the tag, is the customer id that CmepSettings
            // selects, so every CMEP line of this test carries it.
            IoCFactory.Resolve<IClientService>().AddClient(new Client { ClientId = tag, Description = "export", UserDefined05 = "C" + tag });
        }

        public void Dispose()
        {
            // Stops the singleton first so no export is still running while its rows and folders
            // are removed.
            Exporter.Instance().Stop();
            // Readings and quality reports are found through READING_DETAIL and QUALITY by
            // subquery, so they must be deleted before those parent rows. The remaining tables are
            // matched on NOINS.
            foreach (string delete in new[] {
                "DELETE FROM LOAD_PROFILE_READING WHERE ID_READING_DETAIL IN (SELECT ID_READING_DETAIL FROM READING_DETAIL WHERE NOINS LIKE @tag)",
                "DELETE FROM QUALITY_REPORT WHERE SEQNUM_QUALITY IN (SELECT SEQNUM FROM QUALITY WHERE NOINS LIKE @tag)",
                "DELETE FROM COMMON_TASK WHERE OWNERX LIKE @tag", "DELETE FROM CLIENTS WHERE IDCLIENT LIKE @tag", "DELETE FROM EXPORT_LOG WHERE ID_EXPORT_LOG > @log" }
                .Concat(new[] { "QUALITY", "READREGS", "READING_DETAIL", "CONFIG", "LAST_EXPORT", "LASTREAD", "TOPOLOGY_USER_DEFINED", "TOPOLOGY" }.Select(t => "DELETE FROM " + t + " WHERE NOINS LIKE @tag")))
            {
                var adapter = new PSDataAdapter();
                adapter.SetCommandText(delete);
                adapter.AddParameterWithValue("tag", tag + "%");
                // Both parameters are added to every statement, whether or not it uses them.
                adapter.AddParameterWithValue("log", lastLog);
                adapter.ExecuteNonQuery(false);
            }
            var settings = IoCFactory.Resolve<ISystemSettingsService>();
            // Only settings this test created are removed; settings it merely changed keep the new
            // value.
            settings.GetSystemSettings().Where(s => addedSettings.Contains(s.ParameterName)).ToList().ForEach(settings.RemoveSystemSettings);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Meldelia", CoreSettings.ApplicationName + ".settings.xml"));
        }

        // ---- data through the services ----

        /// <summary>A device of the test's client with load-profile channels 1.. (kWh, kvarh, …) and one CMEP register variable.</summary>
        Device AddDevice(string suffix, string register, params string[] channelUnits)
        {
            // NoIntervals 15 matches the 15-minute spacing of AddLoadProfile. UserDefined30, "M"
            // plus the suffix, e.g. M-1, is the meter id CMEP writes once CmepSettings points
            // EXPORT_DEVICE_ID at field 30.
            var device = new Device { DeviceId = tag + suffix, Description = "export", NoIntervals = 15, ClientId = tag, DeviceUserDefinedFields = new DeviceUserDefinedFields { DeviceId = tag + suffix, UserDefined30 = "M" + suffix } };
            var devices = IoCFactory.Resolve<IDeviceService>();
            var transaction = IoCFactory.Resolve<ITransactionService>();
            transaction.StartTransaction();
            devices.AddDevices(new List<Device> { device });
            // The batch add stores the custom fields; the variables go in one by one, with their CMEP flag.
            for (int i = 0; i < channelUnits.Length; i++)
                device.DeviceVariables.Add(new DeviceVariable { VarType = "M", IdVar = "lp" + (i + 1), Channel = i + 1, UoM = channelUnits[i], Ke = 1 });
            // The register uses channel 1001 and the unit KWHREG, which the CMEP lines then show
            // for it.
            device.DeviceVariables.Add(new DeviceVariable { VarType = "R", IdVar = register, Channel = 1001, UoM = "KWHREG", Ke = 1, USE_CMEP_EXPORT = true });
            // ModifyDevice stores the variables added after the batch add, and the commit ends the
            // one transaction that covers both steps.
            devices.ModifyDevice(device);
            transaction.GeneralCommit();
            return device;
        }

        /// <summary>Interval readings of the channel from start, 15 minutes apart; raw value v, usage 10·v.</summary>
        void AddLoadProfile(Device device, int channel, DateTime start, params double[] values)
        {
            // Finds the reading detail stored for this channel; Single throws if the channel has
            // none or several.
            int detail = IoCFactory.Resolve<IReadingDetailService>().GetDeviceReadingDetails(device.DeviceId).Single(d => d.Channel == channel).ReadingDetailId;
            // Reading i falls at start plus 15·i minutes. DateId is the yyyyMMdd date as an
            // integer and TimeId the minutes after midnight, e.g. 10:15 gives 615.
            var readings = values.Select((v, i) => start.AddMinutes(15 * i)).Select((t, i) => new LoadProfileReading
            {
                ReadingDetailId = detail, DateTime = t, UTCDateTime = t, DateId = int.Parse(t.ToString("yyyyMMdd")), TimeId = (short)(t.Hour * 60 + t.Minute),
                ReadVal = values[i], RawData = values[i], UsageData = 10 * values[i], Flag = "0"
            }).ToList();
            IoCFactory.Resolve<ILoadProfileService>().AddLoadProfileReadings(readings, false);
        }

        void AddRegister(Device device, DateTime time, double value, string idVar = "kWh total")
        {
            IoCFactory.Resolve<IReadRegsService>().AddRegister(new ReadRegs { DeviceId = device.DeviceId, IdVar = idVar, DateTime = time, UTCDateTime = time, ReadVal = value, UoM = "KWHREG", IdClient = tag, Flag = "0" });
        }

        /// <summary>A schedule stored by the service and read back as the exporter gets it; due now or in a year.</summary>
        ExportSchedule AddSchedule(ExportType type, DateFilter filter, bool due, bool repetitive, params Device[] devices)
        {
            // A due schedule is active with its next run a minute in the past. One that isn't due
            // is inactive with its next run a year ahead.
            var task = new CommonTask { ExecutionDate = DateTime.Now, NextExecutionDate = due ? DateTime.Now.AddMinutes(-1) : DateTime.Now.AddYears(1), IsRepetitive = repetitive, IsActive = due, OwnerX = tag, RetryNo = 1, MaxDuration = 100, Type = TaskType.PSExportTask, Frequency = "Day:1" };
            var schedule = new ExportSchedule { CommonTask = task, Type = type, DateFilter = filter };
            foreach (Device device in devices)
                schedule.ExportScheduleDevices.Add(new ExportScheduleDevice { DeviceId = device.DeviceId });
            IoCFactory.Resolve<IExportScheduleService>().AddExportSchedule(schedule);
            // Read back by the id the add gave the task, to get the schedule in the form the
            // exporter loads.
            return IoCFactory.Resolve<IExportScheduleService>().GetExportScheduleById(task.Id);
        }

        static DateFilter Static(DateTime from, DateTime to) { return new DateFilter { DynamicDate = DynamicDate.StaticDate, InitialDate = from, FinalDate = to }; }

        void SetSystemSetting(string name, string value)
        {
            var service = IoCFactory.Resolve<ISystemSettingsService>();
            SystemSetting setting = service.GetSystemSettings().Find(s => s.ParameterName == name);
            // New names are added and remembered for Dispose. Existing ones are changed only when
            // the value differs.
            if (setting == null)
            {
                service.AddSystemSettings(new SystemSetting { ParameterName = name, Value = value });
                addedSettings.Add(name);
            }
            else if (setting.Value != value)
            {
                setting.Value = value;
                service.ModifySystemSettings(setting);
            }
        }

        static List<ExportResult> Run(IExporter exporter)
        {
            exporter.ExportFile();
            // Polls every 100 ms for at most 600 tries, about one minute, then asserts that the
            // exporter finished rather than returning partial results.
            for (int i = 0; i < 600 && exporter.GetProgress().Type != PSProgressType.FINISHED; i++)
                Thread.Sleep(100);
            Assert.Equal(PSProgressType.FINISHED, exporter.GetProgress().Type);
            List<ExportResult> results = exporter.GetResults();
            // Each exporter is used for a single run and disposed right after its results are
            // taken.
            exporter.Dispose();
            return results;
        }

        static void WaitUntil(Func<bool> condition, int seconds)
        {
            // Makes seconds·10 tries 100 ms apart; the final assert runs the condition once more,
            // so a success right at the limit still passes.
            for (int i = 0; i < seconds * 10 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        void CmepSettings(string registers)
        {
            // Meter id from device field 30, customer id from client field 5, raw values, interval
            // time at the start, and the register format under test.
            SetSystemSetting("EXPORT_DEVICE_ID", "Device User Defined Field 30");
            SetSystemSetting("EXPORT_RECEIVER_CUSTOMER_ID", "Customer User Defined Field 5");
            SetSystemSetting("CMEP_EXPORT_DATA_IN", "RAW");
            SetSystemSetting("CMEP_EXPORT_LP_AT", "START");
            SetSystemSetting("EXPORT_ONE_VALUE_TOTALIZED", registers);
        }

        /// <summary>The CMEP records of a file: meter, unit, and the "yyyyMMddHHmm=value" of its triples.</summary>
        static List<string> CmepRecords(string file)
        {
            // Field 7 is the meter, 10 the unit and 13 the count of triples. Triple i has its time
            // in field 14+3i and its value in 16+3i, so a count of 2 reads fields 14/16 and 17/19.
            return File.ReadAllLines(file).Select(l => l.Split(',')).Select(f =>
                f[7] + " " + f[10] + " " + string.Join(" ", Enumerable.Range(0, int.Parse(f[13])).Select(i => f[14 + 3 * i] + "=" + f[16 + 3 * i])))
                .ToList();
        }

        // ---- tests ----

        [Fact]
        public void The_service_exports_a_due_CMEP_schedule_to_a_dat_file_and_records_the_export()
        {
            CmepSettings("TRADITIONAL_FORMAT");
            Device device = AddDevice("-1", "kWh total", "kWh", "kvarh");
            AddLoadProfile(device, 1, yesterday.AddHours(10), 1.5, 2.5);
            AddLoadProfile(device, 2, yesterday.AddHours(10), 7);
            // A reading from the day before the range, which must not appear in the file.
            AddLoadProfile(device, 1, yesterday.AddDays(-1).AddHours(10), 99);
            AddRegister(device, yesterday.AddHours(12), 1234.5);
            // The static range covers yesterday from 00:00 to 23:59; the schedule is due now and
            // runs once.
            ExportSchedule schedule = AddSchedule(ExportType.CMEP, Static(yesterday, yesterday.AddDays(1).AddMinutes(-1)), true, false, device);
            int logs = IoCFactory.Resolve<IExportLogService>().GetExportLogs().Count;

            Exporter.Instance().Start();
            // The service no longer returns the one-off schedule after running it, so its
            // disappearance marks the end of the run.
            WaitUntil(() => IoCFactory.Resolve<IExportScheduleService>().GetExportScheduleById(schedule.CommonTaskId) == null, 60);
            Exporter.Instance().Stop();

            string file = Directory.GetFiles(ImportSettings.CMEPExportFolder, "*.dat").Single();
            string day = yesterday.ToString("yyyyMMdd");
            // Values are raw (1.5, not the usage of 15), the kvarh channel gives its own line, and
            // the register appears at 12:00 under KWHREG.
            Assert.Equal(new[] { "M-1 KWH " + day + "1000=1.5 " + day + "1015=2.5", "M-1 KVARH " + day + "1000=7", "M-1 KWHREG " + day + "1200=1234.5" }, CmepRecords(file));
            Assert.All(File.ReadAllLines(file), l => Assert.StartsWith("MEPMD01,19970819,,,C" + tag + ",", l));
            LastExportDate last = IoCFactory.Resolve<ILastExportDateService>().GetDeviceLastExportDates(device.DeviceId).Single();
            // The recorded last export date is the latest time exported, the 12:00 register.
            Assert.Equal(new object[] { ExportType.CMEP, yesterday.AddHours(12) }, new object[] { last.Type, last.ExportDate });
            Assert.Equal(logs + 1, IoCFactory.Resolve<IExportLogService>().GetExportLogs().Count);
        }

        public enum Range { Static, Dynamic, FromLastExport }

        [Theory]
        [InlineData(Range.Static, -3)]
        [InlineData(Range.Dynamic, -1)]
        [InlineData(Range.FromLastExport, -1)]
        public void CMEP_exports_only_the_days_of_the_schedules_date_range(Range range, int day)
        {
            CmepSettings("TRADITIONAL_FORMAT");
            Device device = AddDevice("-1", "kWh total", "kWh");
            // Day d gets one reading at 08:00 with value d, so the value in the file shows which
            // day was exported: -3, -2 or -1.
            for (int d = -3; d <= -1; d++)
                AddLoadProfile(device, 1, DateTime.Today.AddDays(d).AddHours(8), d);
            // Static covers only three days ago. Dynamic asks for Yesterday, and its fixed dates
            // are ignored. FromLastExport starts after the recorded export.
            DateFilter filter = range == Range.Static ? Static(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-2).AddMinutes(-1))
                : range == Range.Dynamic ? new DateFilter { DynamicDate = DynamicDate.Yesterday, InitialDate = new DateTime(2001, 1, 1), FinalDate = new DateTime(2001, 1, 2) }
                : new DateFilter { FromLastExportDate = true, DynamicDate = DynamicDate.StaticDate };
            // Every case records a last export at 08:00 two days ago. Only the FromLastExport case
            // takes it into account, which leaves yesterday's reading.
            IoCFactory.Resolve<ILastExportDateService>().AddLastExportDate(new LastExportDate { DeviceId = device.DeviceId, Type = ExportType.CMEP, ExportDate = DateTime.Today.AddDays(-2).AddHours(8) });

            List<ExportResult> results = Run(new CMEPExporter(AddSchedule(ExportType.CMEP, filter, false, false, device)));

            string date = DateTime.Today.AddDays(day).ToString("yyyyMMdd");
            Assert.Equal(new[] { "M-1 KWH " + date + "0800=" + day }, CmepRecords(results.Single().FileName));
            // ExportedTo is the time of the last reading written.
            Assert.Equal(DateTime.Today.AddDays(day).AddHours(8), results.Single().ExportedTo);
        }

        [Theory]
        [InlineData("TRADITIONAL_FORMAT", "kWh total", "10 20")]
        [InlineData("ONE_VALUE_TOTALIZED", "kWh total", "20")]
        [InlineData("CONSUMPTION_CALCULATED_VALUE", "kWhDeliveredTotalPrevious", "10 20")]
        [InlineData("CONSUMPTION_CALCULATED_VALUE", "kWh total", "")]
        public void CMEP_writes_the_registers_as_the_register_format_setting_says(string format, string variable, string values)
        {
            CmepSettings(format);
            Device device = AddDevice("-1", variable);
            // Two register readings a day apart, 10 then 20. Field 16 is the first triple's value,
            // and an empty expected string means no lines were written.
            AddRegister(device, yesterday.AddDays(-1).AddHours(6), 10, variable);
            AddRegister(device, yesterday.AddHours(6), 20, variable);

            List<ExportResult> results = Run(new CMEPExporter(AddSchedule(ExportType.CMEP, Static(yesterday.AddDays(-1), yesterday.AddDays(1).AddMinutes(-1)), false, false, device)));

            Assert.Equal(values, string.Join(" ", File.ReadAllLines(results.Single().FileName).Select(l => l.Split(',')[16])));
        }

        [Fact]
        public void Cancel_stops_a_running_export_and_the_repeated_schedule_waits_for_its_next_run()
        {
            CmepSettings("TRADITIONAL_FORMAT");
            Device device = AddDevice("-1", "kWh total", "kWh");
            // Fifty years, day by day: far longer than the test waits.
            ExportSchedule schedule = AddSchedule(ExportType.CMEP, Static(DateTime.Today.AddYears(-50), DateTime.Today), true, true, device);

            Exporter.Instance().Start();
            IExporter running = null;
            // The assignment inside the lambda keeps the exporter running this schedule for the
            // asserts further down.
            WaitUntil(() => (running = Exporter.Instance().CurrentItems.FirstOrDefault(e => e.GetProgress().ExportScheduleId == schedule.CommonTaskId)) != null, 30);
            // Lets the export get under way before it is cancelled.
            Thread.Sleep(1000);
            Exporter.Instance().Cancel(schedule.CommonTaskId);
            // The cancelled exporter leaves CurrentItems once it has stopped.
            WaitUntil(() => !Exporter.Instance().CurrentItems.Contains(running), 10);
            Exporter.Instance().Stop();

            Assert.Equal("Cancelled", running.GetProgress().ProcessDescription);
            Assert.False(running.GetResults().Single().Result);
            // No last export date is written. The repeated schedule is left not executing, with
            // its next run in the future.
            Assert.Empty(IoCFactory.Resolve<ILastExportDateService>().GetDeviceLastExportDates(device.DeviceId));
            CommonTask task = IoCFactory.Resolve<IExportScheduleService>().GetExportScheduleById(schedule.CommonTaskId).CommonTask;
            Assert.False(task.OnExecution);
            Assert.True(task.NextExecutionDate > DateTime.Now);
        }

        [Fact]
        public void CCEE_writes_a_coleta_file_per_device_with_the_energies_of_each_interval()
        {
            // Channels 1 to 4 are kWh, kWh, kvarh and kvarh; the expected output maps them in
            // order to e_atv_in, e_atv_out, e_rtv_in and e_rtv_out.
            Device device = AddDevice("-1", "kWh total", "kWh", "kWh", "kvarh", "kvarh");
            for (int channel = 1; channel <= 4; channel++)
                AddLoadProfile(device, channel, yesterday.AddHours(1), channel, 10 * channel);

            List<ExportResult> results = Run(new CCEEExporter(AddSchedule(ExportType.CCEE, Static(yesterday, yesterday.AddDays(1).AddMinutes(-1)), false, false, device)));

            XElement coleta = XElement.Load(results.Single().FileName);
            Assert.Equal(device.DeviceId, (string)coleta.Element("medidor").Element("nmro_serie"));
            Assert.Equal(new[] { "01:00:00 1.000 2.000 3.000 4.000", "01:15:00 10.000 20.000 30.000 40.000" }, coleta.Element("energia").Elements("leitura_energ")
                .Select(l => (string)l.Attribute("hora") + " " + string.Join(" ", new[] { "e_atv_in", "e_atv_out", "e_rtv_in", "e_rtv_out" }.Select(n => (string)l.Element(n)))));
            // ExportedTo is the last interval, 01:15.
            Assert.Equal(yesterday.AddHours(1.25), results.Single().ExportedTo);
        }

        [Fact]
        public void PQDIF_writes_a_pqd_file_per_waveform_event_and_channel()
        {
            Device device = AddDevice("-1", "kWh total");
            var events = IoCFactory.Resolve<IEventsService>();
            events.AddEvent(new Events { DeviceId = device.DeviceId, IdVar = "waveform", DateTime = yesterday.AddHours(9), EndDate = yesterday.AddHours(9), UTCDateTime = yesterday.AddHours(9) });
            // The quality id comes from GetWaveFormAvailableEvents, which must list exactly this
            // one event for the device since yesterday.
            decimal quality = events.GetWaveFormAvailableEvents(device.DeviceId, yesterday).Single().QualityId;
            // Two channels: each file holds its own channel's readings.
            var channels = new[] { new { Code = "WAVE1101", Values = new[] { 10.5, -20.25, 30 } }, new { Code = "WAVE1201", Values = new[] { 21, -40.5, 60 } } };
            var reports = new QualityReportCustomRepository(IoCFactory.Resolve<ITraceManager>());
            foreach (var channel in channels)
                for (int i = 0; i < channel.Values.Length; i++)
                    reports.Add(new QualityReport { QualityId = quality, Code = channel.Code, DateTime = yesterday.AddHours(9), Value = channel.Values[i], Microseconds = 100 * i });
            // The order of the codes the repository reports fixes the file index: file i holds the
            // channel codes[i].
            List<string> codes = reports.GetChannelCodes(quality.ToString());

            List<ExportResult> results = Run(new PQDIFExporter(AddSchedule(ExportType.PQDIF, Static(yesterday, yesterday.AddDays(1).AddMinutes(-1)), false, false, device)));

            Assert.Equal(yesterday.AddHours(9), results.Single().ExportedTo);
            for (int index = 0; index < codes.Count; index++)
            {
                string file = Directory.GetFiles(ImportSettings.PQDIFExportFolder, "PQDIF" + device.DeviceId + "_" + index + "_" + quality + "[*.pqd").Single();
                double[] values = channels.Single(c => c.Code == codes[index]).Values;
                // The value series: its count, then each value as a little-endian REAL8.
                string content = BitConverter.ToString(File.ReadAllBytes(file));
                // BitConverter gives the 4-byte count and the 8-byte values in the machine's byte
                // order; the hex of that whole run must appear in the file.
                Assert.Contains(BitConverter.ToString(BitConverter.GetBytes(values.Length).Concat(values.SelectMany(BitConverter.GetBytes)).ToArray()), content);
            }
            // Two codes, so the loop looked for two files.
            Assert.Equal(2, codes.Count);
        }

        [Fact]
        public void IEE_writes_the_load_profile_in_runs_of_consecutive_intervals_and_the_registers()
        {
            // With Both, the IEE file holds the load profile and the registers.
            SetSystemSetting("READINGS_TYPE_TO_EXPORT", "Both");
            Device device = AddDevice("-1", "kWh total", "kWh");
            // A second device that isn't in the schedule.
            AddDevice("-2", "kWh total");
            AddLoadProfile(device, 1, yesterday.AddHours(1), 1, 2);
            // Readings at 01:00 and 01:15, then a gap until 03:00, which gives two contiguous
            // sets.
            AddLoadProfile(device, 1, yesterday.AddHours(3), 3);
            AddRegister(device, yesterday.AddHours(5), 500);

            List<ExportResult> results = Run(new IEEExporter(AddSchedule(ExportType.IEE, Static(yesterday, yesterday.AddDays(1).AddMinutes(-1)), false, false, device)));

            var document = XmlObjectSerializer.DeserializeFromXml<MeterReadingDocument>(File.ReadAllText(results.Single().FileName));
            Channel loadProfile = document.Channels.Single(c => !c.IsRegister), register = document.Channels.Single(c => c.IsRegister);
            // The interval channel id is the device id and channel joined by a colon, with an
            // interval length of 15.
            Assert.Equal(device.DeviceId + ":1 15", loadProfile.ChannelID.IntervalChannelID + " " + loadProfile.IntervalLength);
            Assert.Equal(new[] { "01:00 1 2", "03:00 3" }, loadProfile.ContiguousIntervalSets.Select(set => DateTime.Parse(set.TimePeriod.StartTime).ToString("HH:mm") + " " + string.Join(" ", set.Readings.Select(r => r.Value))));
            // The register channel id uses channel 1001 and holds the single 500 reading.
            Assert.Equal(device.DeviceId + ":1001 500", register.ChannelID.RegisterChannelID + " " + register.Readings.Single().Value);
        }
    }
}
