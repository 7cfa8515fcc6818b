/*
 * Supplies the hooks ImportFolderChecker calls for AMRDEF. The folders to scan come from
 * ImportSettings.AMRDEFPath, the success and unsuccess folders are passed through
 * appendPerWeekPath, files are filtered and kept in listing order, and each file path gets its own
 * AMRDEFImporter.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    using System.Collections.Generic;
    using System.IO;
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;

    /// <summary>
    /// Folder checker for AMRDEF export files: every ".xml" file of the AMRDEF folders, in the order
    /// listed, is handed to an AMRDEFImporter.
    /// </summary>
    public class AMRDEFFolderChecker : ImportFolderChecker
    {
        public AMRDEFFolderChecker(string trailFile) : base(trailFile, "AMRDEF", 2000)
        {
        }

        /// <summary>
        /// A new importer per file, so no state carries from one file to the next.
        /// </summary>
        protected override IImporter GetImporter(string filePath)
        {
            return new AMRDEFImporter(filePath);
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.AMRDEFPath;
        }

        protected override string GetSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.AMRDEFSuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return this.appendPerWeekPath(ImportSettings.AMRDEFUnSuccessFolder);
        }

        protected override List<string> SortFiles(List<string> files)
        {
            // Returns the list untouched, so files keep the order the folder listing gave them.
            return files;
        }

        protected override List<string> CleanFiles(List<string> files)
        {
            // The lower-casing makes the match case-insensitive: "A.XML" is kept, while
            // "a.xml.bak" is dropped because its extension is ".bak".
            return files.FindAll(f => Path.GetExtension(f).ToLower() == ".xml");
        }
    }
}
