/*
 * Passes estimation-log operations through to an IEstimationLogRepository, with both dependencies
 * set once in the constructor. The add, remove and modify methods catch any exception, wrap it in
 * a PSException and hand it to the trace manager without rethrowing. A failed write therefore
 * returns normally to its caller. The read methods and the sweep have no handler, so repository
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule  
{
    public class EstimationLogService : IEstimationLogService
    {
        #region intance members

        private ITraceManager traceManager;
        private IEstimationLogRepository repository;

        #endregion

        #region constructors

        public EstimationLogService(IEstimationLogRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<EstimationLog> GetEstimationLogs()
        {
            return repository.GetAll().ToList();
        }

        /// <summary>
        /// If repository.Add throws, the error is only traced, so the caller cannot tell from this
        /// method whether the log was stored.
        /// </summary>
        public void AddEstimationLog(EstimationLog estimationLog)
        {
            try
            {
                repository.Add(estimationLog);
            }
            catch (Exception ex)
            {
                // All three write methods use code 5007, so only the message text separates add,
                // remove and modify failures in the trace.
                traceManager.TraceError(new PSException(5007, "Error Adding estimation log", ex));
            }
        }

        public void RemoveEstimationLog(EstimationLog estimationLog)
        {
            try
            {
                repository.Remove(estimationLog);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(5007, "Error removing estimation log", ex));
            }
        }

        public void ModifyEstimationLog(EstimationLog estimationLog)
        {
            try
            {
                repository.Modify(estimationLog);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(5007, "Error modifying estimation log", ex));
            }
        }

        /// <summary>
        /// This call has no try/catch, unlike the write methods, so an exception from the
        /// repository's sweep reaches the caller. How days is applied is decided by the repository.
        /// </summary>
        public void AutosweepTable(int days)
        {
            repository.AutosweepTable(days);
        }

        public List<EstimationLog> GetEstimationLogsFromLastDays(int days)
        {
            return repository.GetEstimationLogsFromLastDays(days);
        }

        #endregion
    }
}
