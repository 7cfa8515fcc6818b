using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers.Savers;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF;
using Meldelia.SynoVan.Application.ImportExport.Main.CSV;
using Meldelia.SynoVan.Application.ImportExport.Main.IEE;
using Meldelia.SynoVan.Application.ImportExport.Main.MeterSync;
using Meldelia.SynoVan.Application.ImportExport.Main.Openway;
using Meldelia.SynoVan.Application.ImportExport.Main.SMC;
using Meldelia.SynoVan.Application.ImportExport.Main.SPL;
using Meldelia.SynoVan.Application.ImportExport.Main.Standard;
using Meldelia.SynoVan.Application.ImportExport.Main.Triacta;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Microsoft.Win32;

namespace Meldelia.SynoVan.Application.ImportExport.Main
{
    /// <summary>
    /// The import engine of the service: one folder checker per import format whose folders are set.
    /// When a checker reports a file read, its result is saved through the savers (one save at a
    /// time, they share static state), an import log is written and the file goes to the week's
    /// Success or UnSuccess folder.
    /// </summary>
    public class Importer
    {
        private static readonly object sync = new object();
        private static Importer instance;
        private readonly object saveLock = new object();
        private readonly List<IImportFolderChecker> checkers = new List<IImportFolderChecker>();
        private readonly List<FolderCheckerStatus> items = new List<FolderCheckerStatus>();

        private Importer()
        {
            Paused = true;
        }

        public static Importer Instance()
        {
            lock (sync)
                return instance ?? (instance = new Importer());
        }

        /// <summary>True while no checker runs: before Start, after Pause or Stop.</summary>
        public bool Paused { get; private set; }

        /// <summary>A copy of the files being imported, each with its progress.</summary>
        public List<FolderCheckerStatus> CurrentItems
        {
            get { lock (items) return items.ToList(); }
        }

        /// <summary>Creates the checkers on the first call, then starts them.</summary>
        public void Start()
        {
            lock (checkers)
            {
                if (checkers.Count == 0)
                    CreateCheckers();
                checkers.ForEach(c => c.Start());
                Paused = false;
            }
        }

        /// <summary>Stops the checkers; files already read are still saved and moved.</summary>
        public void Pause()
        {
            lock (checkers)
            {
                checkers.ForEach(c => c.Stop());
                Paused = true;
            }
        }

        public void Resume()
        {
            Start();
        }

        /// <summary>Stops and drops the checkers, so the next Start reads the folder settings again.</summary>
        public void Stop()
        {
            lock (checkers)
            {
                Pause();
                checkers.Clear();
            }
            lock (items)
                items.Clear();
        }

        private void CreateCheckers()
        {
            Add(ImportSettings.StandardPath, () => new StandardFolderChecker("StandardTrace.xml"));
            Add(ImportSettings.SMCPath, () => new SMCFolderChecker("SMCTrace.xml"));
            Add(ImportSettings.SPLPath, () => new SPLFolderChecker("SPLTrace.xml"));
            Add(ImportSettings.TriactaPath, () => new TriactaFolderChecker("TriactaTrace.xml"));
            Add(ImportSettings.IEEPath, () => new IEEFolderChecker("IEETrace.xml"));
            Add(ImportSettings.MeterSyncPath, () => new MeterSyncFolderChecker("MeterSyncTrace.xml"));
            Add(ImportSettings.AMRDEFPath, () => new AMRDEFFolderChecker("AMRDEFTrace.xml"));
            Add(ImportSettings.CMSCRFPath, () => new CMSCRFFolderChecker("CMSCRFTrace.xml"));
            Add(ImportSettings.SCADAPath, () => new SCADAFolderChecker("SCADATrace.xml"));
            Add(ImportSettings.OpenwayPath, () => new OpenwayFolderChecker("OpenwayTrace.xml"));
            // The mobile import folder is set in the registry, not in ImportSettings.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Synovan"))
                if (key != null)
                    Add(new[] { Convert.ToString(key.GetValue("Path")) }, () => new MobileFolderChecker("MobileImportTrace.xml"));
        }

        /// <summary>
        /// An empty folder setting resolves to the program's own folder, which is not an import folder.
        /// </summary>
        private void Add(IEnumerable<string> folders, Func<IImportFolderChecker> create)
        {
            if (!folders.Any(f => f.Trim().Length > 0 && f.Trim().TrimEnd('\\', '/') != PSCache.ApplicationPath))
                return;
            IImportFolderChecker checker = create();
            checker.OnStatusChanged += status => StatusChanged(checker, status);
            checkers.Add(checker);
        }

        private void StatusChanged(IImportFolderChecker checker, FolderCheckerStatus status)
        {
            lock (items)
                if (!items.Contains(status))
                    items.Add(status);
            if (status.Result == null)
                return;

            bool ok = false;
            lock (saveLock)
            {
                try
                {
                    ok = status.Result.Result && Save(status);
                }
                catch (Exception ex)
                {
                    IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4000, string.Format("Error saving file {0}.", status.FilePath), ex), "");
                }
                WriteLog(status, ok);
            }
            checker.FileImportDone(status.FilePath, ok, false);
            lock (items)
                items.Remove(status);
            status.importer.Dispose();
        }

        /// <summary>
        /// SMC and MeterSync have their own savers; readings listed apart go through the standard
        /// saver; devices, sockets and call schedules through ImportedDataSaver. Importers that save
        /// by themselves (SPL) leave nothing to save.
        /// </summary>
        private static bool Save(FolderCheckerStatus status)
        {
            ImportResult result = status.Result;
            PSImportExportType obj = result.importedObject;
            string type = string.IsNullOrEmpty(result.FileType) ? status.FileType : result.FileType;
            if (status.FileType == "SMC")
                return SMCDataSaver.Save(obj, result.SaveSocketDevice);
            if (status.FileType == "MeterSync")
                return MeterSyncDataSaver.Save(obj, result.MeterSyncLogs);
            if (obj.Readings != null && obj.Readings.Count > 0)
                return StandardDataSaver.SaveStandard(obj.Readings, type);
            if (obj.Devices.Count + obj.Sockets.Count + obj.CallSchedules.Count > 0)
                return ImportedDataSaver.Save(obj, type);
            return true;
        }

        private static void WriteLog(FolderCheckerStatus status, bool ok)
        {
            try
            {
                ImportResult result = status.Result;
                DateTime end = DateTime.Now;
                IoCFactory.Resolve<IImportLogService>().AddImportLog(new ImportLog
                {
                    DeviceId = result.DeviceId,
                    FileName = Path.GetFileName(status.FilePath),
                    FileType = status.FileType,
                    ImportDate = end,
                    StartDate = status.DateFound,
                    EndDate = end,
                    TotalSeconds = (end - status.DateFound).TotalSeconds,
                    Status = ok,
                    Message = ok ? string.Empty : (string.IsNullOrEmpty(result.ErrorMessage) ? ImportedDataSaver.Msg : result.ErrorMessage)
                });
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4000, string.Format("Error writing the import log of {0}.", status.FilePath), ex), "");
            }
        }
    }
}
