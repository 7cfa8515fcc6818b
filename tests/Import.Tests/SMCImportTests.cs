/*
 * Drives the three DataExchange importers end to end. The tests seed devices through the device
 * service and insert sockets with SQL, then drop .dat, .txt or .xls files through Db.Drop and
 * assert on the rows, logs and command files that result. A .dat record must schedule a call and
 * queue pivot-export items. A .txt order must write a relay command file and queue cut/reconnect
 * items. A .xls row must create a socket with its device open in it. Every name and id comes from
 * the random id and a shared counter, and Dispose removes the rows by those values. Db wraps
 * PSDataAdapter with positional @p parameters and the staged file drop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core.FixedLengthFiles;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.SMC;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Import.Tests
{
    /// <summary>
    /// The files of the DataExchange folder (one SMC checker, three importers by extension) dropped
    /// into the running Importer: .dat billing records, .txt cut/reconnect orders, .xls socket-device sheets.
    /// Meter ids are "0000" + the number in the file, so every id of a test starts with its numeric tag.
    /// </summary>
    [Collection("Importer")]
    public class SMCImportTests : IDisposable
    {
        /// <summary>
        /// Shared by every instance and increased atomically by the name helpers, so no two files
        /// get the same name, whether in one test or across tests.
        /// </summary>
        static int files;
        readonly ImporterFixture importer;
        /// <summary>
        /// Four zeros followed by eight random digits make 12 characters: Substring(4) is the
        /// number that the files carry, and Substring(8) is its last four digits.
        /// </summary>
        readonly string id = "0000" + new Random().Next(10000000, 99999999);
        readonly List<string> names = new List<string>();

        public SMCImportTests(ImporterFixture importer) { this.importer = importer; }

        public void Dispose()
        {
            File.Delete(Path.Combine(importer.Folder("Standard"), "R" + id + ".lst"));
            ImportedRows.Clean(id);
            // The LIKE pattern matches every socket whose id, account or service number contains
            // the number: the sockets of AddSocket (number + S), the sheet socket (number + 1),
            // and the service number id + V.
            Db.Sql("DELETE FROM SOCKETS WHERE IDSOCKET LIKE @p0 OR USER_DEFINED01 LIKE @p0 OR USER_DEFINED30 LIKE @p0", "%" + id.Substring(4) + "%");
            Db.Sql("DELETE FROM DEVICE_SOCKET_DATES WHERE IDSOCKET LIKE @p0", id.Substring(4) + "%");
            // These tables are keyed by the full id or by service numbers that start with it, such
            // as id + V and id + U.
            foreach (var sql in new[] { "DELETE FROM CALL_SCHEDULE WHERE NOINS LIKE @p0", "DELETE FROM DEVICE_RELAYS WHERE NOINS LIKE @p0",
                "DELETE FROM SMC_EXPORT_ITEMS WHERE NSE LIKE @p0", "DELETE FROM SMCCD_EXPORT_ITEMS WHERE NOINS LIKE @p0 OR SVCNO LIKE @p0" })
                Db.Sql(sql, id + "%");
            // Log and export rows carry file names, not the id, so every name passed to Drop is
            // kept and cleaned here. The export names are built the way the importers name them:
            // leido followed by the .dat name without its first four characters, or the order name
            // without its extension followed by _r.txt.
            foreach (var name in names)
            {
                Db.Sql("DELETE FROM IMPORT_LOG WHERE FILE_NAME = @p0", name);
                Db.Sql("DELETE FROM COMMON_TASK WHERE ID_COMMON_TASK IN (SELECT ID_COMMON_TASK FROM EXPORT_SCHEDULE WHERE FILE_NAME IN (@p0, @p1))",
                    "leido" + name.Substring(4), Path.GetFileNameWithoutExtension(name) + "_r.txt");
            }
        }

        /// <summary>An A1800 meter (a device type of the schema's seed) through the project's device service.</summary>
        void AddDevice(string deviceId, bool cutReconnect = false)
        {
            var device = new Device { DeviceId = deviceId, Description = deviceId, ClientId = id, DeviceTypeId = "A1800", TimeZone = "(UTC+00:00) Coordinated Universal Time",
                EnableCutReconnect = cutReconnect ? "YES" : "NO", DeviceUserDefinedFields = new DeviceUserDefinedFields { DeviceId = deviceId } };
            // The device is added between StartTransaction and GeneralCommit, so it is committed
            // before the extra rows below are inserted for it.
            var transaction = IoCFactory.Resolve<ITransactionService>();
            transaction.StartTransaction();
            IoCFactory.Resolve<IDeviceService>().AddDevice(device);
            transaction.GeneralCommit();
            // The rows a device is read with (GetDeviceById joins them), which the device service does not add.
            Db.Sql("INSERT INTO TOPOLOGY_USER_DEFINED (NOINS) VALUES (@p0)", deviceId);
            Db.Sql("INSERT INTO LASTREAD (NOINS) VALUES (@p0)", deviceId);
        }

        /// <summary>A socket (account in USER_DEFINED01, service number, brand and model in 30-32) with the device open in it.</summary>
        void AddSocket(string socketId, string account, string deviceId, string service = null, string brand = null, string model = null)
        {
            Db.Sql("INSERT INTO SOCKETS (IDSOCKET, DESCRIPTION, USER_DEFINED01, USER_DEFINED30, USER_DEFINED31, USER_DEFINED32) VALUES (@p0, @p0, @p1, @p2, @p3, @p4)",
                socketId, account, service, brand, model);
            // SYSDATE with no END_DATE opens the device's period in the socket now.
            Db.Sql("INSERT INTO DEVICE_SOCKET_DATES (IDSOCKET, NOINS, START_DATE) VALUES (@p0, @p1, SYSDATE)", socketId, deviceId);
        }

        string Drop(string name, byte[] content)
        {
            // The name is recorded before the drop, so Dispose cleans its log rows even when a
            // later assertion fails.
            names.Add(name);
            return Db.Drop(importer.Folder("DataExchange"), name, content, ImportSettings.SMCSuccessFolder, ImportSettings.SMCUnsuccessFolder);
        }

        /// <summary>The log the importers write for a failed file into the Export folder of the first DataExchange folder.</summary>
        string Log(string name, string suffix)
        {
            // Export is a subfolder of the DataExchange folder, and the log takes the file name
            // without its extension followed by _error.log or _r.log.
            return File.ReadAllText(Path.Combine(importer.Folder("DataExchange"), "Export", Path.GetFileNameWithoutExtension(name) + suffix));
        }

        // ---- DataExchange .dat ----

        /// <summary>dmkd_ + regional 1000 + cycle 01 + groups 001-399 + _ + month 01 + year (from the tag) + _ + a counter: 27 characters.</summary>
        string DatName(string regional = "1000")
        {
            // Example: with regional 1000, an id ending in 5678 and the counter at 7, this gives
            // dmkd_100001001399_015678_07.dat. The counter modulo 100 keeps the suffix to two
            // digits.
            return string.Format("dmkd_{0}01001399_01{1}_{2:00}.dat", regional, id.Substring(8), Interlocked.Increment(ref files) % 100);
        }

        /// <summary>An 886-character record laid out by the FileMap SMCImporter loads; cycle 1, group 005, TAR 001.</summary>
        static string Record(string nse, string contad, string tar = "001", string client = "J9 CLIENT")
        {
            // Account and group are fixed; the tests vary only NSE, CONTAD, TAR and the client
            // name.
            var values = new Dictionary<string, string> { { "NCUENTA", "10005000123" }, { "GRUPO", "005" }, { "TAR", tar }, { "NSE", nse }, { "CONTAD", contad }, { "NOMBRE", client } };
            // Field positions come from the importer's own embedded Schema.xml, so the record
            // follows whatever layout it loads.
            var map = XmlObjectSerializer.DeserializeFromXml<FileMap>(new StreamReader(typeof(SMCObject).Assembly
                .GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.SMC.Schema.Schema.xml")).ReadToEnd());
            // Start is 1-based: each mapped field replaces Length spaces at Start - 1 with its
            // value padded by spaces, and unmapped positions stay blank. The line therefore keeps
            // 886 characters as long as no value is longer than its field.
            var line = new StringBuilder(new string(' ', 886));
            foreach (var field in map.Field.Where(f => values.ContainsKey(f.Name)))
                line.Remove(field.Start - 1, field.Length).Insert(field.Start - 1, values[field.Name].PadRight(field.Length));
            return line.ToString();
        }

        /// <summary>
        /// Every line ends with CRLF, the last one too, and the text is encoded as UTF-8.
        /// </summary>
        static byte[] Lines(params string[] lines) { return Encoding.UTF8.GetBytes(string.Join("\r\n", lines) + "\r\n"); }

        [Fact]
        public void A_DataExchange_file_schedules_the_call_of_a_known_account_and_queues_every_record_for_the_pivot_export()
        {
            AddDevice(id);
            // The socket's account is the full id. The first record (NSE id) is the known one, and
            // the second (NSE id + X) is expected to be rejected with code 085.
            AddSocket(id.Substring(4) + "S", id, id);
            string name = DatName();
            Assert.Equal("Success", Drop(name, Lines(Record(id, id.Substring(4)), Record(id + "X", "1"))));

            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM CALL_SCHEDULE WHERE NOINS = @p0 AND REGISTERS = 'Yes'", id));
            // Ordered by NSE, id comes before id + X: the known record has an empty CODANOM and
            // NOINS id, the other CODANOM 085 and no NOINS.
            Assert.Equal(new[] { "|" + id, "085|" }, Db.Column("SELECT CONCAT(CONCAT(CODANOM, '|'), NOINS) FROM SMC_EXPORT_ITEMS WHERE NSE LIKE @p0 ORDER BY NSE", id + "%"));
            // Export type 8 is named leido followed by the file name without its first four
            // characters, so dmkd_1000… becomes leido_1000….
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM EXPORT_SCHEDULE WHERE EXPORT_TYPE_ID = 8 AND FILE_NAME = @p0", "leido" + name.Substring(4)));
            // Column turns a null MESSAGE into an empty string, which sorts first.
            Assert.Equal(new[] { "", "085 - Cuenta no Ubicada - Verificar cuenta en sistema" }, Db.Column("SELECT MESSAGE FROM IMPORT_LOG WHERE FILE_NAME = @p0 AND NOINS IS NOT NULL ORDER BY MESSAGE", name));

            // While that pivot export is pending, the next file is refused and the queued records stay.
            string next = DatName();
            // The same record comes again, under a new name taken from the counter.
            Assert.Equal("UnSuccess", Drop(next, Lines(Record(id, id.Substring(4)))));
            Assert.Equal("Export Already in progress", Db.Scalar("SELECT MESSAGE FROM IMPORT_LOG WHERE FILE_NAME = @p0", next));
            // Still the two rows of the first file: the refused file queued nothing.
            Assert.Equal(2, Db.Count("SELECT COUNT(*) FROM SMC_EXPORT_ITEMS WHERE NSE LIKE @p0", id + "%"));
        }

        [Theory]
        [InlineData("7000", "001", "J9", 0, "El Codigo de  regional 7000, no corresponde a un codigo de regional valido")]
        [InlineData("1000", "002", "J9", 0, "Error 1:> El TAR:002 no es soportado")]
        [InlineData("1000", "001", "J9#", 0, "Error 1:> Se encontron caracteres invalidos en posiciones como: 143.")]
        [InlineData("1000", "001", "J9", 1, "Error 1:> La longitud del registro es de 885 se esperaba 886")]
        public void A_DataExchange_file_with_a_bad_name_or_record_goes_to_UnSuccess_with_its_error_log(string regional, string tar, string client, int cut, string expected)
        {
            string name = DatName(regional);
            // cut 1 drops the record's first character and leaves 885; client J9# puts a character
            // into the line that the importer rejects.
            Assert.Equal("UnSuccess", Drop(name, Lines(Record(id, id.Substring(4), tar, client).Substring(cut))));
            Assert.Contains(expected, Log(name, "_error.log"));
            // A refused file never schedules a pivot export.
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM EXPORT_SCHEDULE WHERE FILE_NAME = @p0", "leido" + name.Substring(4)));
        }

        // ---- cut/reconnect orders .txt ----

        /// <summary>One order as CDSchema.xml lays it out: 26 fields, each ended by '|'.</summary>
        static string Order(string contractor, string service, string number, string operation)
        {
            // 26 placeholder fields. The ones set are the contractor, a fixed 1, the service
            // number, a date, the operation, two values equal to the socket's brand and model, and
            // the meter number.
            var fields = Enumerable.Repeat("x", 26).ToArray();
            fields[0] = contractor; fields[1] = "1"; fields[2] = service; fields[3] = "05/03/2024"; fields[4] = operation;
            fields[19] = "M1"; fields[20] = "B1"; fields[21] = number;
            return string.Join("|", fields) + "|";
        }

        /// <summary>[r_]J10_yyyyMMddHHmmss, the time taken from the tag.</summary>
        string OrderName(string prefix = "")
        {
            // The tag's number plus the counter, taken as seconds, give every file its own time:
            // number 12345678 lands about 143 days after the base day.
            return string.Format("{0}J10_{1:yyyyMMddHHmmss}.txt", prefix, new DateTime(2024, 1, 1).AddSeconds(int.Parse(id.Substring(4)) + Interlocked.Increment(ref files)));
        }

        /// <summary>A meter that allows cut and reconnect, with relay channel 1, open in a socket of service number id + "V".</summary>
        void AddCutMeter()
        {
            AddDevice(id, true);
            Db.Sql("INSERT INTO DEVICE_RELAYS (NOINS, CHANNEL, ID_RELAY) VALUES (@p0, 1, 1)", id);
            // The socket has no account; its service number is id + V, its brand B1 and its model
            // M1.
            AddSocket(id.Substring(4) + "S", null, id, id + "V", "B1", "M1");
        }

        [Theory]
        [InlineData("", "Orden de Suspension", "Open")]
        [InlineData("r_", "Orden de Reconexion", "Close")]
        public void A_cut_or_reconnect_order_writes_the_relay_command_schedules_the_relay_call_and_queues_the_orders(string prefix, string operation, string action)
        {
            AddCutMeter();
            string name = OrderName(prefix);
            // Two orders in one file: id + V is the cut meter's service, and id + U belongs to no
            // socket.
            Assert.Equal("Success", Drop(name, Lines(Order("J10", id + "V", id.Substring(4), operation), Order("J10", id + "U", "1", operation))));

            // The command file R + id + .lst appears in the Standard folder, with ACTION Open for
            // a suspension and Close for a reconnection.
            Assert.Equal(new[] { "[RELAYS]", "1=2", "[DELAY]", "TIME=1000", "[ACTION]", "ACTION RELAY=" + action },
                File.ReadAllLines(Path.Combine(importer.Folder("Standard"), "R" + id + ".lst")));
            Assert.Equal(action, Db.Scalar("SELECT RELAY_ACTION FROM CALL_SCHEDULE WHERE NOINS = @p0 AND RELAY_CONTROL = 'Yes'", id));
            // The order of an unknown service number is queued too, not waited for, with its message, which is also logged.
            const string unknown = "El número de servicio eléctrico no corresponde a ningún cliente configurado en SynoVan.";
            // Descending SVCNO puts id + V before id + U; the known order has CALLER_WAIT 1 and an
            // empty message.
            Assert.Equal(new[] { id + "|1|", id + "U|0|" + unknown }, Db.Column("SELECT CONCAT(CONCAT(CONCAT(CONCAT(NOINS, '|'), CALLER_WAIT), '|'), ERROR_MESSAGE) FROM SMCCD_EXPORT_ITEMS WHERE SVCNO LIKE @p0 ORDER BY SVCNO DESC", id + "%"));
            Assert.Equal(unknown, Db.Scalar("SELECT MESSAGE FROM IMPORT_LOG WHERE NOINS = @p0", id + "U"));
            // Export type 2 is scheduled under the order file's name with _r.txt in place of .txt.
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM EXPORT_SCHEDULE WHERE EXPORT_TYPE_ID = 2 AND FILE_NAME = @p0", Path.GetFileNameWithoutExtension(name) + "_r.txt"));
        }

        /// <summary>
        /// x_ is not a valid prefix, J11 differs from the J10 in the name, r_ announces a
        /// reconnection for a suspension order, and service U is unknown. The first three are
        /// reported in _error.log, the last in _r.log as an error of record 1.
        /// </summary>
        [Theory]
        [InlineData("x_", "J10", "", "_error.log", "El nombre del archivo contiene el caracter invalido: x")]
        [InlineData("", "J11", "V", "_error.log", "El codigo del contratista, no coinside con el encontrado en el nombre del archivo.")]
        [InlineData("r_", "J10", "V", "_error.log", "Tipo de operación no consecuente con nombre de archivo.")]
        [InlineData("", "J10", "U", "_r.log", "Registro 1: > El número de servicio eléctrico no corresponde a ningún cliente configurado en SynoVan.")]
        public void An_order_file_with_a_bad_name_or_order_goes_to_UnSuccess_with_its_log(string prefix, string contractor, string service, string log, string expected)
        {
            AddCutMeter();
            string name = OrderName(prefix);
            Assert.Equal("UnSuccess", Drop(name, Lines(Order(contractor, id + service, id.Substring(4), "Orden de Suspension"))));
            Assert.Contains(expected, Log(name, log));
            // Nothing is queued and no command file is written, even though the meter is known.
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SMCCD_EXPORT_ITEMS WHERE SVCNO LIKE @p0", id + "%"));
            Assert.False(File.Exists(Path.Combine(importer.Folder("Standard"), "R" + id + ".lst")));
        }

        // ---- socket-device sheet .xls ----

        /// <summary>An .xls (HSSF) sheet: a header of 15 titles, then per row NOINS, brand, model, NSE, description and account in columns 0, 1, 3, 6, 9, 10.</summary>
        static byte[] Sheet(int headerCells, params object[][] rows)
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("SDC");
            var header = sheet.CreateRow(0);
            // Only headerCells titles are written: 15 makes a sheet that is accepted, and 13 makes
            // one the importer rejects as a bad layout.
            for (int c = 0; c < headerCells; c++)
                header.CreateCell(c).SetCellValue("C" + c);
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r + 1);
                // Thirteen cells are filled first, so GetCell finds each column that is
                // overwritten below.
                for (int c = 0; c < 13; c++)
                    row.CreateCell(c).SetCellValue("x");
                // NOINS and NSE are numeric cells holding the number without its four zeros.
                // Description and account are the same on every row.
                row.GetCell(0).SetCellValue(Convert.ToDouble(rows[r][0]));
                row.GetCell(1).SetCellValue((string)rows[r][1]);
                row.GetCell(3).SetCellValue((string)rows[r][2]);
                row.GetCell(6).SetCellValue(Convert.ToDouble(rows[r][3]));
                row.GetCell(9).SetCellValue("J11 socket");
                row.GetCell(10).SetCellValue(12345);
            }
            using (var stream = new MemoryStream())
            {
                book.Write(stream);
                // The workbook is written to memory and returned as bytes for Drop.
                return stream.ToArray();
            }
        }

        [Fact]
        public void A_socket_device_sheet_creates_the_socket_with_its_device_open_in_it()
        {
            AddDevice(id);
            // The socket id is the number followed by 1, and it is also the sheet's NSE.
            string socket = id.Substring(4) + "1";
            Assert.Equal("Success", Drop(id + ".xls", Sheet(15, new object[] { id.Substring(4), "B1", "M1", socket })));

            // One socket whose id equals USER_DEFINED30, with client id from the meter, account
            // 12345, brand B1, model M1 and the sheet's description.
            Assert.Equal(new[] { id + "|12345|B1|M1|J11 socket" }, Db.Column("SELECT CONCAT(IDCLIENT, CONCAT('|', CONCAT(USER_DEFINED01, CONCAT('|', CONCAT(USER_DEFINED31, CONCAT('|', CONCAT(USER_DEFINED32, CONCAT('|', DESCRIPTION)))))))) FROM SOCKETS WHERE IDSOCKET = @p0 AND USER_DEFINED30 = @p0", socket));
            Assert.Equal(1, Db.Count("SELECT COUNT(*) FROM DEVICE_SOCKET_DATES WHERE IDSOCKET = @p0 AND NOINS = @p1 AND END_DATE IS NULL", socket, id));
        }

        [Theory]
        [InlineData(15, false, 1, "One or more devices do not exist in synovan")]
        [InlineData(15, true, 2, "There is more than one record for the Socket")]
        [InlineData(13, true, 1, "El archivo no respeta la estructura")]
        public void A_socket_device_sheet_with_an_unknown_meter_a_repeated_socket_or_a_bad_layout_goes_to_UnSuccess(int headerCells, bool meterExists, int rows, string message)
        {
            if (meterExists)
                AddDevice(id);
            // Repeating this row gives two records for the same socket.
            var row = new object[] { id.Substring(4), "B1", "M1", id.Substring(4) + "1" };
            Assert.Equal("UnSuccess", Drop(id + ".xls", Sheet(headerCells, Enumerable.Repeat(row, rows).ToArray())));
            // Only the start of the log message is compared.
            Assert.StartsWith(message, Convert.ToString(Db.Scalar("SELECT MESSAGE FROM IMPORT_LOG WHERE FILE_NAME = @p0", id + ".xls")));
            // A rejected sheet creates no socket.
            Assert.Equal(0, Db.Count("SELECT COUNT(*) FROM SOCKETS WHERE IDSOCKET = @p0", id.Substring(4) + "1"));
        }
    }

    /// <summary>SQL with @p0, @p1 … through the project's PSDataAdapter, and a file dropped into an import folder.</summary>
    internal static class Db
    {
        /// <summary>
        /// Values are bound in order as p0, p1…, and null is passed as DBNull.Value.
        /// </summary>
        static PSDataAdapter Adapter(string sql, object[] values)
        {
            var adapter = new PSDataAdapter();
            adapter.SetCommandText(sql);
            for (int i = 0; i < values.Length; i++)
                adapter.AddParameterWithValue("p" + i, values[i] ?? DBNull.Value);
            return adapter;
        }

        public static void Sql(string sql, params object[] values) { Adapter(sql, values).ExecuteNonQuery(false); }

        public static object Scalar(string sql, params object[] values) { return Adapter(sql, values).ExecuteScalar(false); }

        /// <summary>
        /// Count converts whatever scalar comes back, so it also reads sums.
        /// </summary>
        public static int Count(string sql, params object[] values) { return Convert.ToInt32(Scalar(sql, values)); }

        public static List<string> Column(string sql, params object[] values)
        {
            var list = new List<string>();
            using (var reader = Adapter(sql, values).ExecuteDataReader())
                while (reader.Read())
                    list.Add(Convert.ToString(reader[0]));
            return list;
        }

        /// <summary>As ImportedRows.DropAndWait, for any content: "Success", "UnSuccess" or null after two minutes.</summary>
        public static string Drop(string importFolder, string name, byte[] content, string successFolder, string unSuccessFolder)
        {
            // The file is written into a staging subfolder and then moved, so it appears in the
            // watched folder only once it is complete.
            string staging = Path.Combine(importFolder, "staging", name);
            Directory.CreateDirectory(Path.GetDirectoryName(staging));
            File.WriteAllBytes(staging, content);
            File.Move(staging, Path.Combine(importFolder, name));
            // 600 checks, 200 ms apart: two minutes at most.
            for (int i = 0; i < 600; i++)
            {
                // Subfolders are searched too; the result is the first folder found holding a file
                // of that name.
                foreach (var folder in new[] { successFolder, unSuccessFolder })
                    if (Directory.Exists(folder) && Directory.GetFiles(folder, name, SearchOption.AllDirectories).Any())
                        return folder == successFolder ? "Success" : "UnSuccess";
                Thread.Sleep(200);
            }
            return null;
        }
    }
}
