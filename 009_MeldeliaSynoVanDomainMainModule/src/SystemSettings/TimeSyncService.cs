/*
 * Exposes time-synchronization settings as a read-only list: GetTimeSyncSettings materializes
 * repository.GetAll with ToList, with no error handling, so exceptions propagate.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;

namespace Meldelia.SynoVan.Domain.MainModule.SystemSettings
{
    public class TimeSyncService : ITimeSyncService
    {
        private ITimeSyncRepository repository;
        private ITraceManager traceManager;

        public TimeSyncService(ITimeSyncRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<TimeSync> GetTimeSyncSettings()
        {
            return repository.GetAll().ToList();
        }
    }
}
