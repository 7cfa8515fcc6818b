/*
 * Repository for ExportScheduleDevice entities with no members of its own. Reading and writing
 * come entirely from CustomGenericRepository, and the constructor only passes the trace manager
 * on. It implements no domain repository interface.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using System.Data.Common;
using System.Linq.Expressions;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport
{
    public class ExportScheduleDeviceRepository : CustomGenericRepository<ExportScheduleDevice>
    {
        public ExportScheduleDeviceRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }
    }
}
