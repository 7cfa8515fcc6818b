/*
 * Repository for GroupTree entities that adds a lookup by sequence number, reusing the
 * expression-based query of the generic custom repository.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;


namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class GroupTreeCustomRepository : CustomGenericRepository<GroupTree>, IGroupTreeRepository
    {

        public GroupTreeCustomRepository(ITraceManager traceManager) : base(traceManager)
        {

        }
        
        public GroupTree GetGroupTreeById(decimal seqNum)
        {
            // Passes seqNum both in the filter expression and as the second argument of the
            // generic lookup.
            return this.GetEntityByExpression(u => u.SeqNum == seqNum, seqNum);
        }


    }
}
