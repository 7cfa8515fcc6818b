/*
 * Declares storage for ValCalendarItem entities, adding a query for one calendar id between an
 * initial date and a final date.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System;
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IValCalendarItemRepository : IRepository<ValCalendarItem>, IUnitOfWork
    {
        List<ValCalendarItem> GetItemsForDateRange(string calendarId, DateTime initialDate, DateTime finalDate);
    }
}
