/*
 * Repository for LicensedWorkstation entities with no members of its own. All reads and writes
 * come from CustomGenericRepository<LicensedWorkstation> and the entity's mapping.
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
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System.Data.Common;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// LicensedWorkstation Custom Repository
    /// </summary>
    public class LicensedWorkstationCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.LicensedWorkstation>, ILicensedWorkstationRepository
    {
        /// <summary>
        /// Only passes the trace manager to the base class, which uses it as TraceManager for error
        /// reporting.
        /// </summary>
        public LicensedWorkstationCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }
    }
}
