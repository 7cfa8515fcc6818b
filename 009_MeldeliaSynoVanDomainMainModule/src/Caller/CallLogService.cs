/*
 * Domain service for call log records that hands each operation straight to an injected
 * ICallLogRepository. Reads build lists from the repository's results, and writes go to its Add,
 * Remove and AddItems methods. Every try/catch here rethrows the original exception as is, so
 * repository failures reach the caller with their stack trace intact.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule.Caller
{
    public class CallLogService : ICallLogService
    {
        private ICallLogRepository repository;
        private ITraceManager traceManager;
        public CallLogService(ICallLogRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }
        /// <summary>
        /// Builds a new list from the repository's full set with ToList, so each call returns a
        /// list the caller can change without touching the source.
        /// </summary>
        public List<CallLog> GetCallLogs()
        {
            return repository.GetAll().ToList();
        }

        public void AddCallLog(CallLog callLog)
        {
            try
            {             
               // The false second argument is passed on as given, the same as in the other
               // single-item adds in this module.
               repository.Add(callLog, false);
            }
            catch
            {                
                throw;
            }
        }

        public void RemoveCallLog(CallLog callLog)
        {
            try
            {
                repository.Remove(callLog);
            }
            catch
            {
                throw;
            }
        }

        public void AddCallLogs(List<CallLog> callLogs)
        {
            try
            {
                repository.AddItems(callLogs);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This overload leaves all filtering by startDate to the repository and returns its list
        /// directly.
        /// </summary>
        public List<CallLog> GetCallLogs(DateTime startDate)
        {
            try
            {
                return repository.GetCallLogs(startDate);
            }
            catch
            {
                throw;
            }
        }
    }
}
