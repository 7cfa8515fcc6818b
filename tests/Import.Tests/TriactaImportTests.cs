using System;
using System.IO;
using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// A Triacta settings file (.xml) creates the unit and its circuits as meters, each in its own
    /// socket; then a data file (.tr3) brings their interval, register and event readings.
    /// </summary>
    [Collection("Importer")]
    public class TriactaImportTests : IDisposable
    {
        static readonly DateTime Day = DateTime.Today.AddDays(-1);
        readonly ImporterFixture importer;
        readonly string id = ImportedRows.NewTag("TRI");
        readonly bool clientExisted = Db.Count("SELECT COUNT(*) FROM CLIENTS WHERE IDCLIENT = 'Triacta'") > 0;

        public TriactaImportTests(ImporterFixture importer) { this.importer = importer; }

        public void Dispose()
        {
            ImportedRows.Clean(id);
            foreach (var table in new[] { "AUTOMATIC_VALID_SCHEDULE", "DEVICE_VALID_SETTINGS", "METER_PORTGROUPS_ASSIGNMENT" })
                Db.Sql("DELETE FROM " + table + " WHERE NOINS LIKE @p0", id + "%");
            Db.Sql("DELETE FROM IMPORT_LOG WHERE MESSAGE LIKE @p0", "%" + id + "%");
            if (!clientExisted)
                Db.Sql("DELETE FROM CLIENTS WHERE IDCLIENT = 'Triacta'");
        }

        string Drop(string name, string content)
        {
            return Db.Drop(importer.Folder("Triacta"), name, Encoding.UTF8.GetBytes(content), ImportSettings.TriactaSuccessFolder, ImportSettings.TriactaUnSuccessFolder);
        }

        string Settings(string root, string model)
        {
            return string.Format("<{0}><UnitSerial>{1}</UnitSerial><PT_Ratio>1</PT_Ratio><Interval>15</Interval><ModelNum>{2}</ModelNum>" +
                "<Circuit><Name>{1}A</Name></Circuit><Circuit><Name>{1}B</Name></Circuit></{0}>", root, id, model);
        }

        /// <summary>
        /// A banner, the line naming the meter of each column (circuits A and B, and X that is not in the database),
        /// then date, time, register type (1 Wh interval, 2 Wh cumulative, 3 event) and one value per meter.
        /// </summary>
        string Data()
        {
            string date = Day.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            return string.Join("\r\n", "#1 Powerhawk 6320, H/W 1.0, F/W 2.0, HW 3, FW 4", date + ",00:00,0," + id + "A," + id + "B," + id + "X",
                date + ",00:15,1,1.5,2.5,9", date + ",00:30,1,1.5,2.5,9", date + ",00:30,2,100.5,200.5,9", date + ",00:20,3,31") + "\r\n";
        }

        [Fact]
        public void A_settings_file_creates_the_meters_in_their_sockets_and_a_data_file_brings_their_readings()
        {
            Assert.Equal("Success", Drop(id + ".xml", Settings("POWERHAWK_6320_SETTINGS", "2P-20")));
            Assert.Equal(new[] { id + "|" + id, id + "A|" + id, id + "B|" + id }, Db.Column("SELECT CONCAT(CONCAT(NOINS, '|'), MASTER) FROM TOPOLOGY WHERE NOINS LIKE @p0 AND IDCLIENT = 'Triacta' ORDER BY NOINS", id + "%"));
            Assert.Equal(3, Db.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE IDSOCKET = NOINS AND NOINS LIKE @p0 AND END_DATE IS NULL", id + "%"));
            // The meters take the machine's zone by its name, which on Windows reads "(UTC…) …" and under Mono just "UTC";
            // the data side cuts the offset out of the parentheses, so the meters get the Windows form here.
            Db.Sql("UPDATE TOPOLOGY SET METERTIMEZONE = '(UTC+00:00) Coordinated Universal Time' WHERE NOINS LIKE @p0", id + "%");

            Assert.Equal("Success", Drop(id + ".tr3", Data()));
            // Each circuit gets its interval variable and two quarter hours of it; with bulk inserts (the default) its register
            // and the event are staged in the TMP tables.
            Assert.Equal(new[] { id + "A|1|Wh Interval", id + "B|1|Wh Interval" }, Db.Column("SELECT CONCAT(CONCAT(CONCAT(CONCAT(NOINS, '|'), CHANNEL), '|'), IDVAR) FROM CONFIG WHERE NOINS LIKE @p0 AND VARTYPE = 'M' ORDER BY NOINS", id + "%"));
            Assert.Equal(new[] { "1.5", "1.5", "2.5", "2.5" }, Db.Column("SELECT l.RAW_DATA FROM LOAD_PROFILE_READING l JOIN READING_DETAIL d ON d.ID_READING_DETAIL = l.ID_READING_DETAIL WHERE d.NOINS LIKE @p0 ORDER BY d.NOINS, l.UTCDATETIME", id + "%"));
            Assert.Equal(new[] { "100.5", "200.5" }, Db.Column("SELECT READVAL FROM TMP_READINGS_RG WHERE NOINS LIKE @p0 AND IDVAR = 'Wh Cumulative' ORDER BY NOINS", id + "%"));
            Assert.Equal(2, Db.Count("SELECT COUNT(*) FROM TMP_READINGS_EV WHERE NOINS LIKE @p0 AND IDVAR = 'Power Fail or Reset'", id + "%"));
            // The column of a meter that is not in the database is logged and left out.
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM IMPORT_LOG WHERE FILE_TYPE = 'Triacta' AND STATUS = 0 AND MESSAGE = @p0", "Device : " + id + "X, Not found, Ignoring Readings"));
        }

        [Theory]
        [InlineData(".xml", "POWERHAWK_6320_SETTINGS", "6312-120V-1P-12", "The model does not match the header")]
        [InlineData(".xml", "POWERHAWK_6400_SETTINGS", "2P-20", "File header does not match the schema")]
        [InlineData(".tr3", null, null, "Error importing file.")]
        public void A_settings_file_of_another_model_or_a_data_file_that_is_not_one_goes_to_UnSuccess(string extension, string root, string model, string message)
        {
            string content = root != null ? Settings(root, model) : "no date, no meters\r\n";
            Assert.Equal("UnSuccess", Drop(id + extension, content));
            Assert.Equal(message, Db.Scalar("SELECT MESSAGE FROM IMPORT_LOG WHERE FILE_NAME = @p0", id + extension));
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS LIKE @p0", id + "%"));
        }
    }
}
