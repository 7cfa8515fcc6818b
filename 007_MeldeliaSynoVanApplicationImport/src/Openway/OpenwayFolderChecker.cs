/*
 * Adapts the generic import-folder checker to Openway files. It hands each file path to a new
 * OpenwayImporter and takes its source folders from ImportSettings. Its success and failure
 * folders come from ImportSettings via appendPerWeekPath. It keeps only XML files named with a
 * leading timestamp and orders them with OpenwayComparer.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
    using Meldelia.SynoVan.Application.ImportExport.Main.Openway.Helpers;

    public class OpenwayFolderChecker : ImportFolderChecker
    {
        #region Constructors and Destructors

        public OpenwayFolderChecker(string trailFile)
            : base(trailFile, "Openway", 2000)
        {
        }

        #endregion

        #region Methods

        protected override IImporter GetImporter(string filePath)
        {
            var importer = new OpenwayImporter(filePath);

            return importer;
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.OpenwayPath;
        }

        protected override string GetSuccessFolder()
        {
            // Both the success and failure folders pass through appendPerWeekPath rather than
            // being used as configured.
            return appendPerWeekPath(ImportSettings.OpenwaySuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.OpenwayUnSuccessFolder);
        }

        protected override List<String> SortFiles(List<string> files)
        {
            // The list is sorted in place, so the caller's list and the returned one are the same
            // instance.
            files.Sort(new OpenwayComparer());
            return files;
        }

        protected override List<String> CleanFiles(List<string> files)
        {
            var fileList = new List<String>();

            foreach (String file in files)
            {
                // The extension check ignores case and only needs "xml" somewhere, so ".XML"
                // passes too.
                if (Path.GetFileNameWithoutExtension(file).Length >= 19 && Path.GetExtension(file).ToLower().Contains("xml"))
                {
                    string time = Path.GetFileName(file).Substring(0, 19);
                    DateTime date = DateTime.Now;
                    // The first 19 characters must match "yyyy-MM-dd HH-mm-ss" exactly under the
                    // current culture. Files that fail are dropped without notice, and the parsed
                    // date is discarded.
                    if (DateTime.TryParseExact(time, "yyyy-MM-dd HH-mm-ss", null, System.Globalization.DateTimeStyles.None, out date))
                        fileList.Add(file);
                }
            }

            return fileList;
        }

        #endregion
    }
}
