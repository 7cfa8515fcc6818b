/*
 * Repository for LoadProfileDate entities; it only forwards the trace manager to
 * CustomGenericRepository, whose inherited members do all the data access.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class LoadProfileDateCustomRepository : CustomGenericRepository<LoadProfileDate>
    {
        public LoadProfileDateCustomRepository(ITraceManager traceManager) : base(traceManager)
        {

        }
    }
}
