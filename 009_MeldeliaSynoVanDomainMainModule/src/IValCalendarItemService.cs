/*
 * Calendar-item contract: list all, add, modify or remove one, and list one calendar's items
 * between an initial and a final date.
 */
using System;
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IValCalendarItemService
    {
        List<ValCalendarItem> GetValCalendarItems();

        void AddValCalendarItem(ValCalendarItem valCalendarItem);

        void RemoveValCalendarItem(ValCalendarItem valCalendarItem);

        void ModifyValCalendarItem(ValCalendarItem valCalendarItem);

        List<ValCalendarItem> GetItemsForDateRange(string calendarId, DateTime initialDate, DateTime finalDate);
    }
}
