/*
 * Turns a DynamicDate choice into a two-element range of local times, with the start at index 0
 * and the end at index 1, both read from the current clock. Ends fall one minute before midnight,
 * so ranges cover whole days up to 23:59. The two-argument overload calls the first one and, for
 * the N-day choices only, can push the end forward by a day.
 */
using System;

namespace Meldelia.SynoVan.Domain.MainModule.Entities.Custom
{
    public static class DynamicDateHelper
    {
        public static DateTime[] GetDates(DynamicDate dynamicdate)
        {
            // Enum values not listed below fall through the switch, so both elements stay at
            // default(DateTime).
            DateTime[] date = new DateTime[2];
            switch (dynamicdate)
            {
                // Today 00:00 minus one minute is yesterday 23:59; the start goes back two days
                // and adds the minute back, giving two days ago at 00:00.
                case DynamicDate.StaticDate:
                    date[1] = DateTime.Now.Date.AddMinutes(-1);
                    date[0] = date[1].AddDays(-2).AddMinutes(1);
                    break;
                case DynamicDate.Today:
                    date[0] = DateTime.Today;
                    date[1] = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
                    break;
                case DynamicDate.Yesterday:
                    date[0] = DateTime.Today.AddDays(-1);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                // Each N-day case starts N midnights back and ends yesterday at 23:59, leaving
                // today out; on a Friday, Last3Days runs Tuesday 00:00 to Thursday 23:59.
                case DynamicDate.Last2Days:
                    date[0] = DateTime.Today.AddDays(-2);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                case DynamicDate.Last3Days:
                    date[0] = DateTime.Today.AddDays(-3);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                case DynamicDate.Last4Days:
                    date[0] = DateTime.Today.AddDays(-4);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                case DynamicDate.Last5Days:
                    date[0] = DateTime.Today.AddDays(-5);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                case DynamicDate.Last6Days:
                    date[0] = DateTime.Today.AddDays(-6);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                case DynamicDate.Last7Days:
                    date[0] = DateTime.Today.AddDays(-7);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
                case DynamicDate.LastWeek:
                    var todayDateLW = DateTime.Now;
                    var selectedDate = todayDateLW.AddDays(-1);
                    // DayOfWeek counts Sunday as 0, and using yesterday's value makes weeks start
                    // on Monday. On a Wednesday, yesterday is Tuesday (2), today minus 2 is this
                    // Monday, and minus 7 is the previous Monday, so the range ends Sunday 23:59.
                    date[0] = DateTime.Now.Date.AddDays(-(int)(selectedDate.DayOfWeek)).AddDays(-7);
                    date[1] = date[0].AddDays(7).AddMinutes(-1);
                    break;
                case DynamicDate.Last2Weeks:
                    var todayDateL2W = DateTime.Now;
                    var selectedDateL2W = todayDateL2W.AddDays(-1);
                    date[0] = DateTime.Now.Date.AddDays(-(int)(selectedDateL2W.DayOfWeek)).AddDays(-14);
                    date[1] = date[0].AddDays(14).AddMinutes(-1);
                    break;
                case DynamicDate.LastMonth:
                    date[0] = DateTime.Today.AddDays(-(DateTime.Now.Day - 1)).AddMonths(-1);
                    // Today minus (Day - 1) is this month's 1st, and the start steps back one
                    // month; adding that month's length returns to this month's 1st. On 15 March
                    // in a 28-day February, this gives 1 Feb to 28 Feb 23:59.
                    date[1] = date[0].AddDays(DateTime.DaysInMonth(date[0].Year, date[0].Month)).AddMinutes(-1);
                    break;
                case DynamicDate.Last3Months:
                    date[0] = DateTime.Today.AddDays(-(DateTime.Now.Day - 1)).AddMonths(-3);
                    // One month's length plus two more months reaches this month's 1st, so on 15
                    // May the range is 1 Feb to 30 Apr 23:59.
                    date[1] = date[0].AddDays(DateTime.DaysInMonth(date[0].Year, date[0].Month)).AddMonths(2).AddMinutes(-1);
                    break;
                case DynamicDate.CurrentMonth:
                    date[0] = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    date[1] = DateTime.Today.AddMinutes(-1);
                    break;
            }
            return date;
        }

        public static DateTime[] GetDates(DynamicDate dynamicdate, bool includeToday)
        {
            var dates = GetDates(dynamicdate);
            // Only the N-day choices change here; every other value is returned as computed,
            // whatever includeToday is.
            if (dynamicdate == DynamicDate.Last2Days
                || dynamicdate == DynamicDate.Last3Days
                || dynamicdate == DynamicDate.Last4Days
                || dynamicdate == DynamicDate.Last5Days
                || dynamicdate == DynamicDate.Last6Days
                || dynamicdate == DynamicDate.Last7Days
                )
            {
                // When includeToday is set, moves the end of these N-day ranges forward to today at
                // 23:59. The start is not changed.
                dates[1] = includeToday ? dates[1].AddDays(1) : dates[1];
            }
            return dates;
        }
    }
}
