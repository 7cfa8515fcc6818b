/*
 * Repository for UserDefinedCaptions that filters the generic repository's entities by their field
 * source.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;

using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
	public class UserDefinedCaptionsCustomRepository : CustomGenericRepository<UserDefinedCaptions>, IUserDefinedCaptionsRepository
	{
		public UserDefinedCaptionsCustomRepository(ITraceManager traceManager) : base(traceManager)
		{

		}

        public List<UserDefinedCaptions> GetDeviceUDFCaptions()
        {
           // Keeps only captions whose FieldSource is "D", also passing "D" as the second
           // argument, and copies the matches into a list.
           return  GetEntitiesByExpression(x => x.FieldSource == "D", "D").ToList();
        }
    }
}
