/*
 * Declares an export job that runs, reports progress and results, and can be cancelled and
 * disposed.
 */
using Meldelia.SynoVan.Infrastructure.Data.Core;
using System;
using System.Collections.Generic;


namespace Meldelia.SynoVan.Application.ImportExport.Core.Exports
{
    public interface IExporter : IDisposable
    {
        void ExportFile();
        ExportProgress GetProgress();
        List<ExportResult> GetResults();
        void Cancel();
        
    }
}
