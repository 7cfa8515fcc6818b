/*
 * Domain service for clients over an injected IClientRepository. Unlike the caller services, write
 * and lookup failures are not rethrown. Each one is wrapped in a PSException with code 11000 and a
 * message naming the operation, sent to the trace manager, and then swallowed. The void methods
 * therefore give callers no sign of failure, GetClientById turns any failure into null, and
 * AddClients turns it into false. GetClients and GetExistingClientIds have no handler, so their
 * exceptions propagate.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public  class ClientService : IClientService
    {
        private IClientRepository repository;
        private ITraceManager traceManager;
        public ClientService(IClientRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<Client> GetClients()
        {
            return repository.GetAll().ToList();
            
        }

        public void AddClient(Client client)
        {
            try
            {
                repository.Add(client, false);
            }
            catch (Exception ex)
            {
                // The error is traced with an empty second argument and not rethrown, so the
                // caller continues as if the add had succeeded.
                traceManager.TraceError(new PSException(11000, "Error Adding Client", ex), "");
            }
        }

        public void RemoveClient(Client client)
        {
            try
            {
                repository.Remove(client);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(11000, "Error Removing Client", ex), "");
            }
        }

        public Client GetClientById(string clientId)
        {
            try
            {
               return repository.GetClientById(clientId);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(11000, "Error Getting Client", ex), "");
                // This null means an exception occurred, and the caller cannot tell it apart from
                // a null the repository itself returns.
                return null;
            }
        }

        public void ModifyClient(Client client)
        {
            try
            {
                repository.Modify(client);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(11000, "Error Modifying Client", ex), "");
            }
        }

        public bool AddClients(List<Client> clients)
        {
            // Starts as true but is always replaced, either by the repository's result on success
            // or by false after a traced exception.
            bool returnvalue = true;
            try
            {
                returnvalue = repository.AddItems(clients);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(11000, "Error Adding Clients", ex), "");
                returnvalue = false;
            }
            return returnvalue;
        }

        public List<string> GetExistingClientIds()
        {
            return repository.GetExistingClientIds();
        }
    }
}
