/*
 * Forwards valid-schedule operations to an IValidScheduleRepository given in the constructor. Each
 * write catches any exception, wraps it in a PSException and traces it without rethrowing, so
 * failures return normally. GetValidSchedules has no handler and builds a new list from GetAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    public class ValidScheduleService : IValidScheduleService
    {
        #region instance members

        private IValidScheduleRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public ValidScheduleService(IValidScheduleRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<ValidSchedule> GetValidSchedules()
        {
            // Returns a fresh list per call; changing its membership leaves the repository
            // untouched.
            return repository.GetAll().ToList();
        }

        public void AddValidSchedule(ValidSchedule validSchedule)
        {
            try
            {
                repository.Add(validSchedule);
            }
            catch (Exception ex)
            {
                // Add uses code 15005, the same code as remove, so only the message text tells the
                // two apart in the trace.
                traceManager.TraceError(new PSException(15005, "Error adding valid schedule", ex));
            }
        }

        public void RemoveValidSchedule(ValidSchedule validSchedule)
        {
            try
            {
                repository.Remove(validSchedule);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(15005, "Error removing valid schedule", ex));
            }
        }

        public void ModifyValidSchedule(ValidSchedule validSchedule)
        {
            try
            {
                repository.Modify(validSchedule);
            }
            catch (Exception ex)
            {
                // Modify failures get code 15006.
                traceManager.TraceError(new PSException(15006, "Error Modyfing valid schedule", ex));
            }
        }

        public void AddValidSchedules(List<ValidSchedule> validSchedule)
        {
            try
            {
                // The list is handed to the repository in one AddItems call, so a failure is
                // traced once for the whole batch with code 15007 and not rethrown.
                repository.AddItems(validSchedule);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(15007, "Error adding valid schedules", ex));
            }
        }
        #endregion
    }
}
