using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    /// <summary>
    /// Repository for automatic validation schedules.
    /// </summary>
    public interface IValidScheduleRepository : IRepository<ValidSchedule>, IUnitOfWork
    {
    }
}
