/*
 * Forwards validation-calendar operations to an IValCalendarRepository given in the constructor.
 * Add, remove and modify catch any exception, trace it as a PSException with codes 15102, 15101
 * and 15100, and return normally without rethrowing. GetValCalendars has no handler and copies all
 * calendars into a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class ValCalendarService : IValCalendarService
    {
        #region instance members
        private IValCalendarRepository repository;
        private ITraceManager traceManager;

        #endregion
        #region constructors
        public ValCalendarService(IValCalendarRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion
        #region public methods
        public List<ValCalendar> GetValCalendars()
        {
            // A new list per call, so callers can change its membership without affecting the
            // repository.
            return repository.GetAll().ToList();
        }
        public void AddValCalendar(ValCalendar valCalendar)
        {
            try
            {
                repository.Add(valCalendar);
            }
            catch (Exception ex)
            {
                // Not rethrown: the caller receives no exception, and the wrapped original
                // survives only in the trace.
                traceManager.TraceError(new PSException(15102, "Error adding validation calendar", ex));
            }
        }

        public void RemoveValCalendar(ValCalendar valCalendar)
        {
            try
            {
                repository.Remove(valCalendar);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(15101, "Error removing validation calendar", ex));
            }
        }

        public void ModifyValCalendar(ValCalendar valCalendar)
        {
            try
            {
                repository.Modify(valCalendar);
            }
            catch (Exception ex)
            {
                // The modify failure uses code 15100, separate from the add and remove codes, so
                // traces can be filtered by operation.
                traceManager.TraceError(new PSException(15100, "Error modifying validation calendar", ex));
            }
        }
        #endregion
    }
}
