/*
 * Declares storage for SMCCDExportItem entities with a single added member, CleanTable.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.ImportExport
{
    public interface ISMCCDExportItemRepository : IRepository<SMCCDExportItem>, IUnitOfWork
    {
        void CleanTable();
    }
}
