/*
 * Declares service control: start, stop, running check, snapshots of current import and export
 * progress, and cancelling an export by schedule id.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.Exports;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Collections.Generic;


namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public interface IImportServiceInterface
    {
        bool IsRunning();
        void Start();
        void Stop();
        List<IOProgress> CurrentItems();
        List<ExportProgress> ExportItems();
        void CancelExport(int scheduleId);
    }
}
