/*
 * Repository for TimeZoneDST entities that serves as ITimeZoneDSTRepository; its constructor only
 * passes the trace manager to CustomGenericRepository, so every query and write comes from that
 * base class.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomMapping;
using Meldelia.SynoVan.Domain.MainModule;

namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories
{
    public class TimeZoneDSTCustomRepository : CustomGenericRepository< TimeZoneDST >, ITimeZoneDSTRepository
    {
        #region "Constructors"

        public TimeZoneDSTCustomRepository( ITraceManager traceManager ) : base( traceManager )
        {
        }

        #endregion
    }
}
