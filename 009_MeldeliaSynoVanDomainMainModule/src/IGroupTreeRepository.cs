/*
 * Repository and unit of work for GroupTree, adding a lookup keyed by a decimal seqNum.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IGroupTreeRepository : IRepository<GroupTree>, IUnitOfWork
    {
        GroupTree GetGroupTreeById(decimal seqNum);
    }
}
