using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Core.FixedLengthFiles;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.SMC;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// DataExchange export (ExportType SMC and SMCExportPivot): the SMC export items that SMCImporter saved, with what its
    /// checks set (CODANOM, OBSERVACION, OBSADICIONAL, NUMINTEN, device), written back as SMCObjects in the import's own
    /// fixed-length record (the FileMap of SMC.Schema.Schema.xml), one line per item, into SMCExportFolder under the
    /// schedule's file name ("leido…").
    /// </summary>
    public class SMCExporter : ScheduleExporter
    {
        public SMCExporter(ExportSchedule schedule)
            : base(schedule, "DataExchangeExport")
        {
        }

        protected override void Export()
        {
            FileMap fileMap;
            using (var reader = new StreamReader(typeof(SMCObject).Assembly.GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.SMC.Schema.Schema.xml")))
            {
                fileMap = XmlObjectSerializer.DeserializeFromXml<FileMap>(reader.ReadToEnd());
            }
            int recordLength = fileMap.Field.Max(f => f.Start + f.Length - 1);

            var lines = new List<string>();
            foreach (SMCObject item in IoCFactory.Resolve<ISMCExportItemService>().GetSMCExportItems())
            {
                if (cancelled)
                {
                    return;
                }
                var line = new StringBuilder(new string(' ', recordLength));
                foreach (FileMapField field in fileMap.Field)
                {
                    var property = typeof(SMCObject).GetProperty(field.Name);
                    string value = property == null ? null : (string)property.GetValue(item, null);
                    if (value != null)
                    {
                        line.Remove(field.Start - 1, field.Length).Insert(field.Start - 1, value.PadRight(field.Length).Substring(0, field.Length));
                    }
                }
                lines.Add(line.ToString());
            }

            string path = GetFilePath(ImportSettings.SMCExportFolder, schedule.FileName);
            File.WriteAllLines(path, lines);
            results.Add(NewResult(true, string.Empty, path));
        }
    }
}
