/*
 * Lets callers pause or resume importing, read per-item import and export progress, and cancel
 * exports, with each call going straight to the shared Instance() of the importer or exporter.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;

namespace Meldelia.SynoVan.Application.ImportExport.Main
{
    /// <summary>
    /// Deriving from MarshalByRefObject means callers in another application domain get a proxy to
    /// this object rather than a copy.
    /// </summary>
    public class ImportServiceInterface : System.MarshalByRefObject, IImportServiceInterface
    {
        public bool IsRunning()
        {
            // Running is just the inverse of the importer's Paused flag.
            return !Importer.Instance().Paused;
        }

        public void Start()
        {
             Importer.Instance().Resume();
        }

        public void Stop()
        {
            Importer.Instance().Pause();
        }

        public System.Collections.Generic.List<IOProgress> CurrentItems()
        {
            List<IOProgress> progressList = new List<IOProgress>();
            // Copies the current items into a list before the loop, which keeps only each status's
            // Progress.
            List<FolderCheckerStatus> progresses = Importer.Instance().CurrentItems.ToList();
            foreach (FolderCheckerStatus s in progresses)
            {
                progressList.Add(s.Progress);
            }
            return progressList;
        }

        public System.Collections.Generic.List<ExportProgress> ExportItems()
        {
            List<ExportProgress> progressList = new List<ExportProgress>();
            List<IExporter> progresses = Exporter.Instance().CurrentItems.ToList();
            foreach (IExporter s in progresses)
            {
                progressList.Add(s.GetProgress());
            }
            return progressList;
        }

        public void CancelExport(int scheduleid)
        {
            Exporter.Instance().Cancel(scheduleid);
        }
    }

}
