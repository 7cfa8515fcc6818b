/*
 * Adapts the generic import folder checker to "Standard" files. It supplies the folders to scan
 * and keeps only files with six accepted extensions. It orders those files with StandardComparer
 * and creates one StandardImporter per file. When an import ends, FileImportDone either renames
 * the file in place to a temporary extension, or moves it into a success or failure folder with a
 * timestamp tag in its name. It then drops the file from the in-progress list, which is guarded by
 * locking the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using System.IO;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Application.ImportExport.Main.Standard.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard
{
    public class StandardFolderChecker : ImportFolderChecker
    {

        /// <summary>
        /// The type name "Standard" and the value 2 are passed through to the base checker
        /// unchanged.
        /// </summary>
        public StandardFolderChecker(string trailFile)
            : base(trailFile, "Standard",2)
        { 
        }

        protected override List<string> SortFiles(List<string> files)
        {
            try
            {
                // Sorts the caller's list in place and returns that same instance.
                files.Sort(new StandardComparer());

                return files;
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(20002, string.Format("Error Sorting Files.", FileType), ex), "");

                // If sorting fails, the error is traced and an empty list is returned, so nothing
                // is imported from this batch.
                return new List<string>();
            }
        }

        protected override IEnumerable<string> GetImportfolders()
        {
            return ImportSettings.StandardPath;
        }

        protected override IImporter GetImporter(string filePath)
        {
            StandardImporter importer = new StandardImporter(filePath);

            return importer;
        }

        protected override string GetSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.StandardSuccessFolder);
        }

        protected override string GetUnSuccessFolder()
        {
            return appendPerWeekPath(ImportSettings.StandardUnSuccessFolder);
        }

        /// <summary>
        /// Filters by extension only; a file with no extension yields "" and is dropped.
        /// </summary>
        protected override List<string> CleanFiles(List<string> files)
        {
            List<string> cleanList = new List<string>();

            try
            {
                foreach (string file in files)
                {
                    // Extensions are lowercased before comparing, so "A.TMM" is kept.
                    if (Path.GetExtension(file).ToLower() == ".tmm" ||
                         Path.GetExtension(file).ToLower() == ".trr" ||
                         Path.GetExtension(file).ToLower() == ".tee" ||
                         Path.GetExtension(file).ToLower() == ".bmm" ||
                         Path.GetExtension(file).ToLower() == ".brr" ||
                         Path.GetExtension(file).ToLower() == ".bee")
                    {
                        cleanList.Add(file);
                    }
                }
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(20002, string.Format("Error Cleanning Files.", FileType), ex), "");
            }

            // If an exception interrupts the loop, only the files accepted so far are returned.
            return cleanList;
        }

        public override void FileImportDone(string filePath, bool result, bool toTmpFolder)
        {
            FolderCheckerStatus status = null;

            // The lookup happens under the lock; paths match after trimming and lowercasing.
            lock (FilesOnProgress)
                status = FilesOnProgress.Find((FolderCheckerStatus f) => f.FilePath.Trim().ToLower() == filePath.Trim().ToLower());
            

            try
            {
                string dirPath = Path.GetDirectoryName(filePath);
                string aux = Path.GetExtension(filePath);
                // Swaps the dot and the first extension letter for "._", so ".tmm" becomes "._mm"
                // and ".bee" becomes "._ee".
                aux = aux.Replace(aux.Substring(0, 2), "._");

                string auxFilePath = string.Format("{0}\\{1}{2}", dirPath, Path.GetFileNameWithoutExtension(filePath), aux);

                if (toTmpFolder)
                {
                    //moving to temporal file
                    if (File.Exists(filePath))
                    {
                        // File.Copy without overwrite throws if the temporary file already exists;
                        // the catch below traces that failure.
                        File.Copy(filePath, auxFilePath);
                        File.Delete(filePath);
                    }
                }
                else
                {
                    // The original path is preferred; otherwise the temporary "._" copy from an
                    // earlier toTmpFolder call is used.
                    string locationPath = string.Empty;

                    if (File.Exists(filePath))
                        locationPath = filePath;
                    else if (File.Exists(auxFilePath))
                        locationPath = auxFilePath;

                    if (!string.IsNullOrEmpty(locationPath))
                    {
                        string fileName = Path.GetFileName(filePath);
                        DateTime lastModTime = File.GetLastWriteTime(locationPath);

                        // A path that already contains "[" is assumed to be tagged, so it is not
                        // tagged twice. Otherwise "data.tmm" becomes "data
                        // [yyyyMMddHHmmss@00123].tmm", with 123 ms padded to five digits. The
                        // extension always comes from filePath, even when the temporary file is
                        // moved.
                        if (!filePath.Contains("["))
                        {
                            fileName = string.Format("{0} [{1}@{2:00000}]{3}",
                                       Path.GetFileNameWithoutExtension(fileName),
                                       lastModTime.ToString("yyyyMMddHHmmss"), lastModTime.Millisecond,
                                       Path.GetExtension(fileName));
                        }

                        if (result)
                        {
                            // An existing file with the same name is removed first, because the
                            // move fails when the destination exists.
                            if (File.Exists(string.Format("{0}\\{1}", GetSuccessFolder(), fileName)))
                                File.Delete(string.Format("{0}\\{1}", GetSuccessFolder(), fileName));

                            // When StandardStoreFiles is off, successful files are deleted; failed
                            // files are always kept.
                            if (ImportSettings.StandardStoreFiles)
                            {
                                Directory.Move(locationPath, string.Format("{0}\\{1}", GetSuccessFolder(), fileName));
                            }
                            else
                            {
                                File.Delete(locationPath);
                            }
                        }
                        else
                        {
                            if (File.Exists(string.Format("{0}\\{1}", GetUnSuccessFolder(), fileName)))
                                File.Delete(string.Format("{0}\\{1}", GetUnSuccessFolder(), fileName));

                            Directory.Move(locationPath, string.Format("{0}\\{1}", GetUnSuccessFolder(), fileName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and not rethrown, so the in-progress entry is still removed
                // below.
                TraceManager.TraceError(new PSException(25000, "Error moving standard file.", ex), "");
            }


            // Removal runs only if a matching entry was found earlier; every entry with the same
            // normalized path is removed.
            if (status != null)
                lock (FilesOnProgress)
                    FilesOnProgress.RemoveAll((FolderCheckerStatus f) => f.FilePath.Trim().ToLower() == filePath.Trim().ToLower());
            
        }

    }
}
