/*
 * Repository for AlternativeDeviceVariable entities that adds no members of its own. Every query
 * and write is inherited from CustomGenericRepository<AlternativeDeviceVariable>, so its behaviour
 * changes only with the base class and the entity mapping.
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
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// Alternative References Custom Repository
    /// </summary>
    public class AlternativeDeviceVariableCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.AlternativeDeviceVariable>
    {
        /// <summary>
        /// Only hands the trace manager to the base class, which exposes it as TraceManager for
        /// error reporting.
        /// </summary>
        public AlternativeDeviceVariableCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }        
    }
}
