/*
 * Declares ValCalendar operations: read all calendars, and add, modify or remove one calendar at a
 * time.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface IValCalendarService
    {
        List<ValCalendar> GetValCalendars();
        void AddValCalendar(ValCalendar valCalendar);
        void ModifyValCalendar(ValCalendar valCalendar);
        void RemoveValCalendar(ValCalendar valCalendar);
    }
}
