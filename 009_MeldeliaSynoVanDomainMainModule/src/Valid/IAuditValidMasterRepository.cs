using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    /// <summary>
    /// Repository for validation audit masters.
    /// </summary>
    public interface IAuditValidMasterRepository : IRepository<AuditValidMaster>, IUnitOfWork
    {
    }
}
