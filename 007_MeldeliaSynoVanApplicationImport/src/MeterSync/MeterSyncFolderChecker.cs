namespace Meldelia.SynoVan.Application.ImportExport.Main.MeterSync
{
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// MeterSync folder checker.
    /// </summary>
    public class MeterSyncFolderChecker : ImportFolderChecker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeterSyncFolderChecker" /> class.
        /// </summary>
        /// <param name="trailFile">The trail file.</param>
        public MeterSyncFolderChecker(string trailFile)
            : base(trailFile, "MeterSync", 2000)
        {

        }

       
        /// <summary>
        /// Cleans the files.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns>The Files.</returns>
        protected override List<string> CleanFiles(List<string> files)
        {
            // Builds a new list; the input list is left unchanged.
            List<string> cleanfiles = new List<string>();

            foreach (var file in files)
            {
                string ext;
                try
                {
                    // An extension holding an underscore, such as ".dat_tmp", marks a partial file
                    // and is skipped; a file with no extension gives an empty string and is kept.
                    ext = Path.GetExtension(file);
                    // The match is case-insensitive and looks for an underscore anywhere in the
                    // extension.
                    if (ext != null && !ext.ToLower().Contains("_"))
                    {
                        cleanfiles.Add(file);
                    }                  
                }
                catch (Exception ex)
                {
                    // A path that fails the extension check is logged and dropped, so one bad name
                    // does not stop the rest of the batch.
                    TraceManager.TraceInfo(string.Format("Error Checking File on {0}. Exception: {1}", file, ex.Message),
                        string.Empty);
                }
            }
            
            return cleanfiles;
        }

        /// <summary>
        /// Gets the importer.
        /// </summary>
        /// <param name="filePath">the file path</param>
        /// <returns>The Importer Class</returns>
        protected override IImporter GetImporter(string filePath)
        {
            MeterSyncImporter meterSyncImporter = new MeterSyncImporter(filePath);

            return meterSyncImporter;
        }

        /// <summary>
        /// Gets the importfolders.
        /// </summary>
        /// <returns>The Eims Folders</returns>
        protected override IEnumerable<string> GetImportfolders()
        {
            List<string> eimsFolders = ImportSettings.MeterSyncPath;

            return eimsFolders;
        }

        /// <summary>
        /// Gets the success folder.
        /// </summary>
        /// <returns>the success folder</returns>
        protected override string GetSuccessFolder()
        {
            // Moves processed files into a per-week subfolder of the configured success folder.
            return this.appendPerWeekPath(ImportSettings.MeterSyncSuccessFolder);
        }

        /// <summary>
        /// Gets the un success folder.
        /// </summary>
        /// <returns>a un success folder</returns>
        protected override string GetUnSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.MeterSyncUnSuccessFolder);
        }

        /// <summary>
        /// Sorts the files.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns>The Sorted Files</returns>
        protected override List<string> SortFiles(List<string> files)
        {
            // Files are handled in the order they are listed, with no sorting.
            return files;
        }
    }
}
