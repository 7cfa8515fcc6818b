using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.SystemSettings
{
    /// <summary>
    /// Repository for time sync settings; the generic members are all the service needs.
    /// </summary>
    public interface ITimeSyncRepository : IRepository<TimeSync>, IUnitOfWork
    {
    }
}
