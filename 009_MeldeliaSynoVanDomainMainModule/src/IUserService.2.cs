/*
 * Declares User operations: read all, add, modify, remove, and lookup by user id.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUserService
    {
        List<User> GetUsers();
        void AddUser(User user);
        void ModifyUser(User user);
        void RemoveUser(User user);
        User GetUserById(string userId);
    }
}
