/*
 * Declares call schedule operations over CallSchedule entities: reading all, add, modify and
 * remove, plus a batch add and a per-device delete.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Caller
{
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System.Collections.Generic;

    /// <summary>
    /// Service for Sockets Call Schedule
    /// </summary>
    public interface ICallScheduleService

    {
        List<CallSchedule> GetCallSchedules();
        /// <summary>
        /// The only member here that returns a value, a bool, and it takes just a device id. Its
        /// signature matches ICallScheduleRepository.DeleteCallSchedules.
        /// </summary>
        bool DeleteCallSchedules(string deviceId);
        void AddCallSchedule(CallSchedule callSchedule);
        void AddCallSchedules(List<CallSchedule> callSchedules);
        void ModifyCallSchedule(CallSchedule callSchedule);
        void RemoveCallSchedule(CallSchedule callSchedule);
    }
}
