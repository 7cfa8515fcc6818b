/*
 * Forwards user operations to an IUserRepository given in the constructor. Lookup by id and each
 * write sit in try blocks whose catch only rethrows, so repository exceptions reach the caller
 * with their original stack trace. GetUsers copies all users into a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class UserService : IUserService
    {
        #region instance members

        private IUserRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public UserService(IUserRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<User> GetUsers()
        {
            // Each call materializes a new list from GetAll, so the result is a snapshot the
            // caller can reshape freely.
            return repository.GetAll().ToList();
        }

        public void AddUser(User user)
        {
            try
            {
                repository.Add(user);
            }
            catch
            {
                // throw; rethrows the same exception unchanged; this service adds no tracing or
                // wrapping.
                throw;
            }
        }

        public void RemoveUser(User user)
        {
            try
            {
                repository.Remove(user);
            }
            catch
            {
                throw;
            }
        }

        public User GetUserById(string userId)
        {
            try
            {
                // The result, including any null the repository returns for an unknown id, is
                // passed back as is.
                return repository.GetUserById(userId);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyUser(User user)
        {
            try
            {
                repository.Modify(user);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
