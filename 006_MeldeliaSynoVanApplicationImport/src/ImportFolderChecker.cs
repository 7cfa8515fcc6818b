using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Watches the import folders of one file format. Each pass lists the folders, keeps the files
    /// CleanFiles accepts in SortFiles order, and hands each to its own importer, up to
    /// ImportSettings.TotalFilesInMemory files at once. When an importer reports
    /// PSProgressType.ProgressFinished the checker takes its result, sets the file aside under its
    /// "._" name (FileImportDone with toTmpFolder) and reports the status with the result; whoever
    /// saves the result then calls FileImportDone without toTmpFolder, which moves the file to the
    /// week's Success or UnSuccess folder. Files left under their "._" name by an earlier run are
    /// handed to RestartFailedFiles when the checker starts.
    /// </summary>
    public abstract class ImportFolderChecker : IImportFolderChecker
    {
        private readonly Timer timer;
        private bool running;

        /// <summary>
        /// The interval is the pause, in milliseconds, between the end of one pass over the folders
        /// and the start of the next.
        /// </summary>
        protected ImportFolderChecker(string trailFile, string fileType, int interval)
        {
            TrailFile = trailFile;
            FileType = fileType;
            FilesOnProgress = new List<FolderCheckerStatus>();
            TraceManager = TraceHelper.GetTraceManager(trailFile);
            timer = new Timer(Math.Max(1, interval)) { AutoReset = false };
            timer.Elapsed += (sender, e) => CheckFolders();
        }

        public string TrailFile { get; set; }

        public string FileType { get; set; }

        public string TypeFolderAMRDEF { get; set; }

        public event FolderChackerStatusChanged OnStatusChanged;

        /// <summary>
        /// Files being read, from the moment they are found until FileImportDone; lock it to use it.
        /// </summary>
        protected List<FolderCheckerStatus> FilesOnProgress { get; private set; }

        protected ITraceManager TraceManager { get; private set; }

        protected abstract List<string> CleanFiles(List<string> files);

        protected abstract List<string> SortFiles(List<string> files);

        protected abstract IEnumerable<string> GetImportfolders();

        protected abstract IImporter GetImporter(string filePath);

        protected abstract string GetSuccessFolder();

        protected abstract string GetUnSuccessFolder();

        /// <summary>
        /// Receives every file of the import folders when the checker starts, the "._" ones
        /// included, so a checker can put back the files an earlier run left set aside.
        /// </summary>
        protected virtual void RestartFailedFiles(List<string> files)
        {
        }

        public void Start()
        {
            TraceManager.TraceInfo(string.Format("Starting {0} folder checker.", FileType), "");
            RestartFailedFiles(ListFiles());
            running = true;
            timer.Start();
        }

        public void Stop()
        {
            running = false;
            timer.Stop();
            TraceManager.TraceInfo(string.Format("{0} folder checker stopped.", FileType), "");
        }

        /// <summary>
        /// Forgets the files being read, so the next pass takes again the ones still in the folders.
        /// </summary>
        public void ClearFilesfound()
        {
            lock (FilesOnProgress)
                FilesOnProgress.Clear();
        }

        /// <summary>
        /// With toTmpFolder the file is renamed in place to its "._" form (".xml" becomes "._ml");
        /// otherwise the file, under either name, goes with its own name to the success or the
        /// unsuccess folder. Either way it stops being in progress.
        /// </summary>
        public virtual void FileImportDone(string filePath, bool result, bool toTmpFolder)
        {
            try
            {
                string tmpPath = GetTmpPath(filePath);
                if (toTmpFolder)
                {
                    if (File.Exists(filePath))
                        File.Move(filePath, tmpPath);
                }
                else
                {
                    string source = File.Exists(filePath) ? filePath : tmpPath;
                    if (File.Exists(source))
                    {
                        string folder = result ? GetSuccessFolder() : GetUnSuccessFolder();
                        Directory.CreateDirectory(folder);
                        string target = string.Format("{0}\\{1}", folder, Path.GetFileName(filePath));
                        if (File.Exists(target))
                            File.Delete(target);
                        File.Move(source, target);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(25000, string.Format("Error moving {0} file {1}.", FileType, filePath), ex), "");
            }

            lock (FilesOnProgress)
                FilesOnProgress.RemoveAll(f => f.FilePath.Trim().ToLower() == filePath.Trim().ToLower());
        }

        /// <summary>
        /// The folder of the current week (named after its Monday, yyyyMMdd) under path, created if
        /// missing.
        /// </summary>
        protected string appendPerWeekPath(string path)
        {
            DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            string weekPath = string.Format("{0}\\{1:yyyyMMdd}", path.TrimEnd('\\'), monday);
            Directory.CreateDirectory(weekPath);
            return weekPath;
        }

        private static string GetTmpPath(string filePath)
        {
            string extension = Path.GetExtension(filePath);
            extension = extension.Length > 1 ? "._" + extension.Substring(2) : extension + "._";
            return string.Format("{0}\\{1}{2}", Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath), extension);
        }

        private List<string> ListFiles()
        {
            List<string> files = new List<string>();
            foreach (string folder in GetImportfolders())
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    files.AddRange(Directory.GetFiles(folder));
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(20001, string.Format("Error reading {0} folder {1}.", FileType, folder), ex), "");
                }
            }
            return files;
        }

        private void CheckFolders()
        {
            try
            {
                UpdateFilesOnProgress();
                TakeNewFiles();
            }
            catch (Exception ex)
            {
                TraceManager.TraceError(new PSException(20000, string.Format("Error checking {0} folders.", FileType), ex), "");
            }
            if (running)
                timer.Start();
        }

        private void TakeNewFiles()
        {
            List<string> taken;
            lock (FilesOnProgress)
                taken = FilesOnProgress.Select(f => f.FilePath.Trim().ToLower()).ToList();
            int free = ImportSettings.TotalFilesInMemory - taken.Count;
            if (free <= 0)
                return;

            List<string> files = ListFiles().Where(f => !Path.GetExtension(f).StartsWith("._") && !taken.Contains(f.Trim().ToLower())).ToList();
            foreach (string file in SortFiles(CleanFiles(files)).Take(free))
            {
                if (!running)
                    return;
                FolderCheckerStatus status = new FolderCheckerStatus(file, FileType);
                lock (FilesOnProgress)
                    FilesOnProgress.Add(status);
                try
                {
                    status.importer = GetImporter(file);
                    if (status.importer == null)
                        throw new PSException(20003, string.Format("No importer for file {0}.", file));
                    TraceManager.TraceInfo(string.Format("Importing file {0}.", file), "");
                    status.importer.ImportFile();
                    RaiseStatusChanged(status);
                }
                catch (Exception ex)
                {
                    TraceManager.TraceError(new PSException(20003, string.Format("Error importing file {0}.", file), ex), "");
                    FileImportDone(file, false, false);
                }
            }
        }

        private void UpdateFilesOnProgress()
        {
            List<FolderCheckerStatus> statuses;
            lock (FilesOnProgress)
                statuses = FilesOnProgress.Where(f => f.importer != null).ToList();
            foreach (FolderCheckerStatus status in statuses)
            {
                status.Progress = status.importer.GetProgress();
                if (status.Progress.Type == PSProgressType.ProgressFinished)
                {
                    status.Result = status.importer.GetResult();
                    TraceManager.TraceInfo(string.Format("File {0} read, result {1}. {2}", status.FilePath, status.Result.Result, status.Result.ErrorMessage), "");
                    FileImportDone(status.FilePath, status.Result.Result, true);
                }
                RaiseStatusChanged(status);
            }
        }

        private void RaiseStatusChanged(FolderCheckerStatus status)
        {
            FolderChackerStatusChanged handler = OnStatusChanged;
            if (handler != null)
                handler(status);
        }
    }
}
