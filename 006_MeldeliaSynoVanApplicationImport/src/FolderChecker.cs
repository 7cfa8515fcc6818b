/*
 * Declares a folder watcher that starts and stops, has a trail file and file type, raises a status
 * event, and takes per-file import outcomes.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Global;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    /// <summary>
    /// Handlers receive the new FolderCheckerStatus value.
    /// </summary>
    public delegate void FolderChackerStatusChanged(FolderCheckerStatus status);
    public interface IImportFolderChecker
    {
        string TrailFile { get; set; }
        void Start();
        void Stop();
        string FileType { get; set; }
        event FolderChackerStatusChanged OnStatusChanged;
        /// <summary>
        /// Reports one file's path, result and toTmpFolder flag.
        /// </summary>
        void FileImportDone(string filePath, bool result, bool toTmpFolder);
        void ClearFilesfound();
    }

  

   
    
   
}
