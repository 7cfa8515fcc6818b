/*
 * Forwards validation-calendar item operations to an IValCalendarItemRepository. Add, remove and
 * modify catch every exception, wrap it in a PSException with a code per operation (15200, 15201,
 * 15202) and send it to the trace manager. They do not rethrow, so a failed write returns
 * normally. The list and date-range reads have no handler and let repository exceptions through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;


namespace Meldelia.SynoVan.Domain.MainModule
{
    public class ValCalendarItemService : IValCalendarItemService
    {
        #region instance members

        private IValCalendarItemRepository repository;
        private ITraceManager traceManager;

        #endregion

        #region constructors

        public ValCalendarItemService(IValCalendarItemRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        #endregion

        #region public methods

        public List<ValCalendarItem> GetValCalendarItems()
        {
            return repository.GetAll().ToList();
        }

        public void AddValCalendarItem(ValCalendarItem valCalendarItem)
        {
            try
            {
                // On failure the item is not reported back to the caller; only the trace records
                // the error.
                repository.Add(valCalendarItem);
            }
            catch (Exception ex)
            {
                // The inner exception is kept in the PSException, so the repository's original
                // error stays visible in the trace.
                traceManager.TraceError(new PSException(15200, "Error adding Validation calendar item", ex));
            }
        }

        public void RemoveValCalendarItem(ValCalendarItem valCalendarItem)
        {
            try
            {
                repository.Remove(valCalendarItem);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(15201, "Error removing Validation calendar item", ex));
            }
        }

        public void ModifyValCalendarItem(ValCalendarItem valCalendarItem)
        {
            try
            {
                repository.Modify(valCalendarItem);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(15202, "Error Modifying Validation calendar item", ex));
            }
        }

        public List<ValCalendarItem> GetItemsForDateRange(string calendarId, DateTime initialDate, DateTime finalDate)
        {
            // calendarId and both dates go to the repository unchanged; inclusivity of the bounds
            // and the handling of a final date before the initial one are set there.
            return repository.GetItemsForDateRange(calendarId, initialDate, finalDate);
        }
        #endregion
    }
}
