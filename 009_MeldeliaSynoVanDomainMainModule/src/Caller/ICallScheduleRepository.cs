namespace Meldelia.SynoVan.Domain.MainModule.Caller
{
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    /// <summary>
    /// Interface for Sockets Call Schedule
    /// </summary>
    public interface ICallScheduleRepository : IRepository<CallSchedule>, IUnitOfWork
    {
        /// <summary>
        /// Deletes every call schedule for one device. The bool result reports the outcome.
        /// </summary>
        bool DeleteCallSchedules(string deviceId);
    }
}
