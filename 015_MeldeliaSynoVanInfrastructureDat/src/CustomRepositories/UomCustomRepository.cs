/*
 * Repository for Uom entities that adds a lookup by unit name to the generic custom repository.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
	public class UomCustomRepository : CustomGenericRepository<Uom>, IUomRepository
    {

        public UomCustomRepository(ITraceManager traceManager) : base(traceManager)
        {

        }
        
        public Uom GetUomById(string uom)
        {
            // Matches UomName exactly and passes the name again as the second argument of the
            // generic lookup.
            return this.GetEntityByExpression(u => u.UomName == uom, uom);
        }


    }
}
