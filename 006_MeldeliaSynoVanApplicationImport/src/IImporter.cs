/*
 * Declares one import job that is run and then queried for its result and progress; the
 * IOProgressUpdate delegate takes a progress value.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Security;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Global;
using System;
using System.Timers;
using Meldelia.SynoVan.Domain.MainModule;

namespace Meldelia.SynoVan.Application.ImportExport.Core
{
    public delegate void IOProgressUpdate(IOProgress progress);
    /// <summary>
    /// Because it extends IDisposable, an importer can be used in a using block.
    /// </summary>
    public interface IImporter : IDisposable
    {
        void ImportFile();
        ImportResult GetResult();
        IOProgress GetProgress();    
        
    }
}
