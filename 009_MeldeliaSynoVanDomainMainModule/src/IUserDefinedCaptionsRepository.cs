/*
 * Declares storage for UserDefinedCaptions entities with one added query for device captions.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IUserDefinedCaptionsRepository : IRepository<UserDefinedCaptions>, IUnitOfWork
    {
        List<UserDefinedCaptions> GetDeviceUDFCaptions();
    }
}
