using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Repository for time zone and daylight saving settings.
    /// </summary>
    public interface ITimeZoneDSTRepository : IRepository<TimeZoneDST>, IUnitOfWork
    {
    }
}
