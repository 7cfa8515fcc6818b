using System;
using System.IO;
using System.Linq;
using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Exports
{
    /// <summary>
    /// DataExchange cut/reconnect answer (ExportType SMCCD): the report CDSMCImporter writes as "&lt;file&gt;_r.log" when it
    /// stores nothing, here for the SMCCD export items it stored: one line per order with its error message, "OK" when
    /// it has none, and the totals, into SMCExportFolder under the schedule's file name ("&lt;file&gt;_r.txt"; a name
    /// starting with "r_" is a reconnection file).
    /// </summary>
    public class SMCCDExporter : ScheduleExporter
    {
        public SMCCDExporter(ExportSchedule schedule)
            : base(schedule, "DataExchangeCDExport")
        {
        }

        protected override void Export()
        {
            var items = IoCFactory.Resolve<ISMCCDExportItemService>().GetSMCCDExportItems();
            var sb = new StringBuilder();
            sb.AppendLine("--------------SISTEMA DE MEDIDA CONCENTRADA");
            sb.AppendLine(string.Empty);
            sb.AppendLine("Proceso: Carga de operaciones de Suspension corte y reconexion");
            sb.AppendLine(schedule.FileName.StartsWith("r_") ? "Operación: Reconexión del servicio" : "Operación: Suspenciòn o verificación de suspensión del servicio");
            sb.AppendLine(string.Format("Fecha y hora de Ejecucion: {0}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt")));
            sb.AppendLine(string.Empty);
            sb.AppendLine("Observaciones:");
            for (int i = 0; i < items.Count; i++)
            {
                if (cancelled)
                {
                    return;
                }
                sb.AppendLine(string.Format("Registro {0}: > {1}", i + 1, string.IsNullOrEmpty(items[i].ErrorMessage) ? "OK" : items[i].ErrorMessage));
            }
            int wrongRegs = items.Count(x => !string.IsNullOrEmpty(x.ErrorMessage) && x.ErrorMessage != "OK");
            sb.AppendLine(string.Format("Leidos:                         {0}", items.Count));
            sb.AppendLine(string.Format("Actualizados:                   {0}", items.Count - wrongRegs));
            sb.AppendLine(string.Format("No validados:                   {0}", wrongRegs));
            sb.AppendLine(string.Format("No actualizados:                {0}", wrongRegs));

            string path = GetFilePath(ImportSettings.SMCExportFolder, schedule.FileName);
            File.WriteAllText(path, sb.ToString());
            results.Add(NewResult(true, string.Empty, path));
        }
    }
}
