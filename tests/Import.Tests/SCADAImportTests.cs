/*
 * Builds SCADA csv files, a device line followed by four interval lines, and drops them into the
 * SCADA folder. For a known device with kWhD and kWhR variables, the importer must store one
 * reading per line and channel, and it must set the device's interval length to the spacing of the
 * lines. The theory runs this for spacings of 15 and 60 minutes. A file for a device that is not
 * in the database must go to UnSuccess and leave a SCADA row in IMPORT_LOG.
 */
using System;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// J18: a SCADA csv (a device line, then "dd/MM/yyyy HH:mm;kWhD;kWhR" intervals) read by SCADAImporter through
    /// SCADAFolderChecker and saved as load profile by the standard saver.
    /// </summary>
    [Collection("Importer")]
    public class SCADAImportTests : IDisposable
    {
        readonly string tag = ImportedRows.NewTag("SCA");

        public void Dispose() { ImportedRows.Clean(tag); }

        string File(string device, int minutes = 15)
        {
            DateTime day = DateTime.Today.AddDays(-1);
            // The first line is the device id and a semicolon. It is followed by lines at minutes,
            // 2×, 3× and 4× minutes after yesterday's midnight, with kWhD values 1.5, 2.5, 3.5,
            // 4.5 and kWhR always 0.5.
            return device + ";" + Environment.NewLine + string.Join(Environment.NewLine,
                Enumerable.Range(1, 4).Select(i => string.Format("{0:dd/MM/yyyy HH:mm};{1}.5;0.5", day.AddMinutes(minutes * i), i))) + Environment.NewLine;
        }

        string Drop(string content)
        {
            return ImportedRows.DropAndWait(ImportSettings.SCADAPath[0], tag + ".csv", content, ImportSettings.SCADASuccessFolder, ImportSettings.SCADAUnSuccessFolder);
        }

        /// <summary>The device's interval length is the minutes between two lines, an hour included.</summary>
        [Theory]
        [InlineData(15)]
        [InlineData(60)]
        public void SCADA_intervals_land_in_the_load_profile_of_both_channels(int minutes)
        {
            ImportedRows.AddDevice(tag, "(GMT) Greenwich Mean Time",
                new DeviceVariable { VarType = "M", IdVar = "kWhD", Channel = 1, Ke = 1, KvaNumber = 0 },
                new DeviceVariable { VarType = "M", IdVar = "kWhR", Channel = 2, Ke = 1, KvaNumber = 0 });

            Assert.Equal("Success", Drop(File(tag, minutes)));

            // 4 lines × 2 channels give 8 rows, and kWhD adds up to 1.5 + 2.5 + 3.5 + 4.5 = 12.
            Assert.Equal(8, ImportedRows.Count("SELECT COUNT(*) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS LIKE @tag", tag));
            Assert.Equal(12.0, Convert.ToDouble(ImportedRows.Scalar("SELECT SUM(L.USAGE_DATA) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS LIKE @tag AND D.IDVAR = 'kWhD'", tag)));
            // NOINTERVALS is read through Count and must equal the spacing of the lines: 15 or 60.
            Assert.Equal(minutes, ImportedRows.Count("SELECT NOINTERVALS FROM TOPOLOGY WHERE NOINS LIKE @tag", tag));
        }

        [Fact]
        public void SCADA_file_of_a_device_not_in_the_database_goes_to_UnSuccess_with_its_log()
        {
            // AddDevice is never called here, so the device line names a device the database does
            // not have.
            Assert.Equal("UnSuccess", Drop(File(tag)));

            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM IMPORT_LOG WHERE NOINS = @tag AND FILE_TYPE = 'SCADA' AND MESSAGE = 'Device not defined in database'", tag, false));
        }
    }
}
