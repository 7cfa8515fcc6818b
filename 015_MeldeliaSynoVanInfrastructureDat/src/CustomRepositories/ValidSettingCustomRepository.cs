/*
 * Repository for ValidSetting entities that adds no members of its own. All data access comes from
 * CustomGenericRepository, and the class exposes that base behaviour under
 * IValidSettingRepository. The constructor only forwards the trace manager.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ValidSettings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.Core;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class ValidSettingCustomRepository : CustomGenericRepository<ValidSetting>, IValidSettingRepository
    {
        public ValidSettingCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {

        }
    }
}
