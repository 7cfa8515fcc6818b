/*
 * Repository for CommonTask entities that declares nothing beyond its constructor. All data access
 * comes from CustomGenericRepository<CommonTask> and the entity's mapping.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using System.Data.Common;
using Meldelia.SynoVan.Domain.MainModule.Entities;
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// CommonTask Custom Repository
    /// </summary>
    public class CommonTaskRepository : CustomGenericRepository<Domain.MainModule.Entities.CommonTask>
    {
        /// <summary>
        /// Only forwards the trace manager to the base class, making TraceManager available for
        /// error reporting.
        /// </summary>
        public CommonTaskRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }        
    }
}
