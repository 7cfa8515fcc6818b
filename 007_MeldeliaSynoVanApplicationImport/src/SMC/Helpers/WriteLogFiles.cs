/*
 * Writes Spanish-language failure reports and an alarm list as text files into the Export folder
 * under the first SMCPath entry. Each writer builds its text in a StringBuilder, makes sure the
 * folder exists, then overwrites the target with File.WriteAllText. Both error logs are named
 * after the input file's name without extension, plus "_error.log". A later failure for the same
 * input therefore replaces the earlier report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC.Helpers
{
    public static class WriteLogFiles
    {
        /// <summary>Makes the Export folder under the first SMCPath entry, where the logs go, when it is missing.</summary>
        public static void CreateExportFolder()
        {
            Directory.CreateDirectory(ImportSettings.SMCPath.ToList().First() + "\\Export");
        }

        /// <summary>
        /// Only op "CR" selects the suspension and reconnection texts, and isReconnection matters
        /// only then. Erroneous counts records (dictionary keys), not messages, and correct is
        /// total minus that. For example, total 10 with keys 2, 5 and 9 gives 3 erroneous and 7
        /// correct.
        /// </summary>
        public static void WriteLogsFile(Dictionary<int, List<string>> ErrorByLine, bool isReconnection, string op, int total, string path)
        {
            StringBuilder sb = new StringBuilder();

            int erroresTot = 0;

            sb.AppendLine("--------------SISTEMA DE MEDIDA CONCENTRADA");
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Format("Proceso: Carga de operaciones de {0}", op != "CR" ? "Intercambio de archivos" : "Suspension corte y reconexion"));
            sb.AppendLine(string.Format("Operación: {0} del servicio", op != "CR" ? "Facturación" : isReconnection ? "Reconexión" : "Suspenciòn o verificación de suspensión"));
            // The time uses a 12-hour clock with an AM/PM marker.
            sb.AppendLine(string.Format("Fecha y hora de Ejecucion: {0}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt")));
            sb.AppendLine("Estado: Fallo\r\n");
            sb.AppendLine("Observaciones:\r\n");

            foreach (var item in ErrorByLine)
            {
                sb.AppendLine(string.Format("Registro {0}:>", item.Key));
                foreach (var line in item.Value)
                {
                    erroresTot++;
                    // IndexOf finds the first equal message, so repeated text in one record
                    // repeats its number: messages a, b, a print as Error 1, 2, 1.
                    sb.AppendLine("\t" + string.Format("Error {0}:> {1}", item.Value.IndexOf(line) + 1, line));
                }
            }
            sb.AppendLine("\r\nTotales registros:\r\n");
            sb.AppendLine(string.Format("Leidos:                         {0}", total));
            sb.AppendLine(string.Format("Erroneos:                       {0}", ErrorByLine.Count()));
            sb.AppendLine(string.Format("Correctos:                      {0}", total - ErrorByLine.Count()));


            var filename = Path.GetFileNameWithoutExtension(path);
            

            // First() throws when SMCPath is empty.
            CreateExportFolder();
            File.WriteAllText(string.Format("{0}\\Export\\{1}_error.log", ImportSettings.SMCPath.ToList().First(), filename), sb.ToString());
        }

        public static void WriteLogFileName(string message, string path, string op)
        {
            StringBuilder sb = new StringBuilder();
            
            sb.AppendLine("--------------SISTEMA DE MEDIDA CONCENTRADA\r\n");
            sb.AppendLine(string.Format("Proceso: Carga de operaciones de {0}", op != "CR" ? "Intercambio de archivos" : "Suspension corte y reconexion"));
            sb.AppendLine(string.Format("Fecha y hora de Ejecucion: {0}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt")));
            sb.AppendLine("Estado: Fallo\r\n");
            sb.AppendLine( string.Format("Observaciones de Error: {0}", message));
           

            var filename = Path.GetFileNameWithoutExtension(path);

            CreateExportFolder();
            File.WriteAllText(string.Format("{0}\\Export\\{1}_error.log", ImportSettings.SMCPath.ToList().First(),filename), sb.ToString());
        }

        /// <summary>
        /// Writes one alarm per line to Export\Alarms.txt, replacing the file from any earlier
        /// call. An empty list leaves an empty file.
        /// </summary>
        public static void AlarmLog(List<string> alarms)
        {
            StringBuilder sb = new StringBuilder();

            foreach(var a in alarms)
            {
                sb.AppendLine(a);
            }

            CreateExportFolder();
            File.WriteAllText(string.Format("{0}\\Export\\{1}", ImportSettings.SMCPath.ToList().First(), "Alarms.txt"), sb.ToString());
        }
    }
}
