/*
 * Read-only lookup service that returns every connection type from the injected repository as a
 * newly built list. It has no error handling, so repository exceptions reach the caller.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class ConnectionTypeService : IConnectionTypeService
    {
        private IConnectionTypeRepository repository;
        private ITraceManager traceManager;
        public ConnectionTypeService(IConnectionTypeRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }
        public List<ConnectionType> GetConnectionTypes()
        {
            return repository.GetAll().ToList();

        }
    }
}
