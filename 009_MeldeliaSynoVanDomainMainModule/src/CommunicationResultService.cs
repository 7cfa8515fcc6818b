/*
 * Stores one communication result by adding it through the repository and committing straight
 * away, with Add always called before Commit.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class CommunicationResultService : ICommunicationResultService
    {
        private ICommunicationResultRepository repository;
        private ITraceManager traceManager;
        public CommunicationResultService(ICommunicationResultRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }
        
        public bool Add(CommunicationResult item)
        {
            // Commit runs even when Add reports false. If Commit throws, the exception propagates
            // and the Add result is never returned.
            bool added = repository.Add(item, false);
            repository.Commit();
            return added;
        }
    }
}
