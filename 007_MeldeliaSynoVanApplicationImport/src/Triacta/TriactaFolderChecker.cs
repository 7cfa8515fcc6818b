/*
 * Plugs Triacta files into the shared folder-checking base: it supplies the import, success and
 * failure folders, creates a TriactaImporter for each file, leaves file order unchanged and
 * filters candidates by extension. The constructor passes the trail file, "Triacta" and 2000 to
 * the base.
 */
using System.Collections.Generic;
using System.IO;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta
{
    public class TriactaFolderChecker : ImportFolderChecker
    {
        public TriactaFolderChecker(string trailFile) : base(trailFile, "Triacta", 2000)
        {
        }

        protected override IImporter GetImporter(string filePath)
        {
            return new TriactaImporter(filePath);
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.TriactaPath;
        }

        protected override string GetSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.TriactaSuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.TriactaUnSuccessFolder);
        }

        protected override List<string> SortFiles(List<string> files)
        {
            return files;
        }

        /// <summary>
        /// Keeps files whose extension contains "tr3" or "xml", case-insensitive, so ".TR3" and
        /// ".Xml" pass and files without an extension are dropped.
        /// </summary>
        protected override List<string> CleanFiles(List<string> files)
        {
            var result = new List<string>();
            foreach (var file in files)
            {
                if (Path.GetExtension(file).ToLower().Contains("tr3") || Path.GetExtension(file).ToLower().Contains("xml"))
                {
                    result.Add(file);
                }
            }
            return result;
        }
    }
}
