/*
 * Connects the IEE import source to the shared folder-checking base class. It supplies the
 * configured IEE input folders, the success and failure folders (each passed through
 * appendPerWeekPath), and a new IEEImporter for each file. Candidate files are kept only when
 * their extension contains "xml", and they stay in the order given.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;

using Meldelia.SynoVan.Application.ImportExport.Core;

using Meldelia.SynoVan.Application.ImportExport.Core.Settings;

#endregion

namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    public class IEEFolderChecker : ImportFolderChecker
    {

        /// <summary>
        /// The source name "IEE" and the value 2000 go straight to the base constructor along with
        /// the trail file.
        /// </summary>
        public IEEFolderChecker(string trailFile)
            : base(trailFile, "IEE", 2000)
        {
 
        }
         
        protected override IImporter GetImporter(string filePath)
        {
            return new IEEImporter(filePath);
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.IEEPath;
        }

        protected override string GetSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.IEESuccessFolder);
        }


        protected override string GetUnSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.IEEUnSuccessFolder);
        }

        protected override List<string> SortFiles(List<string> files)
        {
            // No reordering: files are imported in the order the base class lists them.
            return files;
        }

        protected override List<string> CleanFiles(List<string> files)
        {
            List<string> temp = new List<string>();

            foreach (var item in files)
            {
                // Lower-casing makes the test case-insensitive, so both "a.XML" and "a.xml" pass;
                // because it uses Contains, any extension with "xml" inside it also passes.
                if (Path.GetExtension(item).ToLower().Contains("xml"))
                {
                    temp.Add(item);
                }
            }
           
            return temp;
        }
    
    }
}
