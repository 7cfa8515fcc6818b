/*
 * Stores ping log entries through an IPingLogRepository. AddItems adds the whole list and then
 * commits, so nothing is committed if adding throws.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class PingLogService : IPingLogService
    {
        private IPingLogRepository repository;
        private ITraceManager traceManager;

        public PingLogService(IPingLogRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public void AddItems(List<PingLog> items)
        {
            repository.AddItems(items);
            // Exceptions from either call reach the caller.
            repository.Commit();
        }
    }
}
