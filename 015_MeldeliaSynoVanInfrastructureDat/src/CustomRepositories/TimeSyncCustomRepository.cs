/*
 * Repository for TimeSync entities with no members of its own. Queries, mapping and tracing all
 * come from the generic custom repository, and the constructor passes it the trace manager.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.SystemSettings;

using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

using System.Linq.Expressions;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class TimeSyncCustomRepository : CustomGenericRepository<TimeSync>, ITimeSyncRepository
    {
        public TimeSyncCustomRepository(ITraceManager traceManager) : base(traceManager)
        {
        }
    }
}
