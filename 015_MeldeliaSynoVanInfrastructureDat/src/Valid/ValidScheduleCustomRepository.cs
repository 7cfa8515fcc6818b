using Oracle.DataAccess.Client;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Valid;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Valid
{
    /// <summary>
    /// Concrete class : Repository.
    /// </summary>
    public class ValidScheduleCustomRepository : CustomGenericRepository<ValidSchedule>, IValidScheduleRepository
    {
        /// <summary>
        /// Class c-tor.
        /// </summary>
        public ValidScheduleCustomRepository(ITraceManager traceManager)
            : base(traceManager)
        {
        }
    }
}
