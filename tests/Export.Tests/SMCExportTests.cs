/*
 * Checks the SMC and SMCCD exporters against a live database. Each test stores export items as the
 * imports would, then adds a one-time schedule carrying the output file name. Run starts the
 * exporter, waits for FINISHED and requires one successful result. The SMC test reads the
 * fixed-length lines back through the field map embedded with SMCObject. The SMCCD test checks the
 * text report. Dispose removes tagged tasks and items and the per-test folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Application.ImportExport.Core.FixedLengthFiles;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.Exports;
using Meldelia.SynoVan.Application.ImportExport.Main.SMC;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Xunit;
using CoreSettings = Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings.Settings;

namespace Export.Tests
{
    /// <summary>
    /// SMC and SMCCD export items and their one-time schedules stored through the code's services as the SMC and
    /// CDSMC imports store them, exported into SMCExportFolder. Items carry the test's tag and are deleted afterwards.
    /// </summary>
    public class SMCExportTests : IDisposable
    {
        /// <summary>
        /// "SX" and eight hex digits. The SMC items' NSE, the SMCCD items' SVCNO and the tasks'
        /// OwnerX all start with it, so Dispose's LIKE deletes find them.
        /// </summary>
        readonly string tag = "SX" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string folder;

        public SMCExportTests()
        {
            CoreSettings.ApplicationName = "Export.Tests";
            folder = Path.Combine(Path.GetTempPath(), "Export.Tests", tag);
            PSCache.ApplicationPath = folder;
            // Because the folder sits under the per-test folder, Dispose's recursive delete
            // removes the written files.
            ImportSettings.SMCExportFolder = Path.Combine(folder, "DataExchange");
            DataSettings.SaveConnectionToRegistry("127.0.0.1:3307/PRIME", "PRIME", "prime", "prime", PSProvider.Oracle);
            PSConnection.ClearConnection();
        }

        public void Dispose()
        {
            foreach (string delete in new[] { "DELETE FROM COMMON_TASK WHERE OWNERX LIKE @tag", "DELETE FROM SMC_EXPORT_ITEMS WHERE NSE LIKE @tag", "DELETE FROM SMCCD_EXPORT_ITEMS WHERE SVCNO LIKE @tag" })
            {
                var adapter = new PSDataAdapter();
                adapter.SetCommandText(delete);
                adapter.AddParameterWithValue("tag", tag + "%");
                adapter.ExecuteNonQuery(false);
            }
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>A one-time schedule stored as SMCImporter / CDSMCImporter store theirs, read back for the exporter.</summary>
        ExportSchedule AddSchedule(ExportType type, string fileName)
        {
            // OwnerX = tag lets Dispose delete the task. Frequency "0" goes with the one-time task
            // type.
            var task = new CommonTask { ExecutionDate = DateTime.Now, NextExecutionDate = DateTime.Now.AddYears(1), Frequency = "0", OwnerX = tag, Priority = 5, RetryNo = 1, RetryPeriod = 1, Type = TaskType.OneTimeTask, IsActive = true };
            IoCFactory.Resolve<IExportScheduleService>().AddExportSchedule(new ExportSchedule { CommonTask = task, Type = type, FileName = fileName });
            // The schedule is read back by the id that adding it filled in, so the exporter sees
            // what was stored.
            return IoCFactory.Resolve<IExportScheduleService>().GetExportScheduleById(task.Id);
        }

        /// <summary>
        /// Polls every 100 ms for up to about 30 seconds and expects exactly one result. It
        /// disposes the exporter, fails with the result's error message if the export did not
        /// succeed, and returns the written file's path.
        /// </summary>
        static string Run(IExporter exporter)
        {
            exporter.ExportFile();
            for (int i = 0; i < 300 && exporter.GetProgress().Type != PSProgressType.FINISHED; i++)
                Thread.Sleep(100);
            ExportResult result = exporter.GetResults().Single();
            exporter.Dispose();
            Assert.True(result.Result, result.ErrorMessage);
            return result.FileName;
        }

        [Fact]
        public void SMC_export_writes_the_export_items_back_as_fixed_length_records_of_the_import()
        {
            // As SMCImporter keeps them: SMCObjects read from the file become export items with the anomaly its checks found.
            var items = new[] { "1", "2" }.Select(n => (SMCExportItem)new SMCObject { NCUENTA = "1" + n + "0070001", NSE = tag + n, NOMBRE = "Cliente " + n, TAR = "001", CONTAD = "4711" + n, GRUPO = "007" }).ToList();
            // Only the second item carries an anomaly code and observation. The first leaves both
            // empty, which shows as the trailing "||" in the expected line.
            items[1].CODANOM = "068";
            items[1].OBSERVACION = "Medidor no coincide o cambiado";
            IoCFactory.Resolve<ISMCExportItemService>().AddSMCExportItems(items);

            string file = Run(new SMCExporter(AddSchedule(ExportType.SMCExportPivot, "leido" + tag + ".dat")));

            // The schedule's FileName becomes the file's name inside SMCExportFolder.
            Assert.Equal(Path.Combine(ImportSettings.SMCExportFolder, "leido" + tag + ".dat"), file);
            FileMap map;
            // The same field map the import uses is taken from the resource embedded in
            // SMCObject's assembly, so positions are checked against the import's layout.
            using (var reader = new StreamReader(typeof(SMCObject).Assembly.GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.SMC.Schema.Schema.xml")))
                map = XmlObjectSerializer.DeserializeFromXml<FileMap>(reader.ReadToEnd());
            // Start is 1-based, so a field with Start 1 and Length 9 is characters 0 to 8,
            // trimmed. Single requires each name to appear exactly once in the map.
            Func<string, string, string> field = (line, name) => map.Field.Where(f => f.Name == name).Select(f => line.Substring(f.Start - 1, f.Length).Trim()).Single();
            // Only lines whose NSE starts with the tag are compared, leaving any other lines in
            // the file aside.
            List<string> lines = File.ReadAllLines(file).Where(l => field(l, "NSE").StartsWith(tag)).ToList();
            // Every record is padded to the full 886 characters.
            Assert.All(lines, l => Assert.Equal(886, l.Length));
            Assert.Equal(new[] { "110070001|" + tag + "1|Cliente 1|001|47111||", "120070001|" + tag + "2|Cliente 2|001|47112|068|Medidor no coincide o cambiado" },
                lines.Select(l => string.Join("|", new[] { "NCUENTA", "NSE", "NOMBRE", "TAR", "CONTAD", "CODANOM", "OBSERVACION" }.Select(n => field(l, n)))));
        }

        [Theory]
        [InlineData("r_", "Operación: Reconexión del servicio")]
        [InlineData("", "Operación: Suspenciòn o verificación de suspensión del servicio")]
        public void SMCCD_export_answers_each_order_with_its_result_and_the_totals(string reconnection, string operation)
        {
            // The report is taken to number every stored item in order after a seven-line heading.
            // With 3 items stored before, this test's items are Registro 4 and Registro 5 at
            // indexes 10 and 11, and Leidos (index 12) reads 5.
            int before = IoCFactory.Resolve<ISMCCDExportItemService>().GetSMCCDExportItems().Count;
            IoCFactory.Resolve<ISMCCDExportItemService>().AddSMCCDExportItems(new List<SMCCDExportItem> {
                new CDSMCObject { CONTRACTOR = "cc", ORDERNO = "1", SVCNO = tag + "1", OPTYPE = "Orden de Suspension" },
                new CDSMCObject { CONTRACTOR = "cc", ORDERNO = "2", SVCNO = tag + "2", OPTYPE = "Orden de Suspension", ErrorMessage = "ID de contratista no coincide." } });

            // The "r_" prefix of the file name selects the reconnection operation line. Without
            // it, the suspension line is written.
            string[] lines = File.ReadAllLines(Run(new SMCCDExporter(AddSchedule(ExportType.SMCCD, reconnection + "cc_20240101120000_r.txt"))));

            Assert.Equal(new[] { "--------------SISTEMA DE MEDIDA CONCENTRADA", "", "Proceso: Carga de operaciones de Suspension corte y reconexion", operation }, lines.Take(4));
            Assert.Equal(new[] { "Registro " + (before + 1) + ": > OK", "Registro " + (before + 2) + ": > ID de contratista no coincide." }, lines.Skip(7 + before).Take(2));
            Assert.Equal("Leidos:                         " + (before + 2), lines[9 + before]);
            // The last line counts the orders not updated, and the check requires it to be at
            // least 1.
            Assert.Matches(@"^No actualizados: +[1-9]", lines.Last());
        }
    }
}
