using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Repository for communication results, committed by the service after each add.
    /// </summary>
    public interface ICommunicationResultRepository : IRepository<CommunicationResult>, IUnitOfWork
    {
    }
}
