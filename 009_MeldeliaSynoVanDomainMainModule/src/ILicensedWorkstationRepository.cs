using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Repository for licensed workstations.
    /// </summary>
    public interface ILicensedWorkstationRepository : IRepository<LicensedWorkstation>, IUnitOfWork
    {
    }
}
