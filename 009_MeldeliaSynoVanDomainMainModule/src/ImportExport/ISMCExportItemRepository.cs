/*
 * Joins generic repository and unit-of-work contracts for SMCExportItem, adding one parameterless
 * operation.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    public interface ISMCExportItemRepository : IRepository<SMCExportItem>, IUnitOfWork
    {
        void CleanTable();
    }
}
