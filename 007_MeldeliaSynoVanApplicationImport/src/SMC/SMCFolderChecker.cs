/*
 * Specializes the import folder checker for one source: files are kept only if their extension is
 * .dat, .txt, .xls or .xlsx, their order is left unchanged, and each file gets an importer chosen
 * by its extension. The folders to scan and the success and unsuccess destinations come from
 * ImportSettings, with both destinations passed through appendPerWeekPath.
 */
using System.Collections.Generic;
using System.IO;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    class SMCFolderChecker : ImportFolderChecker
    {
        public SMCFolderChecker(string trailFile)
            : base(trailFile, "SMC", 1000)
        { }

        protected override List<string> CleanFiles(List<string> files)
        {
            var returnFiles = new List<string>();
            foreach (var file in files)
            {
                // The comparison is exact and case-sensitive, so "data.DAT" is dropped.
                if (Path.GetExtension(file) == ".dat"
                    || Path.GetExtension(file) == ".txt"
                    || Path.GetExtension(file) == ".xls"
                    || Path.GetExtension(file) == ".xlsx")
                    returnFiles.Add(file);
            }
            return returnFiles;
        }

        protected override List<string> SortFiles(List<string> files)
        {
            // Returns the same list instance unchanged, in the order it was given.
            return files;
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.SMCPath;
        }

        protected override IImporter GetImporter(string filePath)
        {
            // Stays null for any extension other than the four in the CleanFiles filter.
            IImporter reader = null;
            switch (Path.GetExtension(filePath))
            {
                case ".dat":
                    reader = new SMCImporter(filePath);
                    break;
                case ".txt":
                    reader = new CDSMCImporter(filePath);
                    break;
                // Both spreadsheet extensions share one importer.
                case ".xls":
                case ".xlsx":
                    reader = new SDCImporter(filePath);
                    break;
            }

            return reader;
        }

        protected override string GetSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.SMCSuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.SMCUnsuccessFolder);
        }
    }
}
