using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// An Openway data file (ReadData elements of the Itron data namespace) read by OpenwayImporter and saved by
    /// ImportedDataSaver: the endpoint becomes a device in its own socket, with its registers and load profile.
    /// </summary>
    [Collection("Importer")]
    public class OpenwayImportTests : IDisposable
    {
        readonly string tag = ImportedRows.NewTag("OWY");
        readonly string zone = Environment.GetEnvironmentVariable("TZ");
        // The saver stores the client an endpoint gets, the default "<blank>" one, when it is not there yet.
        readonly bool blankClient = ImportedRows.Count("SELECT COUNT(*) FROM CLIENTS WHERE IDCLIENT = @tag", "<blank>", false) > 0;
        static readonly DateTime Day = DateTime.Today.AddDays(-1);

        /// <summary>
        /// OpenwayUtilities takes the meter time zone from TimeZoneInfo.Local.DisplayName in the form Windows gives,
        /// "(UTC) Coordinated Universal Time"; Mono names a zone by its abbreviation, so the process gets a UTC zone
        /// (a one-type TZif file) whose abbreviation is that display name.
        /// </summary>
        public OpenwayImportTests(ImporterFixture importer)
        {
            byte[] name = Encoding.ASCII.GetBytes("(UTC) Coordinated Universal Time\0");
            var file = new MemoryStream();
            file.Write(Encoding.ASCII.GetBytes("TZif"), 0, 4);
            file.Write(new byte[16], 0, 16);
            foreach (int count in new[] { 0, 0, 0, 0, 1, name.Length })
                file.Write(new[] { (byte)(count >> 24), (byte)(count >> 16), (byte)(count >> 8), (byte)count }, 0, 4);
            file.Write(new byte[6], 0, 6);
            file.Write(name, 0, name.Length);
            string path = importer.Folder("OpenwayTestZone");
            File.WriteAllBytes(path, file.ToArray());
            SetZone(path);
        }

        public void Dispose()
        {
            SetZone(zone);
            ImportedRows.Clean(tag);
            if (!blankClient)
                ImportedRows.Scalar("DELETE FROM CLIENTS WHERE IDCLIENT = @tag", "<blank>", false);
        }

        static void SetZone(string tz)
        {
            Environment.SetEnvironmentVariable("TZ", tz);
            TimeZoneInfo.ClearCachedData();
        }

        string Drop(string content)
        {
            return ImportedRows.DropAndWait(ImportSettings.OpenwayPath[0], DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + " " + tag + ".xml", content,
                ImportSettings.OpenwaySuccessFolder, ImportSettings.OpenwayUnSuccessFolder);
        }

        [Fact]
        public void Openway_endpoint_is_saved_with_its_socket_register_and_load_profile()
        {
            string intervals = string.Join("", Enumerable.Range(1, 4).Select(i => string.Format("<d:IntervalValue><d:ChannelValue>{0}.5</d:ChannelValue></d:IntervalValue>", i)));
            string document = string.Format("<DataArrived xmlns:d=\"http://www.itron.com/ami/2008/10/data\"><d:ReadData><d:Identifier>{0}</d:Identifier>" +
                "<d:RegisterValues><d:RegisterValue><d:Source>CurrentRegister</d:Source><d:Quantity>kWh</d:Quantity><d:Timestamp>{1:s}</d:Timestamp><d:Value>42</d:Value></d:RegisterValue></d:RegisterValues>" +
                "<d:LoadProfileChannels><d:LoadProfileChannel><d:Quantity>kWh</d:Quantity><d:IntervalLength>15</d:IntervalLength><d:TimeDataEnd>{2:s}</d:TimeDataEnd>" +
                "<d:IntervalValues>{3}</d:IntervalValues></d:LoadProfileChannel></d:LoadProfileChannels></d:ReadData></DataArrived>", tag, Day.AddHours(12), Day.AddHours(1), intervals);

            Assert.Equal("Success", Drop(document));

            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM TOPOLOGY WHERE NOINS = @tag AND IDINSTYPE = 'Undefined'", tag, false));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE IDSOCKET = @tag AND NOINS = @tag", tag, false));
            Assert.Equal(1, ImportedRows.Count("SELECT COUNT(*) FROM READREGS WHERE NOINS = @tag", tag, false) + ImportedRows.Count("SELECT COUNT(*) FROM TMP_READINGS_RG WHERE NOINS = @tag", tag, false));
            Assert.Equal(4, ImportedRows.Count("SELECT COUNT(*) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS = @tag", tag, false));
            // Usage is the interval's value, demand four times it (15-minute intervals).
            Assert.Equal("12 48", string.Format(CultureInfo.InvariantCulture, "{0} {1}", ImportedRows.Scalar("SELECT SUM(L.USAGE_DATA) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS = @tag", tag, false),
                ImportedRows.Scalar("SELECT SUM(L.DEMAND) FROM LOAD_PROFILE_READING L JOIN READING_DETAIL D ON D.ID_READING_DETAIL = L.ID_READING_DETAIL WHERE D.NOINS = @tag", tag, false)));
        }

        [Fact]
        public void Openway_file_that_is_not_well_formed_goes_to_UnSuccess()
        {
            Assert.Equal("UnSuccess", Drop("<DataArrived><ReadData>"));
        }
    }
}
