using System;
using System.IO;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// J15: MeterSync csv lines read by MeterSyncImporter and saved by MeterSyncDataSaver: "I" creates the device
    /// and opens it in its socket, any other operation closes it; each line is logged and the file is copied to
    /// the output folder with the result of each line.
    /// </summary>
    [Collection("Importer")]
    public class MeterSyncImportTests : IDisposable
    {
        readonly string tag = ImportedRows.NewTag("MSY");


        public void Dispose() { ImportedRows.Clean(tag); }

        string Line(string operation, DateTime date)
        {
            // Thirteen comma-separated fields: the operation first, the tag as the device id, a
            // description, device type REX, the date as yyyyMMdd, an account built from the tag,
            // then the remaining fixed values and a last field made of the tag and C.
            return string.Join(",", operation, tag, "Meter " + tag, "REX", date.ToString("yyyyMMdd"), "ACC" + tag, "u98", "Street 1", "2.5", "41.5", "u99", "u100", tag + "C");
        }

        string Drop(string name, string line)
        {
            // Each file holds that one line, ended by a newline.
            return ImportedRows.DropAndWait(ImportSettings.MeterSyncPath[0], name, line + Environment.NewLine, ImportSettings.MeterSyncSuccessFolder, ImportSettings.MeterSyncUnSuccessFolder);
        }

        [Fact]
        public void MeterSync_activates_a_new_device_in_its_socket_then_deactivates_it()
        {
            Assert.Equal("Success", Drop(tag + "1.csv", Line("I", DateTime.Today.AddDays(-10))));

            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS LIKE @tag AND IDINSTYPE = 'REX'", tag));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM SOCKETS WHERE IDSOCKET LIKE @tag", tag));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE NOINS LIKE @tag AND END_DATE IS NULL", tag));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM METERSYNC_LOG WHERE NOINS LIKE @tag AND OPERATION = 'Active' AND RESULT = 'pass'", tag));
            // The output copy is named after the dropped file followed by an underscore, and
            // Single fails if no copy or several copies match. Its content is the input line with
            // ",pass" appended.
            string output = Directory.GetFiles(ImportSettings.MeterSyncOutputFolder, tag + "1_*.csv").Single();
            Assert.Equal(Line("I", DateTime.Today.AddDays(-10)) + ",pass", File.ReadAllText(output).Trim());

            Assert.Equal("Success", Drop(tag + "2.csv", Line("O", DateTime.Today.AddDays(-1))));

            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE NOINS LIKE @tag AND END_DATE IS NOT NULL", tag));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM METERSYNC_LOG WHERE NOINS LIKE @tag AND OPERATION = 'Inactive' AND RESULT = 'pass'", tag));
        }

        [Fact]
        public void MeterSync_deactivating_an_unknown_device_goes_to_UnSuccess_with_its_log()
        {
            // No device with this tag was ever created, so the O line has nothing to close, yet
            // METERSYNC_LOG still gets a fail row for it.
            Assert.Equal("UnSuccess", Drop(tag + ".csv", Line("O", DateTime.Today)));

            Assert.Equal(0, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS LIKE @tag", tag));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM METERSYNC_LOG WHERE NOINS LIKE @tag AND RESULT = 'fail' AND DETAILS LIKE '%does not exists%'", tag));
        }
    }
}
