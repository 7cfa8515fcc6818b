/*
 * Repository and unit of work for Group, adding a lookup keyed by a decimal seqNum.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IGroupRepository : IRepository<Group>, IUnitOfWork
    {
        Group GetGroupById(decimal seqNum);
    }
}
