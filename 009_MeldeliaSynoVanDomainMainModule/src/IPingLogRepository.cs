using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Repository for ping results, stored in batches.
    /// </summary>
    public interface IPingLogRepository : IRepository<PingLog>, IUnitOfWork
    {
    }
}
