/*
 * User contract: list all users, look one up by id, and add, modify or remove one.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IUserService
    {
        List<User> GetUsers();
        void AddUser(User user);
        void RemoveUser(User user);
        User GetUserById(string userId);
        void ModifyUser(User user);
    }
}
