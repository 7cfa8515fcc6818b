/*
 * Forwards user-defined caption operations to an IUserDefinedCaptionsRepository given in the
 * constructor. The add, remove and modify methods wrap their call in try blocks that only rethrow,
 * so any repository exception reaches the caller unchanged. GetUserDefinedCaptions copies the full
 * set into a new list. GetDeviceUDFCaptions returns whatever list the repository's query of the
 * same name produces.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class UserDefinedCaptionsService : IUserDefinedCaptionsService
    {
        #region instance members

        private IUserDefinedCaptionsRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public UserDefinedCaptionsService(IUserDefinedCaptionsRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<UserDefinedCaptions> GetUserDefinedCaptions()
        {
            // ToList builds a fresh list per call, so callers may change its membership without
            // touching the repository.
            return repository.GetAll().ToList();
        }

        public void AddUserDefinedCaption(UserDefinedCaptions userDefinedCaption)
        {
            try
            {
                repository.Add(userDefinedCaption);
            }
            catch
            {
                // throw; keeps the original exception and stack trace; nothing is traced here.
                throw;
            }
        }

        public void RemoveUserDefinedCaption(UserDefinedCaptions userDefinedCaption)
        {
            try
            {
                repository.Remove(userDefinedCaption);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyUserDefinedCaption(UserDefinedCaptions userDefinedCaption)
        {
            try
            {
                repository.Modify(userDefinedCaption);
            }
            catch
            {
                throw;
            }
        }

        public List<UserDefinedCaptions> GetDeviceUDFCaptions()
        {
            // The repository's list is returned directly, with no copy and no try block.
            return repository.GetDeviceUDFCaptions();
        }
        #endregion
    }
}
