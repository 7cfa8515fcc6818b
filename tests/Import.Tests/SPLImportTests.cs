/*
 * Drops SPL consumption sheets into the SPL folder and checks the per-meter results. A good row
 * for a meter with one kWh channel must become night-only quarter-hour load profile, a new last
 * read and a success log row. Rows that break a rule still let the file succeed, but they add no
 * load profile, and their log row carries the reason. A bad file name or header sends the whole
 * file to UnSuccess. AddMeter seeds the device, its read rows and an optional last reading before
 * the drop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// SPL consumption sheets (SPL_MMddyyyy.xls) dropped into the SPL folder; SPLImporter spreads each
    /// consumption over the nights of its days as load profile, moves the last read and logs each meter itself.
    /// </summary>
    [Collection("Importer")]
    public class SPLImportTests : IDisposable
    {
        /// <summary>
        /// Shared counter, increased atomically; Name turns it into a different day for each file.
        /// </summary>
        static int files;
        static readonly string[] Header = { "Device Id", "Channel N°", "Initial Date", "Final Date", "Consumption" };
        /// <summary>
        /// Three days ago, fixed for the whole run; every consumption starts from it.
        /// </summary>
        static readonly DateTime Day = DateTime.Today.AddDays(-3);
        readonly ImporterFixture importer;
        readonly string id = ImportedRows.NewTag("SPL");
        readonly List<string> names = new List<string>();

        public SPLImportTests(ImporterFixture importer) { this.importer = importer; }

        public void Dispose()
        {
            ImportedRows.Clean(id);
            foreach (var name in names)
                Db.Sql("DELETE FROM IMPORT_LOG WHERE FILE_NAME = @p0", name);
        }

        /// <summary>A meter with kWh delivered on the given channels; with lastRead, a reading of channel 1 then (SPL takes the last read from the load profile).</summary>
        void AddMeter(DateTime? lastRead, params short[] channels)
        {
            var variables = new List<DeviceVariable>();
            foreach (short channel in channels)
                variables.Add(new DeviceVariable { VarType = "M", IdVar = "kWh del " + channel, Channel = channel, Ke = 1 });
            ImportedRows.AddDevice(id, "(UTC+00:00) Coordinated Universal Time", variables.ToArray());
            // The rows a device is read with (GetDeviceById joins them), which the device service does not add.
            Db.Sql("INSERT INTO TOPOLOGY_USER_DEFINED (NOINS) SELECT @p0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM TOPOLOGY_USER_DEFINED WHERE NOINS = @p0)", id);
            Db.Sql("INSERT INTO LASTREAD (NOINS) SELECT @p0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM LASTREAD WHERE NOINS = @p0)", id);
            if (lastRead.HasValue)
                Db.Sql("INSERT INTO LOAD_PROFILE_READING (ID_READING_DETAIL, UTCDATETIME, DATETIME, READVAL) SELECT ID_READING_DETAIL, @p1, @p1, 0 FROM READING_DETAIL WHERE NOINS = @p0 AND CHANNEL = 1", id, lastRead.Value);
        }

        static byte[] Book(string[] header, params object[][] rows)
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("SPL");
            var all = new List<object[]> { header };
            all.AddRange(rows);
            for (int r = 0; r < all.Count; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < all[r].Length; c++)
                {
                    var cell = row.CreateCell(c);
                    // The cell type follows the value: dates, text, and anything else as a number,
                    // so channel 1 and 96 become numeric cells.
                    if (all[r][c] is DateTime) cell.SetCellValue((DateTime)all[r][c]);
                    else if (all[r][c] is string) cell.SetCellValue((string)all[r][c]);
                    else cell.SetCellValue(Convert.ToDouble(all[r][c]));
                }
            }
            using (var stream = new MemoryStream())
            {
                book.Write(stream);
                return stream.ToArray();
            }
        }

        /// <summary>SPL_MMddyyyy.xls, a different day for every file of the run.</summary>
        static string Name() { return string.Format("SPL_{0:MMddyyyy}.xls", new DateTime(2001, 1, 1).AddDays(Interlocked.Increment(ref files))); }

        string Drop(string name, byte[] content)
        {
            names.Add(name);
            return Db.Drop(importer.Folder("SPL"), name, content, ImportSettings.SPLSuccessFolder, ImportSettings.SPLUnSuccessFolder);
        }

        int LoadProfile(string column, DateTime? at = null)
        {
            // The column expression goes straight into the query; at binds to p1 and is DBNull
            // when it is not given.
            return Db.Count("SELECT " + column + " FROM LOAD_PROFILE_READING l JOIN READING_DETAIL d ON d.ID_READING_DETAIL = l.ID_READING_DETAIL WHERE d.NOINS = @p0", id, at);
        }

        [Fact]
        public void A_consumption_sheet_becomes_night_load_profile_a_new_last_read_and_the_meter_log()
        {
            AddMeter(null, 1);
            Assert.Equal("Success", Drop(Name(), Book(Header, new object[] { id, 1, Day, Day.AddDays(2), 96 })));

            // Two days of quarter hours; the 96 kWh go to the 48 night intervals of each day, 1 kWh each.
            Assert.Equal(192, LoadProfile("COUNT(*)"));
            Assert.Equal(96, LoadProfile("SUM(USAGE_DATA)"));
            // ID_TIME below 360 or from 1080 means before 06:00 or from 18:00: 24 + 24 quarter
            // hours a day. Demand 4 is 1 kWh in 15 minutes expressed per hour.
            Assert.Equal(96, LoadProfile("COUNT(CASE WHEN USAGE_DATA = 1 AND DEMAND = 4 AND (ID_TIME < 360 OR ID_TIME >= 1080) THEN 1 END)"));
            // The new last read is the start of the last interval: Day + 2 minus 15 minutes.
            Assert.Equal(Day.AddDays(2).AddMinutes(-15), Db.Scalar("SELECT DATETIME FROM LASTREAD WHERE NOINS = @p0", id));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM IMPORT_LOG WHERE NOINS = @p0 AND FILE_TYPE = 'SPL' AND STATUS = 1", id));
        }

        /// <summary>
        /// Each row breaks one rule: no meter; channel 2 is not on the meter; channel 2 is on the
        /// meter but has no reading, because only channel 1 got the last read; or the initial date
        /// is a day before the last read.
        /// </summary>
        [Theory]
        [InlineData(false, 0, 1, 0, 2, "The Device is not defined in database")]
        [InlineData(true, 0, 2, 0, 2, "Channel N° (2) is not configured in the Device.")]
        [InlineData(true, 2, 1, 0, 2, "No was found record for the Channel N° (2) configured in the Device.")]
        [InlineData(true, 0, 1, -1, 2, "The initial date must be after or equal than the Last Read date.")]
        public void A_meter_that_fails_a_rule_gets_no_load_profile_and_its_log_says_why(bool meterExists, int otherChannel, int channel, int from, int to, string message)
        {
            if (meterExists)
                AddMeter(Day, otherChannel == 0 ? new short[] { 1 } : new short[] { 1, (short)otherChannel });
            // The file itself still succeeds; the failure shows only in the meter's log row with
            // STATUS 0.
            Assert.Equal("Success", Drop(Name(), Book(Header, new object[] { id, channel, Day.AddDays(from), Day.AddDays(to), 96 })));
            Assert.Equal(message, Db.Scalar("SELECT MESSAGE FROM IMPORT_LOG WHERE NOINS = @p0 AND FILE_TYPE = 'SPL' AND STATUS = 0", id));
            // Apart from the seeded last read at Day, no reading may appear.
            Assert.Equal(0, LoadProfile("COUNT(CASE WHEN l.UTCDATETIME <> @p1 THEN 1 END)", Day));
        }

        [Theory]
        [InlineData("S{0}.xls", "Device Id", "File name has not valid format")]
        [InlineData(null, "Meter", "Invalid Format Header")]
        public void A_sheet_with_a_bad_name_or_header_goes_to_UnSuccess(string name, string firstTitle, string message)
        {
            // A null name yields a valid one, so only the header is wrong. Otherwise the counter
            // fills S{0}.xls, a name without the SPL_ pattern.
            name = name == null ? Name() : string.Format(name, Interlocked.Increment(ref files));
            // The header is cloned so the shared Header stays intact for the other tests.
            var header = (string[])Header.Clone();
            header[0] = firstTitle;
            Assert.Equal("UnSuccess", Drop(name, Book(header, new object[] { id, 1, Day, Day.AddDays(2), 96 })));
            Assert.Equal(message, Db.Scalar("SELECT MESSAGE FROM IMPORT_LOG WHERE FILE_NAME = @p0", name));
        }
    }
}
