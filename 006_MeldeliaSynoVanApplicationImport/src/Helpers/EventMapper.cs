/*
 * Turns device readings into Events entities ready for saving, and filters out events that are not
 * newer than each device's last read. The Device overload of MapEvents looks up a continuous
 * variable for each reading, creating one and appending it to the device when none exists, then
 * builds the event. Except for Triacta data, it also recomputes the UTC fields from the local time
 * and the given zone. The DeviceDTO overload keeps only continuous readings inside the window
 * cached in DatesHelper and never touches device variables. With bulk inserts on, an empty result
 * sets a message on ImportedDataSaver. CleanReadings later drops events at or before each device's
 * last read.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class EventMapper
    {
        public static List<Events> MapEvents(Device device, IEnumerable<ReadingDTO> events, TimeZoneInfo tzi, string type)
        {
            // An empty input returns null rather than an empty list, so callers must handle both
            // outcomes.
            if (events.Count() == 0)
            {
                return null;
            }

            List<Events> eventsEntity = new List<Events>();

            var traceMgr = IoCFactory.Resolve<ITraceManager>();

            var reading = new ReadingDTO();
            // reading and step are declared outside the loop so the catch block can report how far
            // the current reading got; step moves from 1 to 5 through the work on each reading.
            int step = 0;
            try
            {
                foreach (ReadingDTO reading2 in events)
                {
                    reading = reading2;
                    step = 1;

                    // The variable list is copied again on every pass, so variables created for
                    // earlier readings in this same call are found here too.
                    var lp = device.DeviceVariables.ToList();
                    // A match needs the same IdVar, ignoring case and surrounding spaces, and the
                    // continuous variable type; a variable with the same name but another type
                    // does not count.
                    DeviceVariable var = lp.Find(v => v.IdVar.Trim().ToLower().Equals(reading.Variable.IdVar.Trim().ToLower()) && v.VariableType.Equals(PSVarType.Continuous));

                    if (var == null)
                    {
                        // An unknown variable is created with unit scaling factors (CT, PT, Ke, SF
                        // all 1) and category 1, then appended to device.DeviceVariables, so the
                        // caller's device object is changed by this call.
                        var = new DeviceVariable()
                        {
                            CT = 1d,
                            Description = reading.Variable.Description,
                            DeviceId = device.DeviceId,
                            EnergyAudit = DeviceVariableHelper.GetVariableBoolString(true),
                            IdVar = reading.VariableName,
                            Ke = 1d,
                            KvaNumber = 0,
                            OptionalKe = 1d,
                            PT = 1d,
                            SF = 1d,
                            UoM = DeviceVariableHelper.GetStringFromUoM(reading.UoM),
                            VarType = PSVariableTypeHelper.GetStringFromVarType(PSVarType.Continuous),
                            VariableCategoryId = 1
                        };

                        // The new channel is one above the highest existing channel, so channels 3
                        // and 7 give 8; a device with no variables starts at channel 1000.
                        if (device.DeviceVariables.Count > 0)
                        {
                            var.Channel = device.DeviceVariables.OrderByDescending(v => v.Channel).First().Channel + 1;
                        }
                        else
                        {
                            var.Channel = 1000;
                        }

                        var.SetDefaultValidSettings();

                        device.DeviceVariables.Add(var);
                    }

                    step = 2;
                    if (var != null)
                    {
                        // ReadVal is formatted with N10 and parsed back, which rounds the value to
                        // ten decimals. The DoW fields keep the first three letters of the English
                        // enum name, such as "Mon". DeltaT is the reading span in seconds, so a
                        // 15-minute interval gives 900.
                        var newEvent = new Events()
                        {
                            AccountNo = device.AccountNo,
                            DateTime = reading.ReadingDate,
                            DayX = (short)reading.ReadingDate.Day,
                            DeviceId = device.DeviceId,
                            DoW = reading.ReadingDate.DayOfWeek.ToString().Substring(0, 3),
                            HourX = (short)reading.ReadingDate.Hour,
                            ClientId = device.ClientId,
                            IdVar = reading.VariableName,
                            MonX = (short)reading.ReadingDate.Month,
                            ReadVal = Convert.ToDouble(String.Format("{0:N10}", reading.Value)),
                            TimeShort = GetTimeshort(reading.ReadingDate),
                            UoM = reading.UoM.ToString(),
                            UTCDateTime = reading.UTCDate,
                            UTCDay = (short)reading.UTCDate.Day,
                            UTCDoW = reading.UTCDate.DayOfWeek.ToString().Substring(0, 3),
                            UTCHour = (short)reading.UTCDate.Hour,
                            UTCMon = (short)reading.UTCDate.Month,
                            UTCTimeShort = GetTimeshort(reading.UTCDate),
                            UTCYear = (short)reading.UTCDate.Year,
                            YearX = (short)reading.ReadingDate.Year,
                            DateTimeMSec = GetDateTimeMSec(reading.ReadingDate),
                            DeltaT = (reading.ReadingEndDate - reading.ReadingDate).TotalSeconds,
                            Description = reading.Variable.Description,
                            EndDate = reading.ReadingEndDate,
                            MiliSecond = reading.ReadingDate.Millisecond,
                            StringVal = reading.StringValue,
                            UTCDateTimeMsec = GetDateTimeMSec(reading.UTCDate)
                        };
                        step = 3;

                        // A null or empty string value is stored as a single space, so StringVal
                        // is never left empty.
                        if (string.IsNullOrEmpty(newEvent.StringVal))
                        {
                            newEvent.StringVal = " ";
                        }

                        step = 4;
                        // A missing unit falls back to the string for PSUoM.NON.
                        if (string.IsNullOrEmpty(newEvent.UoM))
                        {
                            newEvent.UoM = DeviceVariableHelper.GetStringFromUoM(PSUoM.NON);
                        }

                        step = 5;
                        // Triacta events keep the UTC date parts they came with; for other types
                        // the UTC fields set above are overwritten from the local time and the zone.
                        if (type != "Triacta")
                        {
                            UpdateReadingDate(tzi, newEvent);
                        }
                        eventsEntity.Add(newEvent);
                    }
                }

                // Both branches return the same list. With bulk inserts on, an empty result also
                // leaves an error message in ImportedDataSaver.Msg.
                if (Infrastructure.CrossCutting.Core.PSCache.UseBulkInserts)
                {
                    if (eventsEntity.Count == 0 || eventsEntity == null)
                    {
                        ImportedDataSaver.Msg = Language.Message_ErrorIntervalsEvents;
                    }
                    return eventsEntity;
                }

                return eventsEntity;
            }
            catch (Exception ex)
            {
                // Traces error 20001 with the step that was reached, then rethrows with throw; so
                // the original exception and its stack trace reach the caller.
                traceMgr.TraceError(new Infrastructure.CrossCutting.Core.Exceptions.PSException(20001, string.Format(Language.Message_ErrorMappingEvents, step), ex));
                throw;
            }
        }

        public static List<Events> MapEvents(DeviceDTO device, DateTime lastReadDate)
        {
            List<Events> eventsEntity = new List<Events>();

            // Keeps continuous readings later than lastReadDate (compared to the tick) that are,
            // in whole seconds, strictly after the cached past bound and strictly before the
            // cached future bound.
            IEnumerable<ReadingDTO> eventList = device.Readings.Where(e => e.VariableType.Equals(PSVarType.Continuous)
                                                                              && e.ReadingDate > lastReadDate
                                                                              && DatesHelper.CompareDatesWithoutTicks(e.ReadingDate, DatesHelper.PastRegEventDate)
                                                                              && DatesHelper.CompareDatesWithoutTicks(DatesHelper.FutureRegEventDate, e.ReadingDate));

            foreach (ReadingDTO reading in eventList)
            {
                // Unlike the Device overload, Description comes from the variable name, UoM goes
                // through the helper, Category carries the device's license category, the UTC
                // fields are kept as supplied, and there is no fallback for a missing unit.
                var newEvent = new Events()
                {
                    AccountNo = device.AccountNo,
                    DateTime = reading.ReadingDate,
                    DayX = (short)reading.ReadingDate.Day,
                    DeviceId = device.DeviceId,
                    DoW = reading.ReadingDate.DayOfWeek.ToString().Substring(0, 3),
                    HourX = (short)reading.ReadingDate.Hour,
                    ClientId = device.ClientId,
                    IdVar = reading.VariableName,
                    MonX = (short)reading.ReadingDate.Month,
                    ReadVal = Convert.ToDouble(String.Format("{0:N10}", reading.Value)),
                    TimeShort = GetTimeshort(reading.ReadingDate),
                    UoM = DeviceVariableHelper.GetStringFromUoM(reading.UoM),
                    UTCDateTime = reading.UTCDate,
                    UTCDay = (short)reading.UTCDate.Day,
                    UTCDoW = reading.UTCDate.DayOfWeek.ToString().Substring(0, 3),
                    UTCHour = (short)reading.UTCDate.Hour,
                    UTCMon = (short)reading.UTCDate.Month,
                    UTCTimeShort = GetTimeshort(reading.UTCDate),
                    UTCYear = (short)reading.UTCDate.Year,
                    YearX = (short)reading.ReadingDate.Year,
                    DateTimeMSec = GetDateTimeMSec(reading.ReadingDate),
                    DeltaT = (reading.ReadingEndDate - reading.ReadingDate).TotalSeconds,
                    Description = reading.VariableName,
                    EndDate = reading.ReadingEndDate,
                    MiliSecond = reading.ReadingDate.Millisecond,
                    StringVal = reading.StringValue,
                    UTCDateTimeMsec = GetDateTimeMSec(reading.UTCDate),
                    Category = (short)device.LicenseCategory
                };

                if (string.IsNullOrEmpty(newEvent.StringVal))
                {
                    newEvent.StringVal = " ";
                }

                eventsEntity.Add(newEvent);
            }

            if (Infrastructure.CrossCutting.Core.PSCache.UseBulkInserts)
            {
                if (eventsEntity.Count == 0 || eventsEntity == null)
                {
                    ImportedDataSaver.Msg = Language.Message_ErrorIntervalsEvents;
                }
                return eventsEntity;
            }

            return eventsEntity;
        }


        /// <summary>
        /// Every event's DeviceId must have an entry in lastReads; otherwise the dictionary indexer
        /// throws KeyNotFoundException. An empty list is returned unchanged before any lookup.
        /// </summary>
        public static List<Events> CleanReadings(Dictionary<string, LastReadDates> lastReads, List<Events> readings)
        {
            if (readings.Count == 0)
            {
                return readings;
            }

            int intervalsBefore = readings.Count;
            int intervalsAfter = 0;

            // Keeps only events strictly later than the device's LastRead in whole seconds, so an
            // event in the same second as the last read is dropped.
            readings = readings.Where(r => DatesHelper.CompareDatesWithoutTicks(r.DateTime, lastReads[r.DeviceId].LastRead)).ToList();

            // intervalsAfter ends up holding the number of events removed: 100 in and 97 kept
            // gives 3, which is then traced.
            intervalsAfter = intervalsBefore - readings.Count;

            if (intervalsAfter > 0)
            {
                var traceMgr = IoCFactory.Resolve<ITraceManager>();
                traceMgr.TraceInfo(string.Format(Language.Message_ReadingsDeletedBeforeLastReadDates, intervalsAfter), Language.Caption_Events);
                intervalsBefore = readings.Count;
                intervalsAfter = 0;
            }

            return readings;
        }

        /// <summary>
        /// Uses the zone's full offset at the local time, including daylight saving and half-hour
        /// offsets; with offset +5:30 a 12:00 local time becomes 06:30 UTC.
        /// </summary>
        private static void UpdateReadingDate(TimeZoneInfo tzi, Events newEvent)
        {
            // SpecifyKind marks the time as Unspecified so GetUtcOffset reads it as wall-clock
            // time in tzi, rather than first converting it from the machine's local zone; an
            // ambiguous fall-back time gets the zone's standard offset.
            newEvent.UTCDateTime = newEvent.DateTime - tzi.GetUtcOffset(DateTime.SpecifyKind(newEvent.DateTime, DateTimeKind.Unspecified));
            // Every UTC part field is rebuilt from the new UTCDateTime, so they replace the values
            // copied from the reading and stay consistent with it.
            newEvent.UTCDay = (short)newEvent.UTCDateTime.Day;
            newEvent.UTCDoW = newEvent.UTCDateTime.DayOfWeek.ToString().Substring(0, 3);
            newEvent.UTCHour = (short)newEvent.UTCDateTime.Hour;
            newEvent.UTCMon = (short)newEvent.UTCDateTime.Month;
            newEvent.UTCTimeShort = GetTimeshort(newEvent.UTCDateTime);
            newEvent.UTCYear = (short)newEvent.UTCDateTime.Year;
        }

        private static string GetDateTimeMSec(DateTime dateTime)
        {
            // Custom format with a space before the milliseconds, so 14:05:09.042 ends in
            // "14:05:09 042"; the / and : are replaced by the current culture's separators.
            return dateTime.ToString("MM/dd/yyyy HH:mm:ss fff");
        }

        private static string GetTimeshort(DateTime dateTime)
        {
            // Zero-padded 24-hour time to the second, so 9:05:03 gives "09:05:03"; milliseconds
            // are dropped.
            return String.Format("{0:00}:{1:00}:{2:00}", dateTime.Hour, dateTime.Minute, dateTime.Second);
        }
    }
}
