/*
 * Picks up files from the SCADA import folders for the shared ImportFolderChecker workflow. Each
 * accepted file goes to a new SCADAImporter, and the file is then moved to a success or failure
 * folder with the per-week path appended.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.CSV
{
    using System.Collections.Generic;
    using System.IO;
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;

    /// <summary>
    /// Folder checker for SCADA load profile files: every ".csv" file of the SCADA folders, in the
    /// order listed, is handed to a SCADAImporter.
    /// </summary>
    public class SCADAFolderChecker : ImportFolderChecker
    {
        public SCADAFolderChecker(string trailFile) : base(trailFile, "SCADA", 2000)
        {
        }

        protected override IImporter GetImporter(string filePath)
        {
            return new SCADAImporter(filePath);
        }

        /// <summary>
        /// The folder list is returned from ImportSettings.SCADAPath as it is, so the checker scans
        /// exactly the configured folders.
        /// </summary>
        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.SCADAPath;
        }

        /// <summary>
        /// The SCADA success folder gets the per-week sub-path from the base class's
        /// appendPerWeekPath. The failure folder below is built the same way.
        /// </summary>
        protected override string GetSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.SCADASuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.SCADAUnSuccessFolder);
        }

        /// <summary>
        /// The list is returned unchanged, so files are imported in the order the base class listed
        /// them.
        /// </summary>
        protected override List<string> SortFiles(List<string> files)
        {
            return files;
        }

        protected override List<string> CleanFiles(List<string> files)
        {
            // The extension is lowercased before the comparison, so ".CSV" files also pass. A file
            // with no extension yields an empty extension and is dropped.
            return files.FindAll(f => Path.GetExtension(f).ToLower() == ".csv");
        }
    }
}
