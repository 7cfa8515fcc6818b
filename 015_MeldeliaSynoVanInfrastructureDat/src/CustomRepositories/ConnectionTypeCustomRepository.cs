using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Security;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Custom;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Security.Enums;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Logging;
using System.Data.Common;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Localization;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    /// <summary>
    /// ConnectionType Custom Repository
    /// </summary>
    public class ConnectionTypeCustomRepository : CustomGenericRepository<Domain.MainModule.Entities.ConnectionType>, IConnectionTypeRepository
    {
        public ConnectionTypeCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }
    }
}
