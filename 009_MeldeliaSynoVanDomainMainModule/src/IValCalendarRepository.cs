using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    /// <summary>
    /// Repository for validation calendars.
    /// </summary>
    public interface IValCalendarRepository : IRepository<ValCalendar>, IUnitOfWork
    {
    }
}
