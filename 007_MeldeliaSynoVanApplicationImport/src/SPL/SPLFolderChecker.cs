/*
 * Plugs SPL files into the shared folder-checking import: it names the SPL source folders and the
 * success and failure folders, orders the found files by the date in their names, and creates an
 * SPLImporter for each file.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL
{
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
    using Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers;
    using System;
    using System.Collections.Generic;

    public class SPLFolderChecker : ImportFolderChecker
    {

        public SPLFolderChecker(string trailFile)
            :base(trailFile , "SPL" , 2000)
        {
            
        }
        protected override IImporter GetImporter(string filePath)
        {
            SPLImporter importer = new SPLImporter(filePath);
            return importer;
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.SPLPath;
        }

        protected override string GetSuccessFolder()
        {
            return base.appendPerWeekPath(ImportSettings.SPLSuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return base.appendPerWeekPath(ImportSettings.SPLUnSuccessFolder);
        }

        protected override List<string> SortFiles(List<string> files)
        {
            // Sorts the given list in place by the date in each file name and returns the same
            // list.
            files.Sort(new Helpers.SPLComparer());

            return files;
        }

        protected override List<string> CleanFiles(List<string> files)
        {
            // Copies every file into a new list without filtering any out.
            List<string> result = new List<string>();

            foreach (string file in files)
            {
                result.Add(file);
            }
            return result;
        }
    }
}
