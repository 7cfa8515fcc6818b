/*
 * Declares ValCalendarItem operations: read all, add, modify, remove, and a date-range query.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System;
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IValCalendarItemService
    {
        List<ValCalendarItem> GetValCalendarItems();
        void AddValCalendarItem(ValCalendarItem valCalendarItem);
        void ModifyValCalendarItem(ValCalendarItem valCalendarItem);
        void RemoveValCalendarItem(ValCalendarItem valCalendarItem);
        /// <summary>
        /// Same signature as IValCalendarItemRepository.GetItemsForDateRange. Both ends of the
        /// range and the calendar id are given explicitly.
        /// </summary>
        List<ValCalendarItem> GetItemsForDateRange(string calendarId, DateTime initialDate, DateTime finalDate);
    }
}
