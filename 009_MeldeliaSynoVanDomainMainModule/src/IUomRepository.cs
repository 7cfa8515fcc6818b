/*
 * Declares storage for Uom entities with a lookup by a string id.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUomRepository : IRepository<Uom>, IUnitOfWork
    {
        Uom GetUomById(string uom);
    }
}
