/*
 * Repository for PingLog entities that adds nothing to the generic custom repository. Every data
 * operation comes from the base class, and the constructor only hands it the trace manager.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;


using System.Data.Common;
using System.Linq.Expressions;


using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class PingLogCustomRepository : CustomGenericRepository<PingLog>, IPingLogRepository
    {

        public PingLogCustomRepository(ITraceManager traceManager) : base(traceManager)
        {

        }
    }
}
