/*
 * Finds the mobile import folder and gives it to the ImportFolderChecker base class as the only
 * folder to watch. The folder is the registry value "Path" under LocalMachine\SOFTWARE\Synovan
 * with "\Import" added, and it is created if it does not exist. The overrides keep only .xml
 * files, leave their order as it is and create one MobileImporter per file. Finished files are
 * routed to the Success and Unsuccess subfolders of the same path. RestartFailedFiles renames
 * "._ml" files back to ".xml" so they can be picked up again.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;


namespace Meldelia.SynoVan.Application.ImportExport.Main
{
    public class MobileFolderChecker : ImportFolderChecker
    {
        private string mobileImportPath;
        private List<string> importFolders;

        /// <summary>
        /// The folder path and folder list are filled in by SetMobileImportPath after the base
        /// constructor has run.
        /// </summary>
        public MobileFolderChecker(string trailFile)
            : base(trailFile, "MobileImport", 2000)
        {
            SetMobileImportPath();
        }

        #region Base  Class Methods

        /// <summary>
        /// Keeps a file only if its extension is ".xml" in any letter case and its name before the
        /// extension is not empty, so a bare ".xml" file is dropped while "A.XML" is kept.
        /// </summary>
        protected override List<string> CleanFiles(List<string> files)
        {
            List<string> result = new List<string>();
            foreach (string file in files)
            {
                if (Path.GetFileNameWithoutExtension(file).Length > 0 &&
                    Path.GetExtension(file).ToLower().Equals(".xml"))
                    result.Add(file);
            }
            return result;
        }

        /// <summary>
        /// Mobile files are processed in the order the base class lists them; no sorting is
        /// applied.
        /// </summary>
        protected override List<string> SortFiles(List<string> files)
        {
            return files;
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return importFolders;
        }

        protected override IImporter GetImporter(string filePath)
        {
            var mobileImporter = new MobileImporter(filePath);
            return mobileImporter;
        }

        /// <summary>
        /// For example, an import path of "C:\Synovan\Import" gives "C:\Synovan\Import\Success".
        /// </summary>
        protected override string GetSuccessFolder()
        {
            return string.Format("{0}\\Success", mobileImportPath);
        }

        protected override string GetUnSuccessFolder()
        {
            return string.Format("{0}\\Unsuccess", mobileImportPath);
        }

        protected override void RestartFailedFiles(List<string> files)
        {
            try
            {
                // The match is on the full path, not only on the extension.
                List<string> _files = files.FindAll(f => f.Contains("._ml"));
                if (_files == null || _files.Count == 0)
                    return;

                foreach (string f in _files)
                {
                    string directory = Path.GetDirectoryName(f);
                    string extension = Path.GetExtension(f);
                    // The first two characters of the extension, "._", become ".x", so "data._ml"
                    // turns into "data.xml".
                    extension = extension.Replace(extension.Substring(0, 2), ".x");

                    string newFile = string.Format("{0}\\{1}{2}", directory, Path.GetFileNameWithoutExtension(f), extension);
                    if (File.Exists(f))
                    {
                        // Any existing target is removed first because File.Copy without an
                        // overwrite flag throws when the target exists; the check on f != newFile
                        // keeps the source from being deleted.
                        if (File.Exists(newFile) && f != newFile) File.Delete(newFile);
                        File.Copy(f, newFile);
                        File.Delete(f);
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception stops the loop, so the remaining files are left unrenamed and the
                // error is only logged at info level.
                TraceManager.TraceInfo(
                    string.Format("Error restarting files. Exception: {0}", e.Message), string.Empty);
            }

        }

        #endregion

        #region Private methods
        private void SetMobileImportPath()
        {
            RegistryKey impKey = null;
            try
            {
                impKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Synovan");
            }
            catch (System.Exception ex)
            {
                TraceManager.TraceError(new PSException(84116, @"Error opening registry key LocalMachine\SOFTWARE\Synovan", ex), string.Empty);

            }
            // A registry value such as "C:\Synovan" gives the import path "C:\Synovan\Import".
            mobileImportPath = string.Concat(impKey.GetValue("Path"), @"\Import");

            impKey.Close();
            impKey.Dispose();

            TraceManager.TraceInfo(
                string.Format("Mobile import path: {0}", mobileImportPath), string.Empty);


            if (!Directory.Exists(mobileImportPath))
            {
                try
                {
                    Directory.CreateDirectory(mobileImportPath);
                }
                catch (System.Exception ex)
                {
                    // A failure to create the folder is only traced, so the folder list below is
                    // still filled with the path.
                    TraceManager.TraceError(
                        new PSException(98122,
                                        string.Format("Cannot create directory {0}", mobileImportPath), ex),
                        string.Empty);
                }
            }
            // The list holds exactly one folder, the mobile import path.
            importFolders = new List<string>();
            importFolders.Add(mobileImportPath);
        }

        #endregion
    }
}
