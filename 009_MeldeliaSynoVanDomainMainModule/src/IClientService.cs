/*
 * Client service contract: list clients or their ids, find one by id, and add, modify or remove
 * clients, with a batch add that returns a bool.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IClientService
    {
        List<Client> GetClients();
        List<string> GetExistingClientIds(); 
        void AddClient(Client client);
        bool AddClients(List<Client> clients);
        void ModifyClient(Client client);
        void RemoveClient(Client client);
        Client GetClientById(string clientId);

    }
}
