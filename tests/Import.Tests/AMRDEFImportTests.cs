/*
 * Runs the AMRDEF and CMSCRF imports end to end. Each test builds an XML document from small
 * string builders, drops it into an import folder through ImportedRows.DropAndWait, and then
 * counts the rows the import left in the database. xUnit makes a new instance for each test, so
 * every test gets its own tag from ImportedRows.NewTag. Dispose then removes the rows stored under
 * that tag and under the AMI id derived from it. Device names are the tag plus a one-letter
 * suffix, which keeps the rows of each device apart. The "Importer" collection keeps these tests
 * from running in parallel with the others in that collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// AMRDEF export documents read by AMRDEFImporter (root AMRDEF, AMRDEF folder) and by its
    /// CMSCRFImporter form (root PRIMEDEF, AMI folder, "X&lt;id&gt; [stamp].xml" names), saved by ImportedDataSaver.
    /// </summary>
    [Collection("Importer")]
    public class AMRDEFImportTests : IDisposable
    {
        /// <summary>
        /// A new tag for each test instance; the Substring(4, 7) in the constructor needs it to be
        /// at least 11 characters long.
        /// </summary>
        readonly string tag = ImportedRows.NewTag("AMR");
        // CMSCRF names hold an 8-character device id: "X<id> [yyyyMMddHHmmss].xml".
        readonly string ami;
        /// <summary>
        /// Yesterday's date, fixed once when the type is initialised; every timestamp and install
        /// date in the documents is built on it, so a run that crosses midnight still uses the same
        /// day.
        /// </summary>
        static readonly string Day = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");

        /// <summary>
        /// 'C' plus seven characters of the tag gives the eight-character id that CMSCRF file names
        /// hold.
        /// </summary>
        public AMRDEFImportTests() { ami = "C" + tag.Substring(4, 7); }

        public void Dispose()
        {
            // Both ids are cleaned because the CMSCRF test stores its meter under ami rather than
            // under tag.
            ImportedRows.Clean(tag);
            ImportedRows.Clean(ami);
        }

        string DropAmi(string content)
        {
            // The name follows the CMSCRF pattern: X, the id, and a bracketed local timestamp to
            // the second. The tests expect the returned string to be "Success" or "UnSuccess".
            return ImportedRows.DropAndWait(ImportSettings.CMSCRFPath[0], "X" + ami + " [" + DateTime.Now.ToString("yyyyMMddHHmmss") + "].xml", content,
                ImportSettings.CMSCRFSuccessFolder, ImportSettings.CMSCRFUnSuccessFolder);
        }

        static string Meter(string meter, string account)
        {
            // The serial number is 'S' plus the meter name, and the account name is the account
            // plus 'C'. The meter is installed at midnight of Day, before its readings on that
            // same day.
            return string.Format("<Meter MeterName=\"{0}\" MeterType=\"A3\" SerialNumber=\"S{0}\" AccountIdent=\"{1}\" AccountName=\"{1}C\" " +
                "Timezone=\"(GMT) Greenwich Mean Time\" TimeZoneIndex=\"0\" InstallDate=\"{2} 00:00:00\" />", meter, account, Day);
        }

        static string Consumption(double value)
        {
            // One delivered kWh Total reading at noon of Day, with multiplier 1, so the stored
            // value equals the given value.
            return string.Format("<ConsumptionData><ConsumptionSpec UOM=\"kWh\" Direction=\"Delivered\" TouBucket=\"Total\" MeasurementPeriod=\"Current\" Multiplier=\"1\" />" +
                "<Reading Value=\"{0}\" TimeStamp=\"{1} 12:00:00\" /></ConsumptionData>", value, Day);
        }

        string Document(params string[] meterReadings)
        {
            // Every document carries one unread meter, tag + 'N' with status "No answer", which
            // the first test looks for again in IMPORT_LOG.
            return string.Format("<AMRDEF><ScheduleExecution started=\"{0} 00:00:00\"><ScheduleInfo Name=\"Daily\" /><MetersNotRead><Meter MeterName=\"{1}N\"><Status>No answer</Status></Meter></MetersNotRead></ScheduleExecution>{2}</AMRDEF>",
                Day, tag, string.Join("", meterReadings));
        }

        static string Readings(string meter, string account, params string[] items)
        {
            // Collected at 13:00, after the noon consumption reading.
            return string.Format("<MeterReadings CollectionTime=\"{0} 13:00:00\">{1}{2}</MeterReadings>", Day, Meter(meter, account), string.Join("", items));
        }

        string Drop(string name, string content)
        {
            // The same call as DropAmi, made on the AMRDEF input folder and its success and
            // failure folders.
            return ImportedRows.DropAndWait(ImportSettings.AMRDEFPath[0], name, content, ImportSettings.AMRDEFSuccessFolder, ImportSettings.AMRDEFUnSuccessFolder);
        }

        int Registers(string device, string condition = "")
        {
            // Adds the counts of both register tables, so a reading is counted whether it was
            // written to READREGS or to TMP_READINGS_RG. The condition must start with " AND ".
            return ImportedRows.Count("SELECT COUNT(*) FROM READREGS WHERE NOINS = @tag" + condition, device, false) + ImportedRows.Count("SELECT COUNT(*) FROM TMP_READINGS_RG WHERE NOINS = @tag" + condition, device, false);
        }

        [Fact]
        public void AMRDEF_meters_with_socket_registers_load_profile_and_events_are_saved_and_meters_not_read_are_logged()
        {
            // Four quarter-hour readings from 00:15 to 01:00 with raw values 1.5, 2.5, 3.5 and 4.5
            // (i + 1 followed by ".5"); the test expects four LOAD_PROFILE_READING rows for each
            // meter.
            string intervals = "<IntervalData><IntervalSpec UOM=\"kWh\" Direction=\"Delivered\" Multiplier=\"1\" Channel=\"1\" Interval=\"15\" />" +
                string.Join("", new[] { "00:15", "00:30", "00:45", "01:00" }.Select((t, i) => string.Format("<Reading RawReading=\"{0}.5\" TimeStamp=\"{1} {2}:00\" />", i + 1, Day, t))) + "</IntervalData>";
            string events = string.Format("<EventData><EventSpec Type=\"Power Outage\" /><Event Value=\"1\" State=\"Active\" TimeStamp=\"{0} 10:00:00\" DiscoveredAt=\"{0} 10:05:00\" /></EventData>" +
                "<DemandResetCount Count=\"3\" TimeStamp=\"{0} 11:00:00\" />", Day);
            // A kW max demand and a kVAR coincident demand at the same time.
            string demands = string.Format("<MaxDemandData><MaxDemandSpec UOM=\"kW\" Direction=\"Delivered\" TouBucket=\"Total\" MeasurementPeriod=\"Current\" Multiplier=\"1\" />" +
                "<Reading Value=\"42.75\" TimeStamp=\"{0} 18:15:00\" /></MaxDemandData><CoincidentDemandData><CoincidentDemandSpec UOM=\"kVAR\" Direction=\"Delivered\" " +
                "TouBucket=\"Total\" MeasurementPeriod=\"Current\" Multiplier=\"1\" /><Reading Value=\"17.5\" TimeStamp=\"{0} 18:15:00\" /></CoincidentDemandData>", Day);
            // Two meters with the same blocks: M on socket tag + 'S' and P on socket tag + 'T'.
            string document = Document(Readings(tag + "M", tag + "S", Consumption(1234.5), intervals, events, demands), Readings(tag + "P", tag + "T", Consumption(1), intervals, events, demands));

            Assert.Equal("Success", Drop(tag + ".xml", document));

            foreach (string meter in new[] { "M", "P" })
            {
                Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS = @tag AND IDINSTYPE = 'A3'", tag + meter, false));
                Assert.Equal(4, ImportedRows.Count("SELECT COUNT(*) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS = @tag", tag + meter, false));
                // The consumption register, the event and the demand reset count, whose variables are Status (register) ones, and the two demands.
                Assert.Equal(5, Registers(tag + meter));
                // Finds the kVAR coincident demand by its variable name, its value and its 18:15
                // time.
                Assert.Equal(1, Registers(tag + meter, " AND IDVAR = 'kVARDeliveredTotalCurrent' AND READVAL = 17.5 AND DATETIME = TIMESTAMP '" + Day + " 18:15:00'"));
                Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TMP_READINGS_RG WHERE NOINS = @tag AND IDVAR = 'Power Outage'", tag + meter, false));
            }
            // Only socket S is checked here; M is the one meter it holds.
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE IDSOCKET = @tag", tag + "S", false));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM IMPORT_LOG WHERE NOINS = @tag AND FILE_TYPE = 'AMRDEF' AND MESSAGE = 'No answer'", tag + "N", false));

            // The document is also valid against the schema the importer ships.
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // The schema is loaded from the importer assembly's resources. With
            // ValidationType.Schema, a validation error throws while the loop reads, so reading to
            // the end without an exception is the assertion.
            settings.Schemas.Add(null, XmlReader.Create(typeof(AMRDEFImporter).Assembly.GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF.Schema.ExportAMRDEF_7_0.xsd")));
            using (var reader = XmlReader.Create(new StringReader(document), settings))
                while (reader.Read()) { }
        }

        [Fact]
        public void AMRDEF_socket_holding_two_meters_is_dropped_with_a_log_per_meter_while_the_meters_are_saved()
        {
            // Meters A and B both name the same socket, tag + 'S'.
            Assert.Equal("Success", Drop(tag + ".xml", Document(Readings(tag + "A", tag + "S", Consumption(1)), Readings(tag + "B", tag + "S", Consumption(2)))));

            Assert.Equal(2, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS LIKE @tag", tag));
            // No socket row at all: the shared socket is dropped, while the next assertion expects
            // one "Socket was ignored." log per meter.
            Assert.Equal(0, ImportedRows.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE IDSOCKET LIKE @tag", tag));
            Assert.Equal(2, ImportedRows.Count("SELECT COUNT(*) FROM IMPORT_LOG WHERE NOINS LIKE @tag AND MESSAGE = 'Socket was ignored.'", tag));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void File_that_is_not_well_formed_goes_to_UnSuccess(bool amiFolder)
        {
            // A document cut off after its opening tags. With amiFolder true it goes to the CMSCRF
            // folder under a PRIMEDEF root; otherwise it goes to the AMRDEF folder.
            Assert.Equal("UnSuccess", amiFolder ? DropAmi("<PRIMEDEF><MeterReadings>") : Drop(tag + ".xml", "<AMRDEF><MeterReadings>"));
        }

        [Fact]
        public void CMSCRF_file_of_the_AMI_folder_saves_its_meter_with_its_registers()
        {
            // A PRIMEDEF root with a PSRegisterReading in place of AMRDEF consumption blocks. The
            // meter is named ami so that it matches the id in DropAmi's file name.
            string document = string.Format("<PRIMEDEF><MeterReadings CollectionTime=\"{0} 13:00:00\">{1}<PSRegisterReading VariableName=\"kWh Total\" UOM=\"kWh\">" +
                "<PSReading Value=\"42\" TimeStamp=\"{0} 12:00:00\" /></PSRegisterReading></MeterReadings></PRIMEDEF>", Day, Meter(ami, tag + "S"));

            Assert.Equal("Success", DropAmi(document));

            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS = @tag", ami, false));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM CONFIG WHERE NOINS = @tag AND IDVAR = 'kWh Total'", ami, false));
            Assert.Equal(1, Registers(ami));
        }

        [Fact]
        public void Meters_without_account_with_a_master_without_tries_or_with_an_untimed_interval_reading_are_saved_with_their_other_readings()
        {
            // A stored master without tries, on a connection that takes no serial settings.
            ImportedRows.AddDevice(tag + "R", "(UTC+00:00) Coordinated Universal Time");
            // Setting IDCONN to 'Unknown' and TRIES to NULL makes R the master without tries that
            // meter B names below.
            ImportedRows.Scalar("UPDATE TOPOLOGY SET IDCONN = 'Unknown', TRIES = NULL WHERE NOINS = @tag", tag + "R", false);
            string untimed = "<IntervalData><IntervalSpec UOM=\"kWh\" Direction=\"Delivered\" Multiplier=\"1\" Channel=\"1\" Interval=\"15\" /><Reading RawReading=\"1.5\" /></IntervalData>";
            // A loses its AccountIdent attribute while its AccountName stays. B gains
            // MasterMeterName R and MediaType just before TimeZoneIndex. C carries an interval
            // reading with no TimeStamp.
            string document = Document(
                Readings(tag + "A", tag + "U", Consumption(1)).Replace("AccountIdent=\"" + tag + "U\" ", ""),
                Readings(tag + "B", tag + "T", Consumption(2)).Replace(" TimeZoneIndex=", " MasterMeterName=\"" + tag + "R\" MediaType=\"Unknown\" TimeZoneIndex="),
                Readings(tag + "C", tag + "V", Consumption(3), untimed));

            Assert.Equal("Success", Drop(tag + ".xml", document));

            // The meter without an account takes its name as its socket.
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE IDSOCKET = @tag AND NOINS = @tag", tag + "A", false));
            // B is stored with R as its master.
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS = @tag AND MASTER = '" + tag + "R'", tag + "B", false));
            // The untimed interval block is ignored; the meter's consumption is kept.
            Assert.Equal(1, Registers(tag + "C"));
        }
    }
}
