/*
 * Contract for ValCalendar entries that covers listing all and adding, modifying or removing one,
 * with no lookup by id.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IValCalendarService
    {
        List<ValCalendar> GetValCalendars();
        void AddValCalendar(ValCalendar valCalendar);
        void RemoveValCalendar(ValCalendar valCalendar);
        void ModifyValCalendar(ValCalendar valCalendar);
    }
}
