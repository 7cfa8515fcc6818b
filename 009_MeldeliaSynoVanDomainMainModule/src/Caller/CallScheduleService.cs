/*
 * Domain service for call schedules that forwards every operation to an injected
 * ICallScheduleRepository. Reads and the delete for one device return the repository's result
 * directly. Add, remove, modify and bulk add sit in try/catch blocks that rethrow the original
 * exception unchanged, so callers see repository failures exactly as thrown.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule.Caller
{
    public class CallScheduleService : ICallScheduleService
    {
        private ICallScheduleRepository repository;
        private ITraceManager traceManager;
        public CallScheduleService(ICallScheduleRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<CallSchedule> GetCallSchedules()
        {
            return repository.GetAll().ToList();
        }

        /// <summary>
        /// Passes the repository's boolean straight back. What true or false means, and how a null
        /// or unknown deviceId is handled, is decided by the repository.
        /// </summary>
        public bool DeleteCallSchedules(string deviceId)
        {
            return repository.DeleteCallSchedules(deviceId);
        }


        public void AddCallSchedule(CallSchedule callSchedule)
        {
            try
            {
                repository.Add(callSchedule, false);
            }
            catch
            {
                throw;
            }
        }

        public void RemoveCallSchedule(CallSchedule callSchedule)
        {
            try
            {
                repository.Remove(callSchedule);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyCallSchedule(CallSchedule callSchedule)
        {
            try
            {
                // Modify is called on the schedule as given, and any exception reaches the caller
                // unchanged.
                repository.Modify(callSchedule);
            }
            catch
            {
                throw;
            }
        }

        public void AddCallSchedules(List<CallSchedule> callSchedules)
        {
            try
            {
                repository.AddItems(callSchedules);
            }
            catch
            {
                throw;
            }
        }
    }
}
