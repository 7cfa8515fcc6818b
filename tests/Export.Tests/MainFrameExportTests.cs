/*
 * Checks the MainFrame export end to end against a live database. The constructor points the
 * services at the database and saves the current MAINFRAME_ settings. The theory then changes
 * those settings, stores a customer with one day of 15-minute readings and a schedule, and runs
 * MainFrameExporter until it reports FINISHED. It parses the written file back into fixed 218-byte
 * records. Dispose deletes every row whose key starts with the tag and then writes the saved
 * settings back, so it must run after each test case; xUnit does this for each case of the theory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Main.Exports;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame;
using Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Xunit;

namespace Export.Tests
{
    /// <summary>
    /// A client, a device with a metered channel in a socket, its load profile and a MainFrame schedule stored
    /// through the code's services, exported by MainFrameExporter and read back with the code's own MV90 parser.
    /// Rows carry the test's tag and are deleted afterwards; the MAINFRAME_ settings get their old values back.
    /// </summary>
    public class MainFrameExportTests : IDisposable
    {
        /// <summary>
        /// A prefix of "MF" and eight hex digits, unique per test instance. Every key the test
        /// writes starts with it, including the device id tag + "-1", so the LIKE tag% deletes in
        /// Dispose reach all of them.
        /// </summary>
        readonly string tag = "MF" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string folder;
        /// <summary>
        /// Yesterday at midnight. The schedule covers this day from 00:00 to 23:59, and the
        /// readings fall on it.
        /// </summary>
        readonly DateTime day = DateTime.Today.AddDays(-1);
        /// <summary>
        /// Filled in the constructor before the test changes anything. Dispose uses it to put back
        /// the name and value of each MAINFRAME_ setting.
        /// </summary>
        readonly List<SystemSetting> before;

        public MainFrameExportTests()
        {
            // The export folder is placed inside this per-test folder, so Dispose's recursive
            // delete also removes the exported file.
            folder = Path.Combine(Path.GetTempPath(), "Export.Tests", tag);
            PSCache.ApplicationPath = folder;
            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", "prime", PSProvider.Oracle);
            PSConnection.ClearConnection();
            // This call goes through the services, so it has to come after the connection is saved
            // and cleared above.
            before = IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings().Where(s => s.ParameterName.StartsWith("MAINFRAME_")).ToList();
        }

        public void Dispose()
        {
            // Order matters. LOAD_PROFILE_READING is deleted first because its subquery finds rows
            // through READING_DETAIL, which is deleted further down the list. All MAINFRAME
            // settings are deleted here and re-added from before below.
            foreach (string delete in new[] {
                "DELETE FROM LOAD_PROFILE_READING WHERE ID_READING_DETAIL IN (SELECT ID_READING_DETAIL FROM READING_DETAIL WHERE NOINS LIKE @tag)",
                "DELETE FROM COMMON_TASK WHERE OWNERX LIKE @tag", "DELETE FROM CLIENTS WHERE IDCLIENT LIKE @tag", "DELETE FROM SOCKETS WHERE IDSOCKET LIKE @tag",
                "DELETE FROM SYSTEM_SETTINGS WHERE SYSTEM_PARAMETER LIKE 'MAINFRAME%'" }
                .Concat(new[] { "DEVICE_SOCKET_DATES", "CONFIG_VALID_SETTINGS", "READING_DETAIL", "CONFIG", "LAST_EXPORT", "TOPOLOGY_USER_DEFINED", "TOPOLOGY" }.Select(t => "DELETE FROM " + t + " WHERE NOINS LIKE @tag")))
            {
                var adapter = new PSDataAdapter();
                adapter.SetCommandText(delete);
                // The pattern tag + "%" makes each LIKE a prefix match. For example, the tag
                // matches both the socket id tag and the device id tag + "-1".
                adapter.AddParameterWithValue("tag", tag + "%");
                adapter.ExecuteNonQuery(false);
            }
            // When no MAINFRAME_ settings existed at the start, nothing is re-added and the table
            // is left without them.
            if (before.Count > 0)
                IoCFactory.Resolve<ISystemSettingsService>().AddSystemSettings(before.Select(s => new SystemSetting { ParameterName = s.ParameterName, Value = s.Value }).ToList());
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>A customer with one socket holding one 15-minute device with channel 1 (kWh) and three readings of the day.</summary>
        void AddCustomer(string rateCode)
        {
            IoCFactory.Resolve<IClientService>().AddClient(new Client { ClientId = tag, Description = "Customer " + tag });
            // AccountNo comes back as the header's account number. UserDefined01 is the dials
            // field named in the comment below.
            var device = new Device { DeviceId = tag + "-1", Description = "mv90", NoIntervals = 15, ClientId = tag, AccountNo = "A" + tag, DeviceUserDefinedFields = new DeviceUserDefinedFields { DeviceId = tag + "-1", UserDefined01 = "5" } };
            // Ke = 2 is asserted as the channel's PulseMultiplier, and the unit of measure as its
            // PrimaryUOMDescription.
            var variable = new DeviceVariable { VarType = "M", IdVar = "lp1", Channel = 1, UoM = "kWh", Ke = 2, PT = 1 };
            variable.ValidSettings = new List<VariableValidSetting> { new VariableValidSetting { IdVar = "lp1", Channel = 1, ValidType = 1, FlagType = "Estimate" } };
            device.DeviceVariables.Add(variable);
            var transaction = IoCFactory.Resolve<ITransactionService>();
            // The device, with its variable and valid settings, is added inside one transaction
            // that is committed before the socket refers to the device.
            transaction.StartTransaction();
            IoCFactory.Resolve<IDeviceService>().AddDevice(device);
            transaction.GeneralCommit();
            // MainFrame settings left at their defaults: application code in socket field 1, rate code in 2, status code in 3; dials in device field 1.
            IoCFactory.Resolve<ISocketService>().AddSocket(new Socket { SocketId = tag, ClientId = tag, LocationAddress1 = "1 Main St", UserDefined01 = "DP", UserDefined02 = rateCode, UserDefined03 = "7" });
            // The link starts ten days before the exported day, so the device sits in the socket
            // for the whole export range.
            IoCFactory.Resolve<ISocketDevicesService>().AddSocketDevice(new SocketDevices { SocketId = tag, DeviceId = device.DeviceId, StartDate = day.AddDays(-10) });

            // Single expects adding the device to have created exactly one reading detail, and
            // throws if there is none or more than one.
            int detail = IoCFactory.Resolve<IReadingDetailService>().GetDeviceReadingDetails(device.DeviceId).Single().ReadingDetailId;
            // Minutes 0, 15 and 1425 give 00:00, 00:15 and 23:45, with values 11, 12 and 13 taken
            // from the second Select's index. TimeId is minutes since midnight, so it is 1425 for
            // the last reading.
            var readings = new[] { 0, 15, 1425 }.Select((minute, i) => day.AddMinutes(minute)).Select((t, i) => new LoadProfileReading
            {
                ReadingDetailId = detail, DateTime = t, UTCDateTime = t, DateId = int.Parse(t.ToString("yyyyMMdd")), TimeId = (short)(t.Hour * 60 + t.Minute), ReadVal = 11 + i, RawData = 11 + i, Flag = "0"
            }).ToList();
            IoCFactory.Resolve<ILoadProfileService>().AddLoadProfileReadings(readings, false);
        }

        /// <summary>
        /// A rate code of "R1" lets the socket export. A null rate code makes the export fail with
        /// "Rate Code is invalid".
        /// </summary>
        [Theory]
        [InlineData("R1", true)]
        [InlineData(null, false)]
        public void A_MainFrame_schedule_exports_its_socket_as_an_MV90_customer_set(string rateCode, bool exported)
        {
            var settingsService = IoCFactory.Resolve<ISystemSettingsService>();
            List<SystemSetting> settings = settingsService.GetSystemSettings();
            // The MainFrameSettings instance is not kept. The test relies on its setters writing
            // into the entries of settings, which are saved on the next line. MainFrameIncludeCRLF
            // is the reason each record ends in 13, 10.
            new MainFrameSettings(settings) { MainFramexportFolder = Path.Combine(folder, "MV90"), MainFrameIncludeCRLF = true };
            settingsService.ModifySystemSettingsList(settings);
            AddCustomer(rateCode);
            // OwnerX = tag lets Dispose delete the task. NextExecutionDate is a year ahead.
            var task = new CommonTask { ExecutionDate = DateTime.Now, NextExecutionDate = DateTime.Now.AddYears(1), OwnerX = tag, RetryNo = 1, MaxDuration = 100, Type = TaskType.PSExportTask, Frequency = "Day:1" };
            // A static filter from 00:00 to 23:59 of the day. It comes back as the result's
            // ExportedFrom/ExportedTo and as the header's start and stop times.
            var schedule = new ExportSchedule { CommonTask = task, Type = ExportType.MainFrame, DateFilter = new DateFilter { DynamicDate = DynamicDate.StaticDate, InitialDate = day, FinalDate = day.AddDays(1).AddMinutes(-1) } };
            // As AddExportScheduleFrm saves it: combo indexes, 0 = none, so the application code comes from the socket; 2 = RE.
            schedule.ExportFileSetting = new ExportFileSetting { FileSettings = new FileSettings { Prefix = "MV", Suffix = ".DAT", ApplicationCodeIndex = 0, TransmissionTypeIndex = 2 } };
            schedule.ExportScheduleDevices.Add(new ExportScheduleDevice { DeviceId = tag + "-1" });
            // task.Id is read on the next line, so adding the schedule is expected to fill it in.
            IoCFactory.Resolve<IExportScheduleService>().AddExportSchedule(schedule);

            // The exporter gets the schedule as read back from the store, not the in-memory object
            // built above.
            IExporter exporter = new MainFrameExporter(IoCFactory.Resolve<IExportScheduleService>().GetExportScheduleById(task.Id));
            exporter.ExportFile();
            // Polls every 100 ms up to 300 times, about 30 seconds in all. If the export is still
            // running after that, the results are read anyway.
            for (int i = 0; i < 300 && exporter.GetProgress().Type != PSProgressType.FINISHED; i++)
                Thread.Sleep(100);
            // One device in the schedule gives exactly one result.
            ExportResult result = exporter.GetResults().Single();
            exporter.Dispose();

            // All four result fields are compared in one array, so a single failure shows every
            // mismatch at once.
            Assert.Equal(new object[] { exported, tag + "-1", day, day.AddDays(1).AddMinutes(-1) }, new object[] { result.Result, result.DeviceId, result.ExportedFrom, result.ExportedTo });
            if (!exported)
            {
                Assert.Equal("Rate Code is invalid", result.ErrorMessage);
                // A rejected socket writes nothing, and the export folder is not even created.
                Assert.False(Directory.Exists(Path.Combine(folder, "MV90")));
                return;
            }
            Assert.Matches(@"MV\d{14}\.DAT$", result.FileName);
            byte[] file = File.ReadAllBytes(result.FileName);
            var encoding = System.Text.Encoding.GetEncoding("IBM037");
            // Customer header, channel header, one interval record (96 values, one day) and the trailer, 218 bytes each.
            List<MV90MainFrame> records = Enumerable.Range(0, file.Length / 218).Select(i => MV90FrameFactory.GetFrameRecord(file.Skip(218 * i).Take(218).ToArray(), encoding)).ToList();
            // Four records of 218 bytes make 872 bytes. The first record's last two bytes are CR
            // and LF.
            Assert.Equal(new[] { 218 * 4, 13, 10 }, new[] { file.Length, (int)file[216], (int)file[217] });

            var header = Assert.IsType<CustomerHeaderRecord>(records[0]);
            Assert.Equal(new object[] { tag, "Customer " + tag, "1 Main St", "A" + tag, 1, "RE", "DP", day, day.AddDays(1).AddMinutes(-1), "R1" },
                new object[] { header.CustomerId.Trim(), header.CustomerName.Trim(), header.CustomerAddressLine1.Trim(), header.CustomerAccountNumber.Trim(), header.TotalLogicalChannels,
                    header.TransmissionType, header.ApplicationCode, header.StartDateTime, header.StopDateTime, header.RateCode.Trim() });
            var channel = Assert.IsType<ChannelHeaderRecord>(records[1]);
            // TotalPulses is 11 + 12 + 13 = 36, the sum of the three stored readings.
            Assert.Equal(new object[] { tag, tag + "-1", day, "kWh", 2.0, 11 + 12 + 13 }, new object[] { channel.CustomerId.Trim(), channel.RecorderId.Trim(), channel.StartDateTime, channel.PrimaryUOMDescription.Trim(), channel.PulseMultiplier, channel.TotalPulses });
            var intervals = Assert.IsType<IntervalDataRecord>(records[2]);
            intervals.GetReadings(day, 4);
            // 15-minute slots start at midnight, so 23:45 is slot 1425 / 15 = 95. Slot 2 (00:30)
            // has no reading and reads 0.
            Assert.Equal(new[] { 11, 12, 0, 13 }, new[] { 0, 1, 2, 95 }.Select(i => (int)intervals.Readings[i].ReadingValue));
            Assert.Equal(day.AddMinutes(1425), intervals.Readings[95].ReadingDateTime);
            var trailer = Assert.IsType<TrailerRecordLayout0>(records[3]);
            // The record count of 3 matches the header, channel and interval records that come
            // before the trailer.
            Assert.Equal(new[] { 1, 3 }, new[] { trailer.TotalCustomers, trailer.TotalRecordCount });
        }
    }
}
