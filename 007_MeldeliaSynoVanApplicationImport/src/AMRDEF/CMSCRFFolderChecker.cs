/*
 * Adapts the base ImportFolderChecker to CMSCRF files by supplying the import folders, success and
 * failure folders, importer, sort order and name filter. Success and failure folders come from
 * ImportSettings, passed through appendPerWeekPath. Each accepted path gets its own
 * CMSCRFImporter. RestartFailedFiles renames files with "._ml" in their path back to a ".xml"
 * extension.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

    public class CMSCRFFolderChecker : ImportFolderChecker
    {
        #region Class Members

        /// <summary>
        /// Passes "CMSCRF" and 2000 to the base and also sets TypeFolderAMRDEF to "CMSCRF".
        /// </summary>
        public CMSCRFFolderChecker(string trailFile) : base(trailFile, "CMSCRF", 2000)
        {
            this.TypeFolderAMRDEF = "CMSCRF";
        }
        #region Implementation of abstract methods

        protected override IImporter GetImporter(String filePath)
        {
            return new CMSCRFImporter(filePath);
        }

        protected override System.Collections.Generic.IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.CMSCRFPath;
        }
        protected override string GetSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.CMSCRFSuccessFolder);
        }
        protected override string GetUnSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.CMSCRFUnSuccessFolder);
        }
        protected override List<string> SortFiles(List<string> files)
        {
            // Sorts the caller's list in place, so the returned list is the same object.
            files.Sort(new ARMDEFComparer());
            return files;
        }

        /// <summary>
        /// This implementation of CleanFiles keeps only files whose name starts with 'X', holds an 8 character device id and a yyyyMMddHHmmss timestamp
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        protected override List<string> CleanFiles(List<string> files)
        {
            List<string> newFiles = new List<string>();
            string sMeterIdStr, sSourceId, deviceId;
            DateTime fileDate;
            foreach (string file in files)
            {
                try
                {
                    // Takes the 26 characters starting 30 from the end; the device id is cut from
                    // this window, skipping its first character and ending two characters before
                    // its first '['.
                    sMeterIdStr = file.Substring(file.Length - 30, 26);
                    sSourceId = Path.GetFileNameWithoutExtension(file)[0].ToString();
                    // If no '[' appears or it sits too early, the length goes negative and
                    // Substring throws; the catch below then drops the file.
                    deviceId = sMeterIdStr.Substring(1, sMeterIdStr.IndexOf('[') - 2);
                    // The 14 characters ending five before the end must parse as yyyyMMddHHmmss.
                    sMeterIdStr = file.Substring(file.Length - 19, 14);
                    if (DateTime.TryParseExact(sMeterIdStr, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out fileDate)
                        && sSourceId.Equals("X") && deviceId.Length == 8)
                    {
                        newFiles.Add(file);
                    }
                    else
                    {
                        TraceManager.TraceError(new PSException(50001, string.Format("Invalid file name {0}", file)), "");
                    }
                }
                catch (Exception ex)
                {
                    // Names too short for these Substring calls land here and are dropped with
                    // only an info trace, not an error.
                    TraceManager.TraceInfo(String.Format("Error Checking File on {0}. Exception: {1}", file, ex.Message), "");
                }
            }
            return newFiles;
        }
        #endregion

        protected override void RestartFailedFiles(List<string> files)
        {
            try
            {
                List<string> lRestart = files.FindAll(f => f.Contains("._ml"));
                if (lRestart == null || lRestart.Count == 0)
                    return;

                string dirPath, extension, fileToMove;
                foreach (string sRestartFile in lRestart)
                {
                    dirPath = Path.GetDirectoryName(sRestartFile);
                    extension = Path.GetExtension(sRestartFile);
                    // Replaces the first two characters of the extension wherever they occur, so
                    // "._ml" becomes ".xml".
                    extension = extension.Replace(extension.Substring(0, 2), ".x");
                    fileToMove = string.Format("{0}\\{1}{2}", dirPath, Path.GetFileNameWithoutExtension(sRestartFile), extension);
                    if (File.Exists(sRestartFile))
                    {
                        // Deletes an existing target first because File.Copy without overwrite
                        // throws if the target exists.
                        if (File.Exists(fileToMove) && sRestartFile != fileToMove)
                            File.Delete(fileToMove);
                        File.Copy(sRestartFile, fileToMove);
                        File.Delete(sRestartFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // One failure stops the loop, so the remaining files are not renamed.
                TraceManager.TraceInfo(String.Format("Error restarting files. Exception: {0}", ex.Message), "");
            }
        }
        #endregion
    }
}
