/*
 * Repository for User entities, exposed as IUserRepository, that adds one lookup by Id on top of
 * the members it inherits from CustomGenericRepository.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class UserCustomRepository : CustomGenericRepository<User>, IUserRepository
    {
        #region "Constructors"

        public UserCustomRepository( ITraceManager traceManager ) : base( traceManager )
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Matches the argument against User.Id and also hands the same string to
        /// GetEntityByExpression as its second argument.
        /// </summary>
        public User GetUserById( string socketId )
        {
            return GetEntityByExpression( u => u.Id == socketId, socketId );
        }

        #endregion
    }
}
