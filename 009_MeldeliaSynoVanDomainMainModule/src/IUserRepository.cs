/*
 * Declares storage for User entities with a single-user lookup by a string id.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUserRepository : IRepository<User>, IUnitOfWork
    {
        User GetUserById(string socketId);
    }
}
