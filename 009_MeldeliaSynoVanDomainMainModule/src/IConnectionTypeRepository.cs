using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Repository for connection types (read only in the service).
    /// </summary>
    public interface IConnectionTypeRepository : IRepository<ConnectionType>, IUnitOfWork
    {
    }
}
