/*
 * Decides whether a reading date is newer than a device's last read and falls inside a window set
 * by system settings, comparing every date at whole-second precision. The window bounds come from
 * the settings service resolved through the IoC container. RefreshPastAndFutureDates caches the
 * register-event bounds and a load-profile upper bound in static properties, and EventMapper's
 * DeviceDTO overload reads those properties, so the refresh must run before it. CompareLPDates and
 * CompareREDates do not use the cache; they re-read the settings on every call.
 */
using System;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class DatesHelper
    {
        /// <summary>
        /// Static state shared by every caller; until RefreshPastAndFutureDates runs, each holds
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime PastRegEventDate { get; set; }
        public static DateTime FutureRegEventDate { get; set; }
        public static DateTime FutureLpDate { get; set; }

        public static void RefreshPastAndFutureDates()
        {
            var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var systemSettings = systemSettingsService.GetSystemSettings();

            // The lower bound is stored as an OLE Automation date number, so a setting of 2.0
            // gives 1 January 1900. The upper bounds are day counts added to the local time at the
            // moment of the refresh, and they stay fixed until the next refresh.
            PastRegEventDate = DateTime.FromOADate(Convert.ToDouble(systemSettings.Find( x => x.ParameterName.Equals("REG EVENT LOWER DATE")).Value));
            FutureRegEventDate = DateTime.Now.AddDays(Convert.ToInt32(systemSettings.Find(x => x.ParameterName.Equals("REG EVENT DAYS AFTER NOW")).Value));
            FutureLpDate = DateTime.Now.AddDays(Convert.ToInt32(systemSettings.Find(x => x.ParameterName.Equals("LOAD PROFILE DAYS AFTER NOW")).Value));
        }

        public static bool CompareLPDates(DateTime date, DateTime lastRead)
        {
            var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var systemSettings = systemSettingsService.GetSystemSettings();

            // The load-profile window is counted from the current time, not from lastRead. With
            // settings 30 and 1, a date passes only if it is later than now minus 30 days and no
            // later than now plus 1 day, and also later than lastRead.
            var past = DateTime.Now.AddDays(-Convert.ToInt32(systemSettings.Find(x => x.ParameterName.Equals("LOAD PROFILE DAYS BEFORE LAST READ")).Value));
            var future = DateTime.Now.AddDays(Convert.ToInt32(systemSettings.Find(x => x.ParameterName.Equals("LOAD PROFILE DAYS AFTER NOW")).Value));

            return CompareDatesWithoutTicks(date, lastRead, past, future);
        }

        public static bool CompareREDates(DateTime date, DateTime lastRead)
        {
            var systemSettingsService = IoCFactory.Resolve<ISystemSettingsService>();
            var systemSettings = systemSettingsService.GetSystemSettings();

            // The register-event window uses the fixed OLE date as its lower bound instead of a
            // day count, so its lower edge does not move with the clock.
            var past = DateTime.FromOADate(Convert.ToDouble(systemSettings.Find(x => x.ParameterName.Equals("REG EVENT LOWER DATE")).Value));            
            var future = DateTime.Now.AddDays(Convert.ToInt32(systemSettings.Find(x => x.ParameterName.Equals("REG EVENT DAYS AFTER NOW")).Value));      

            return CompareDatesWithoutTicks(date, lastRead, past, future);
        }

        public static readonly DateTime AncientDate = new DateTime(1900, 1, 1);
        public static bool CompareDatesWithoutTicks(DateTime date1, DateTime date2)
        {
            // Drops the sub-second ticks from both values before the strict comparison, so
            // 10:00:00.900 does not count as later than 10:00:00.100.
            date1 = date1.AddTicks(-(date1.Ticks % TimeSpan.TicksPerSecond));
            date2 = date2.AddTicks(-(date2.Ticks % TimeSpan.TicksPerSecond));

            return date1 > date2;
        }

        public static bool CompareDatesWithoutTicks(DateTime date1, DateTime date2, DateTime past, DateTime future)
        {
            date1 = date1.AddTicks(-(date1.Ticks % TimeSpan.TicksPerSecond));
            date2 = date2.AddTicks(-(date2.Ticks % TimeSpan.TicksPerSecond));
            past = past.AddTicks(-(past.Ticks % TimeSpan.TicksPerSecond));
            future = future.AddTicks(-(future.Ticks % TimeSpan.TicksPerSecond));

            // The date must be strictly after both the last read and the lower bound; a date equal
            // to the upper bound still passes.
            return date1 > date2 && date1 > past && date1 <= future;
        }
    }
}
