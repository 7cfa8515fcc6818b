/*
 * Builds binary Standard files in memory, moves each into the running Importer's Standard folder
 * and waits for it to land in Success or UnSuccess, then checks the rows the import left in the
 * database. Every row and file carries the per-instance id, which Dispose uses to delete that
 * test's rows. A device must be added through AddDevice before a file for it is dropped. Other
 * tests drive the service interface's Stop and Start, sort names with StandardComparer and shift
 * readings with DSTManager without touching any file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Main;
using Meldelia.SynoVan.Application.ImportExport.Main.Standard;
using Meldelia.SynoVan.Application.ImportExport.Main.Standard.Helpers;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// Standard files (binary layouts of 007 Standard/*.cs) dropped into the Standard folder and
    /// taken by the running Importer; the service's Stop/Start through such a file; and the Standard
    /// rules that can break.
    /// </summary>
    [Collection("Importer")]
    public class StandardImportTests : IDisposable
    {
        readonly ImporterFixture importer;
        /// <summary>
        /// "STD" plus eight upper-case hex characters. The pattern id + "%" also matches id + "U",
        /// the device named by the unknown-device case.
        /// </summary>
        readonly string id = "STD" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        static readonly DateTime Day = DateTime.Today.AddDays(-1);

        public StandardImportTests(ImporterFixture importer) { this.importer = importer; }

        public void Dispose()
        {
            // LOAD_PROFILE_READING is cleared through READING_DETAIL, so it must come before
            // READING_DETAIL in the list or its subquery would find no rows left to match.
            foreach (string table in new[] { "LOAD_PROFILE_READING", "READING_DETAIL", "CONFIG", "TMP_READINGS_RG", "TMP_READINGS_EV", "LASTREAD", "DEVICE_LASTREAD", "AUTOMATIC_VALID_SCHEDULE", "IMPORT_LOG", "TOPOLOGY_USER_DEFINED", "TOPOLOGY" })
                Sql("DELETE FROM " + table + " WHERE " + (table == "LOAD_PROFILE_READING" ? "ID_READING_DETAIL IN (SELECT ID_READING_DETAIL FROM READING_DETAIL WHERE NOINS LIKE @tag)" : "NOINS LIKE @tag"));
        }

        object Sql(string sql)
        {
            var adapter = new PSDataAdapter();
            adapter.SetCommandText(sql);
            adapter.AddParameterWithValue("tag", id + "%");
            return adapter.ExecuteScalar(false);
        }

        /// <summary>
        /// Convert.ToInt32 accepts whichever numeric type the provider returns for COUNT(*).
        /// </summary>
        int Count(string sql) { return Convert.ToInt32(Sql(sql)); }

        /// <summary>The device through the device service: a load profile channel, and the flag that lets registers create their variables.</summary>
        void AddDevice()
        {
            var device = new Device { DeviceId = id, Description = id, TimeZone = "(UTC+00:00) Coordinated Universal Time", DeviceUserDefinedFields = new DeviceUserDefinedFields { DeviceId = id } };
            device.DeviceVariables.Add(new DeviceVariable { VarType = "M", IdVar = "kWh del", Channel = 1, Ke = 1 });
            device.DeviceVariables.Add(new DeviceVariable { VarType = "R", IdVar = PSConstants.DownloadAllRegisters, Channel = 900, Ke = 1 });
            var transaction = IoCFactory.Resolve<ITransactionService>();
            // The device is committed before the caller drops a file, so it is already stored when
            // the Importer looks it up.
            transaction.StartTransaction();
            IoCFactory.Resolve<IDeviceService>().AddDevice(device);
            transaction.GeneralCommit();
        }

        [Fact]
        public void Load_profile_register_and_event_files_reach_the_database_and_the_Success_folder()
        {
            AddDevice();
            Assert.Equal("Success", Drop("X" + id + ".tmm", Tmm(id, Day.AddHours(10), 1.5, 2.5, 3.5, 4.5)));
            Assert.Equal("Success", Drop("X" + id + ".trr", Trr(id, Reg(1, "kWh total", 1234.5, Day.AddHours(11)), Reg(2, "kW max", 12.5, Day.AddHours(11)))));
            Assert.Equal("Success", Drop("X" + id + ".tee", Tee(id, Ev(1, Day.AddHours(9), 300), Ev(2, Day.AddHours(9).AddMinutes(5), 0))));

            // The four values of the .tmm file give four LOAD_PROFILE_READING rows, found through
            // their READING_DETAIL rows.
            Assert.Equal(4, Count("SELECT COUNT(*) FROM LOAD_PROFILE_READING l JOIN READING_DETAIL d ON d.ID_READING_DETAIL = l.ID_READING_DETAIL WHERE d.NOINS LIKE @tag"));
            // Bulk inserts (IMPORT_USE_BULK_INSERT, on by default) stage registers and events, the
            // clock difference the importer adds included, for spInsertReadings to move.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM TMP_READINGS_RG WHERE NOINS LIKE @tag"));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM TMP_READINGS_EV WHERE NOINS LIKE @tag"));
            // Intervals are 15 minutes apart from 10:00, so the fourth value is at 10:45, that is
            // 10.75 hours into Day.
            Assert.Equal(Day.AddHours(10.75), Sql("SELECT DATETIME FROM LASTREAD WHERE NOINS LIKE @tag"));
            Assert.Equal(Day.AddHours(11), Sql("SELECT LAST_REGISTER_DATETIME FROM LASTREAD WHERE NOINS LIKE @tag"));
            // One successful IMPORT_LOG row for each of the three files.
            Assert.Equal(3, Count("SELECT COUNT(*) FROM IMPORT_LOG WHERE STATUS = 1 AND NOINS LIKE @tag"));
            // GetFiles without AllDirectories lists only the top level, so the files moved into
            // the Success subfolders do not count.
            Assert.Empty(Directory.GetFiles(importer.Folder("Standard")));
        }

        [Fact]
        public void Service_Stop_pauses_the_Importer_Start_resumes_it_and_CurrentItems_reports_the_file_in_progress()
        {
            AddDevice();
            var service = new ImportServiceInterface();
            service.Stop();
            Assert.False(service.IsRunning());
            // Put rather than Drop, since Moved would wait for a move that cannot happen while the
            // Importer is stopped.
            string name = "X" + id + ".tmm", path = Put(name, Tmm(id, Day.AddHours(10), 1.5, 2.5));
            Thread.Sleep(1000);
            Assert.True(File.Exists(path));

            service.Start();
            Assert.True(service.IsRunning());
            IOProgress progress = null;
            // Polls up to 2000 times 5 ms apart, about ten seconds. The wait is short because the
            // file is listed only while it is being imported.
            for (int i = 0; i < 2000 && progress == null; i++, Thread.Sleep(5))
                progress = service.CurrentItems().FirstOrDefault(p => p.File == name);
            Assert.NotNull(progress);
            Assert.Equal("Success", Moved(name));
            // Once the file has been moved, it is no longer reported as in progress.
            Assert.DoesNotContain(service.CurrentItems(), p => p.File == name);
        }

        [Theory]
        [InlineData("U.bmm", false, "Device was not Create")]
        [InlineData(".brr", true, "Error importing file.")]
        public void A_file_of_an_unknown_device_or_a_malformed_one_ends_in_UnSuccess_with_its_log(string suffix, bool deviceExists, string message)
        {
            if (deviceExists)
                AddDevice();
            // The unknown-device case sends a well-formed .tmm layout for id + "U", which was
            // never added. The malformed case sends 20 zero bytes for the existing device.
            byte[] content = deviceExists ? new byte[20] : Tmm(id + "U", Day.AddHours(10), 1);
            Assert.Equal("UnSuccess", Drop("X" + id + suffix, content));
            Assert.Equal(message, Sql("SELECT MESSAGE FROM IMPORT_LOG WHERE STATUS = 0 AND NOINS LIKE @tag"));
        }

        [Fact]
        public void StandardComparer_puts_stamped_files_first_oldest_first_milliseconds_included()
        {
            var files = new List<string> { "XB.trr", "XA [20240102000000@00000].tmm", "XA [20240101000000@00500].tee", "XC.tee", "XA [20240101000000@00040].trr" };
            files.Sort(new StandardComparer());
            // Stamped names come first, ordered by stamp: @00040 sorts before @00500 when the
            // seconds match, and the 20240102 stamp comes last.
            Assert.Equal(new[] { "XA [20240101000000@00040].trr", "XA [20240101000000@00500].tee", "XA [20240102000000@00000].tmm" }, files.Take(3));
            // Unstamped names follow; their order among themselves is not fixed, hence the
            // OrderBy.
            Assert.Equal(new[] { "XB.trr", "XC.tee" }, files.Skip(3).OrderBy(f => f));
        }

        /// <summary>
        /// A file whose clock and data do not follow DST (behaviours 1/1) gets the bias added inside
        /// the window of its header (Delphi dates); the system's behaviour then keeps or undoes it, or
        /// reports the data to be dropped (the importer clears the readings on that message).
        /// </summary>
        [Theory]
        [InlineData(DSTBehaviour.ShiftToStandardTime, "04-01 13:00 dst,12-01 12:00", "")]
        [InlineData(DSTBehaviour.ObserveDST, "04-01 12:00,12-01 12:00", "")]
        [InlineData(DSTBehaviour.IgnoreData, "04-01 13:00 dst,12-01 12:00", "Device has DST configured, Ignoring Data")]
        public void DSTManager_shifts_readings_inside_the_header_window_as_the_system_setting_says(DSTBehaviour behaviour, string expected, string error)
        {
            var header = new TStdHeader { DSTIni = Delphi(new DateTime(2023, 3, 26, 2, 0, 0)), DstEnd = Delphi(new DateTime(2023, 10, 29, 3, 0, 0)), DSTBias = 60, DSTIniBehavior = TDstIniBehavior.dibClockNoneAndDataNone, DSTEndBehavior = TDstEndBehavior.debClockAndDataNone };
            var readings = new[] { new DateTime(2023, 4, 1, 12, 0, 0), new DateTime(2023, 12, 1, 12, 0, 0) }.Select(d => new ReadingDTO { ReadingDate = d }).ToList();
            var manager = new DSTManager(header, TraceHelper.GetTraceManager("DSTManagerTest.xml"), new DeviceDTO { DeviceId = id });
            // The Delphi day count stored in the header converts back to the same instant.
            Assert.Equal(new DateTime(2023, 3, 26, 2, 0, 0), manager.DstStart);

            // The window runs from 26 March 02:00 to 29 October 03:00 with a 60-minute bias. So
            // the 1 April reading moves from 12:00 to 13:00 and is flagged, while 1 December lies
            // outside the window and stays at 12:00. ObserveDST leaves both at their original
            // times.
            manager.ApplyDST(readings, new TimeZoneDST { ObservesDST = true, DstBehaviourId = (int)behaviour });

            Assert.Equal(expected, string.Join(",", readings.Select(r => r.ReadingDate.ToString("MM-dd HH:mm") + (r.DstApplied ? " dst" : ""))));
            Assert.Equal(error, manager.ErrorMessage);
        }

        /// <summary>Writes the file beside the folder and moves it in, so the checker never sees it half written.</summary>
        string Put(string name, byte[] content)
        {
            string path = Path.Combine(importer.Folder("Standard"), name), temp = Path.Combine(importer.Folder("Standard") + "-staging", name);
            // The staging folder sits beside Standard, not inside it. File.Move throws if the
            // target exists, which the per-instance id in every name avoids.
            Directory.CreateDirectory(Path.GetDirectoryName(temp));
            File.WriteAllBytes(temp, content);
            File.Move(temp, path);
            return path;
        }

        /// <summary>Waits for the Importer to move the file (stamped "name [time].ext") into the week folder of Success or UnSuccess.</summary>
        string Moved(string name)
        {
            // For "XSTD1234ABCD.tmm" the pattern is "XSTD1234ABCD [*.tmm". It matches the stamped
            // copy in any week subfolder, hence AllDirectories.
            string pattern = Path.GetFileNameWithoutExtension(name) + " [*" + Path.GetExtension(name);
            // Up to 300 passes 200 ms apart, about a minute, with Success checked before UnSuccess
            // on each pass. Null after that makes the caller's Assert.Equal fail.
            for (int i = 0; i < 300; i++, Thread.Sleep(200))
                foreach (string result in new[] { "Success", "UnSuccess" })
                    if (Directory.Exists(Path.Combine(importer.Folder("Standard"), result)) && Directory.GetFiles(Path.Combine(importer.Folder("Standard"), result), pattern, SearchOption.AllDirectories).Any())
                        return result;
            return null;
        }

        string Drop(string name, byte[] content)
        {
            Put(name, content);
            return Moved(name);
        }

        /// <summary>
        /// Days since 30 December 1899 with the time as a fraction: 1 January 1900 at noon gives
        /// 2.5.
        /// </summary>
        static double Delphi(DateTime date) { return (date - new DateTime(1899, 12, 30)).TotalDays; }

        /// <summary>Little-endian fields as the importer reads them; a string is a NUL-padded field of the given length.</summary>
        static byte[] Bytes(params object[] fields)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            for (int i = 0; i < fields.Length; i++)
            {
                object f = fields[i];
                // A string takes the next field as its length and is written as exactly that many
                // bytes, zero-padded. So ("", 50) writes 50 zero bytes, and a longer string makes
                // CopyTo throw.
                if (f is string s) { var b = new byte[(int)fields[++i]]; Encoding.ASCII.GetBytes(s).CopyTo(b, 0); writer.Write(b); }
                else if (f is byte[] raw) writer.Write(raw);
                else if (f is double d) writer.Write(d);
                else if (f is float fl) writer.Write(fl);
                else if (f is short sh) writer.Write(sh);
                else if (f is ushort us) writer.Write(us);
                else if (f is int n) writer.Write(n);
                else if (f is byte by) writer.Write(by);
                else if (f is bool bo) writer.Write(bo);
            }
            writer.Flush();
            return stream.ToArray();
        }

        /// <summary>
        /// TenDoubles is 80 zero bytes, the size of ten doubles. Trailer is the four zero bytes
        /// that end each file.
        /// </summary>
        static readonly byte[] TenDoubles = new byte[80], Trailer = new byte[4];

        static byte[] Tmm(string device, DateTime first, params double[] values)
        {
            double now = Delphi(DateTime.Now);
            byte[] header = Bytes(device, 50, (short)15, (short)1, (short)8, now, "", 120, 0f, now, "", 120, 0f, 0d, 0d, (short)0, (byte)2, (byte)0, (byte)0, TenDoubles, (byte)0, 0, (byte)0, 1d);
            // Each interval is a 50-byte blank string, then the value and its time. The i-th time
            // is 15·i minutes after first, so four values cover 10:00 to 10:45.
            var intervals = values.Select((v, i) => Bytes("", 50, v, Delphi(first.AddMinutes(15 * i))));
            return header.Concat(intervals.SelectMany(b => b)).Concat(Trailer).ToArray();
        }

        static byte[] Reg(short code, string name, double value, DateTime date) { return Bytes(code, value, Delphi(date), name, 60, 1d, (ushort)13); }

        static byte[] Trr(string device, params byte[][] registers)
        {
            double now = Delphi(DateTime.Now);
            return Bytes(device, 50, TenDoubles, now, now, false, (byte)0).Concat(registers.SelectMany(r => r)).Concat(Trailer).ToArray();
        }

        /// <summary>
        /// The end is start plus the duration, so Ev(1, 09:00, 300) ends at 09:05 and carries 300
        /// seconds as an int.
        /// </summary>
        static byte[] Ev(short code, DateTime start, int seconds) { return Bytes(code, Delphi(start), Delphi(start.AddSeconds(seconds)), seconds, 0d); }

        static byte[] Tee(string device, params byte[][] events)
        {
            double now = Delphi(DateTime.Now);
            return Bytes(device, 50, now, now, TenDoubles, (byte)0).Concat(events.SelectMany(e => e)).Concat(Trailer).ToArray();
        }
    }
}
