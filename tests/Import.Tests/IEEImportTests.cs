/*
 * Drops IEE interval XML documents into the watched IEE folder and checks what the running
 * importer stored, with ImportedRows queries keyed by a per-test tag. A valid document with two
 * channels must end in the success folder and leave its four readings, their sum and their demand
 * in LOAD_PROFILE_READING. A document that is cut short must end in the unsuccess folder. The
 * device must be added before the drop, because the importer looks it up by the channel ids.
 */
using System;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Xunit;

namespace Import.Tests
{
    /// <summary>An IEE interval document read by IEEImporter and saved into the load profile of a known device.</summary>
    [Collection("Importer")]
    public class IEEImportTests : IDisposable
    {
        /// <summary>
        /// The tag names the device, the channel ids and the dropped file; the assertions match
        /// rows by it, and Dispose passes it back to ImportedRows.Clean.
        /// </summary>
        readonly string tag = ImportedRows.NewTag("IEE");

        public void Dispose() { ImportedRows.Clean(tag); }

        static string Channel(string channel, DateTime start, params double[] values)
        {
            // Each value becomes one Reading element, and NumberOfReadings gets the same count, so
            // 1.5, 2.5, 3.5 make three readings in one interval set that starts at start
            // (round-trip "o" format).
            string readings = string.Join("", Array.ConvertAll(values, v => string.Format("<Reading Value=\"{0}\" />", v)));
            return string.Format("<Channel IntervalLength=\"15\"><ChannelID IntervalChannelID=\"{0}\" />" +
                "<ContiguousIntervalSets><ContiguousIntervalSet NumberOfReadings=\"{1}\"><TimePeriod StartTime=\"{2:o}\" /><Readings>{3}</Readings>" +
                "</ContiguousIntervalSet></ContiguousIntervalSets></Channel>", channel, values.Length, start, readings);
        }

        string Drop(string name, string content)
        {
            return ImportedRows.DropAndWait(ImportSettings.IEEPath.First(), name, content, ImportSettings.IEESuccessFolder, ImportSettings.IEEUnSuccessFolder);
        }

        [Fact]
        public void IEE_document_readings_land_in_the_load_profile_of_the_device()
        {
            // Two channels of one meter, one variable without a KVA number (as the Standard import writes them).
            ImportedRows.AddDevice(tag, "(GMT+01:00) Amsterdam", new DeviceVariable { VarType = "M", IdVar = "kWh del", Channel = 1, Ke = 1, KvaNumber = 0 },
                new DeviceVariable { VarType = "M", IdVar = "kvarh del", Channel = 2, Ke = 1 });
            DateTime start = DateTime.Today.AddDays(-1);

            // Channel ids tag:1 and tag:2 go with the variables of channel 1 and 2: three readings
            // on the first, one on the second.
            Assert.Equal("Success", Drop(tag + ".xml", "<MeterReadingDocument><Channels>" + Channel(tag + ":1", start, 1.5, 2.5, 3.5) +
                Channel(tag + ":2", start, 4.5) + "</Channels></MeterReadingDocument>"));

            // 3 + 1 = 4 rows; their values add up to 1.5 + 2.5 + 3.5 + 4.5 = 12.
            Assert.Equal(4, ImportedRows.Count("SELECT COUNT(*) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS LIKE @tag", tag));
            Assert.Equal(12.0, Convert.ToDouble(ImportedRows.Scalar("SELECT SUM(L.READVAL) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS LIKE @tag", tag)));
            // Demand per hour of 15-minute intervals: four times the usage.
            Assert.Equal(48.0, Convert.ToDouble(ImportedRows.Scalar("SELECT SUM(L.DEMAND) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS LIKE @tag", tag)));
        }

        [Fact]
        public void IEE_file_that_is_not_well_formed_goes_to_UnSuccess()
        {
            // Neither the root nor Channels is ever closed, so the document cannot be parsed as
            // XML.
            Assert.Equal("UnSuccess", Drop(tag + ".xml", "<MeterReadingDocument><Channels>"));
        }
    }
}
