/*
 * Client repository contract: generic repository and unit-of-work operations plus a lookup by
 * client id and the list of existing ids.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IClientRepository : IRepository<Client>, IUnitOfWork
    {
        Client GetClientById(string clientId);
        List<string> GetExistingClientIds();
    }
}
