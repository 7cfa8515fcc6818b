/*
 * Turns imported interval readings into load-profile readings, sets a device's last-read dates,
 * and reports problems through the shared ImportedDataSaver.Msg text. MapMassMemmory matches
 * reading channels to a device's median variables and, for the "Triacta" type, registers variables
 * that are missing. It then converts each reading to UTC and moves the device's LastRead forward.
 * MapLoadProfile builds readings from a DTO device and passes them to getDeviceLastRead, which
 * uses filterLastread to split them into old and new lists. That split uses cached or stored
 * last-read dates, and new dates are written back to the cache. CleanReadings is a separate filter
 * on last-read dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Domain.MainModule;
using Resources = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class MassMemmoryMapper
    {
        /// <summary>
        /// Returns null when there are no readings, when no median variables exist for a type other
        /// than "Triacta", or when no reading could be mapped. When bulk inserts are on and every
        /// reading is older than LastRead, it returns an empty list. Otherwise it changes
        /// device.LastRead as a side effect.
        /// </summary>
        public static List<LoadProfileReading> MapMassMemmory(Meldelia.SynoVan.Domain.MainModule.Entities.Device device, IEnumerable<ReadingDTO> readings, TimeZoneInfo tzi, String type)
        {
            var lst = new List<LoadProfileReading>();

            // Only median variables are matched, and a channel is matched to its variable through
            // this list.
            var variables = device.DeviceVariables.Where(v => v.VariableType.Equals(PSVarType.Median)).OrderBy(v => v.Channel).ToList();
            var channels = readings.Select(r => r.Variable.Channel).Distinct().ToList();

            // An empty input gives null rather than an empty list.
            if (readings.Count() == 0) { return null; }
            if (variables.Count == 0 && type != "Triacta")
            {
                ImportedDataSaver.Msg = Resources.Language.Message_ErrorVariables;
                return null;
            }

            foreach (var channel in channels)
            {
                var v = variables.Find(v1 => v1.Channel == channel);
                // For other types, readings on a channel with no matching median variable are
                // dropped without any message.
                if (v == null && type != "Triacta") { continue; }
                // For "Triacta", the variable is built from the first reading on the channel, with
                // all multipliers set to 1. If the service does not add it, that channel's
                // readings are skipped.
                if (v == null && type == "Triacta")
                {
                    var dto = readings.Where(r => r.Variable.Channel == channel).FirstOrDefault();
                    v = new DeviceVariable()
                    {
                        CT = 1,
                        Channel = channel,
                        Description = dto.Variable.Description,
                        DeviceId = device.DeviceId,
                        EnergyAudit = "Yes",
                        IdVar = dto.VariableName.Trim(),
                        Ke = 1,
                        KvaNumber = 0,
                        OptionalKe = 1,
                        PT = 1,
                        SF = 1,
                        UoM = DeviceVariableHelper.GetStringFromUoM(dto.UoM),
                        VarType = PSVariableTypeHelper.GetStringFromVarType(PSVarType.Median),
                        VariableCategoryName = dto.Variable.VariableCategoryName,
                        VariableCategoryId = 1,
                    };

                    var insert = IoCFactory.Resolve<IDeviceVariableService>().AddVariableEvent(v);
                    if (!insert)
                    {
                        IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format("Error inserting variable {0}. Ignoring readings from Device {1}", v.IdVar, v.DeviceId), "");
                        continue;
                    }
                }
            
                // The latest reading detail for the variable wins, chosen by InsertDateTime. The
                // detail list is fetched again for each channel.
                var details = IoCFactory.Resolve<IReadingDetailService>().GetDeviceReadingDetails(device.DeviceId);
                var detail = details.Where(rd => rd.IdVar.Equals(v.IdVar)).OrderByDescending(r => r.InsertDateTime).FirstOrDefault();
                
                // Only "Triacta" can go on without a detail, and its readings then get
                // ReadingDetailId 0.
                if (detail == null && type != "Triacta") { continue; }

                List<ReadingDTO> readings_db = readings.Where(r => r.Variable.Channel == channel).ToList();
                foreach (var read in readings_db)
                {
                    var reading = new LoadProfileReading();
                    // DateId is the reading date as a yyyyMMdd integer.
                    reading.DateId = Convert.ToInt32(read.ReadingDate.ToString("yyyyMMdd"));
                    reading.DateTime = read.ReadingDate;
                    reading.DstFlag = read.DstApplied;
                    reading.Flag = read.Flags;
                    reading.RawData = read.Value;
                    reading.ReadingDetailId = detail == null ? 0 : detail.ReadingDetailId;
                    reading.ReadVal = read.ReadVal;
                    // TimeId counts minutes since midnight, so 14:30 gives 870.
                    reading.TimeId = (short)(read.ReadingDate.Hour * 60 + read.ReadingDate.Minute);
                    reading.UsageData = read.Usage;
                    // This overrides the Usage value assigned just above, so stored usage is the
                    // raw value times the variable's Ke.
                    reading.UsageData = reading.RawData * v.Ke;
                    // With NoIntervals 4 the factor is 15, so a usage of 2.5 gives a demand of
                    // 37.5.
                    reading.Demand = (60 / device.NoIntervals)* reading.UsageData;
                    // Sets UTCDateTime, which the bulk-insert ordering below relies on.
                    UpdateReadingDate(tzi, reading, device.Bias);
                    lst.Add(reading);
                }
            }

            if (lst.Count == 0)
            {
                ImportedDataSaver.Msg = string.Format(Resources.Language.Message_ErrorVariablesDevice, device.DeviceId);
                return null;
            }

            // Filter intervals when BulkInsert
            if (PSCache.UseBulkInserts)
            {
                // Keeps only readings strictly later than the device's local last-read time and
                // sorts them by UTC. If none remain, the list is still returned, empty, with an
                // error message set.
                lst = lst.Where(r => (r.DateTime > device.LastRead.DateTime)).OrderBy(r => r.UTCDateTime).ToList();

                // Set error if no readings
                if (lst.Count == 0)
                {
                    ImportedDataSaver.Msg = Resources.Language.Message_ErrorIntervals;
                }
            }
            
            // Refresh last read date
            if (lst.Count > 0)
            {
                // In the bulk path the list is sorted by UTC, so this is the newest reading.
                // Otherwise it is the last one added, which follows channel order and then input
                // order.
                device.LastRead.DateTime = lst.Last().DateTime;
            }
            return lst;
        }

        /// <summary>
        /// Returns an empty LoadProfileReadings when the DTO has no median readings. Otherwise
        /// getDeviceLastRead fills the result and updates deviceCache.DeviceLastReads.
        /// </summary>
        public static LoadProfileReadings MapLoadProfile(DeviceDTO device, DateTime? lastReadDate, Meldelia.SynoVan.Domain.MainModule.Entities.Device deviceCache)
        {
            LoadProfileReadings result = new LoadProfileReadings();
            List<DeviceLP> NewLPReadings = new List<DeviceLP>();
            var dvLastReads = new List<DeviceLastReads>();

            // Filter device readings
            if (device.Readings.Where(e => e.VariableType.Equals(PSVarType.Median))
                .ToList().Count == 0)
            {
                return result;
            }

            // These cached median last reads decide which variables use a cached date and which
            // use a stored maximum date.
            dvLastReads.AddRange(deviceCache.DeviceLastReads.Where(d => d.DeviceId == device.DeviceId && d.VariableCategory != null && d.VariableCategory.VariableType == "M").ToList());

            // Readings that fail the CompareDatesWithoutTicks check against FutureLpDate are not
            // mapped.
            var readingsQuery = device.Readings.Where(e => e.VariableType.Equals(PSVarType.Median) &&
                DatesHelper.CompareDatesWithoutTicks(DatesHelper.FutureLpDate, e.ReadingDate)).ToList();

            foreach (Meldelia.SynoVan.Application.ImportExport.Core.DTOs.ReadingDTO reading in readingsQuery)
            {
                // A reading whose name matches no median variable of the DTO is skipped.
                Meldelia.SynoVan.Application.ImportExport.Core.DTOs.DeviceVariableDTO deviceVariable = device.Variables.Find(v => v.VarType.Equals(PSVarType.Median) && v.IdVar.Equals(reading.VariableName));
                if (deviceVariable == null)
                {
                    continue;
                }
                // Each value goes through a 10-decimal "N10" string and back, which rounds it to
                // 10 places.
                LoadProfileReading newReading = new LoadProfileReading
                {
                    DateId = Convert.ToInt32(reading.ReadingDate.ToString("yyyyMMdd")),
                    DateTime = reading.ReadingDate,
                    DstFlag = reading.DstApplied,
                    Flag = reading.Flags,
                    RawData = Convert.ToDouble(string.Format("{0:N10}", reading.Value)),
                    ReadingDetailId = 0,
                    ReadVal = Convert.ToDouble(string.Format("{0:N10}", reading.Value)),
                    TimeId = (short)(reading.ReadingDate.Hour * 60 + reading.ReadingDate.Minute),
                    UsageData = Convert.ToDouble(string.Format("{0:N10}", reading.Usage)),
                    UTCDateTime = reading.UTCDate,
                };

                var demand = 60 / device.NoIntervals;
                // The demand product is rounded to 10 decimals in the same way.
                newReading.Demand = Convert.ToDouble(string.Format("{0:N10}", demand * newReading.UsageData));

                lock (NewLPReadings)
                {
                    NewLPReadings.Add(new DeviceLP
                    {
                        DeviceId = device.DeviceId, Reading = newReading,
                        VariableName = deviceVariable.IdVar
                    });
                }
            }
            // Nothing is added to result directly here; only readings that getDeviceLastRead
            // passes to filterLastread reach the old or new lists.
            getDeviceLastRead(dvLastReads, NewLPReadings, result, lastReadDate, deviceCache);

            return result;
        }

        /// <summary>
        /// Keeps readings that pass the CompareDatesWithoutTicks check against the last read of
        /// their variable. A ReadingDetailId missing from readingDetails, or a name missing from
        /// lastReads, throws KeyNotFoundException.
        /// </summary>
        public static List<LoadProfileReading> CleanReadings(Dictionary<string, LastReadDates> lastReads, List<LoadProfileReading> readings, Dictionary<int, string> readingDetails)
        {
            int c = 0;
            int rec = readings.Count;
            readings = readings.Where(r => DatesHelper.CompareDatesWithoutTicks(r.DateTime, lastReads[readingDetails[r.ReadingDetailId]].LastRead)).ToList();
            c = rec - readings.Count;

            if (c > 0)
            {
                // Only traced when at least one reading was removed.
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format("{0} readings ignored before last read date", c), Resources.Language.Caption_LoadProfile);
                rec = readings.Count;
                c = 0;
            }
            return readings;
        }

        #region Private

        /// <summary>
        /// Converts the local DateTime to UTC with the zone's standard offset only.
        /// </summary>
        private static void UpdateReadingDate(TimeZoneInfo tzi, LoadProfileReading newReading, int bias)
        {
            // The full base offset is applied, so an offset of -5h turns
            // local 10:00 into UTC 15:00. Any minutes in the offset are applied too.
            newReading.UTCDateTime = newReading.DateTime.AddMinutes(-tzi.BaseUtcOffset.TotalMinutes);
            // With DST applied, bias is subtracted as well. With an offset of -5h and a bias of
            // 60, local 10:00 becomes UTC 14:00.
            if (newReading.DstFlag)
            {
                newReading.UTCDateTime = newReading.UTCDateTime.AddMinutes(-bias);
            }
        }
        /// <summary>
        /// Every exception is caught and only traced with the last step reached, so a failure part
        /// way through leaves result and the cache partly updated.
        /// </summary>
        private static void getDeviceLastRead(List<DeviceLastReads> dvLastRead, List<DeviceLP> readings, LoadProfileReadings result, DateTime? lastReadDate, Meldelia.SynoVan.Domain.MainModule.Entities.Device deviceCache)
        {
            int step = 0;
            try
            {
                step = 1;
                // Readings whose variable has no cached last read are handled in the second phase.
                // When nothing is cached, all readings go there.
                var deviceMedianReadings = dvLastRead.Count > 0 ? readings.Where(r => !dvLastRead.Exists(dl => dl.VariableCategory.VariableCategoryName == r.VariableName)).ToList() : readings;

                Dictionary<string, DateTime> devDate = new Dictionary<string, DateTime>();
                foreach (var dv in dvLastRead)
                {
                    step = 2;
                    //Filtre the reading for the concerned variable
                    filterLastread(readings.Where(r => r.VariableName == dv.VariableCategory.VariableCategoryName).ToList(), result, deviceCache, dv.LastReadDate);

                    // result collects readings of several variables, so only this variable's new
                    // readings are checked.
                    if (result.NewLPReadings.Where(r => r.VariableName == dv.VariableCategory.VariableCategoryName).ToList().Count > 0)
                    {
                        step = 2;
                        var updatereading = result.NewLPReadings.Where(n => n.VariableName == dv.VariableCategory.VariableCategoryName)
                                                     .OrderByDescending(n => n.Reading.DateTime).FirstOrDefault();

                        // Takes the first matching median entry in the whole cache list, not only
                        // this device's. If none is found, the assignment below throws into the
                        // catch.
                        var lastread = deviceCache.DeviceLastReads.Where(d => d.VariableCategory.VariableCategoryName == updatereading.VariableName && d.VariableCategory.VariableType == "M").FirstOrDefault();

                        lastread.LastReadDate = updatereading.Reading.DateTime;
                        lastread.LastReadUTCDate = updatereading.Reading.UTCDateTime;
                    }
                }

                if (deviceMedianReadings.Count() > 0)
                {
                    step = 3;
                    var vars = deviceMedianReadings.Select(n => n.VariableName).Distinct().ToList();
                    // The stored maximum date for each variable is fetched once for the whole set
                    // of names.
                    devDate = IoCFactory.Resolve<ILoadProfileService>().GetMaxDate(deviceCache.DeviceId, vars);

                    foreach (var cat in vars)
                    {
                        step = 4;
                        // A variable with no stored maximum falls back to DaysBefore days before
                        // lastReadDate. For example, 7 days before when DaysBefore is 7. A null
                        // lastReadDate throws into the catch.
                        DateTime fr = (devDate != null && devDate.Count() > 0 && devDate.ContainsKey(cat)) ? devDate[cat] : new DateTime();
                        filterLastread(deviceMedianReadings.Where(r => r.VariableName == cat).ToList(), result, deviceCache, fr != default(DateTime) ? fr : lastReadDate.Value.AddDays(-PSCache.DaysBefore));

                        // This tests only the NewLPReadings of cat, since the list also holds
                        // readings of earlier variables.
                        if (result.NewLPReadings.Any(n => n.VariableName == cat))
                        {
                            step = 5;
                            var thedate = result.NewLPReadings.Where(n => n.VariableName == cat).OrderByDescending(n => n.Reading.DateTime).FirstOrDefault();
                            // The UTC date comes from ToUniversalTime on the local time, not from
                            // the reading's UTCDateTime.
                            var newlastread = new DeviceLastReads
                            {
                                DeviceId = thedate.DeviceId,
                                LastReadDate = thedate.Reading.DateTime,
                                LastReadUTCDate = (Convert.ToDateTime(thedate.Reading.DateTime)).ToUniversalTime(),
                                VariableCategory = new VariableCategory { VariableCategoryName = thedate.VariableName, VariableType = "M" }
                            };
                            // Adding the entry to the cache means later imports use this date as
                            // the variable's cached last read.
                            deviceCache.DeviceLastReads.Add(newlastread);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceInfo(String.Format(" Error GetDeviceLastRead step{0} , ex: {1}", step, ex), "");
            }
        }
        /// <summary>
        /// Appends to result's lists, so calls for different variables build up in one result.
        /// </summary>
        private static void filterLastread(List<DeviceLP> readings, LoadProfileReadings result, Meldelia.SynoVan.Domain.MainModule.Entities.Device deviceCache, DateTime? LastReadDate)
        {
            if (readings == null || readings.Count == 0) return;

            result.DeviceId = deviceCache.DeviceId;

            // Readings that pass the check with LastReadDate as the first argument are recorded as
            // old.
            result.OldLPReadings.AddRange(readings.Where(r => DatesHelper.CompareDatesWithoutTicks(LastReadDate.Value, r.Reading.DateTime)).ToList());

            if (PSCache.UseBulkInserts)
            {
                // With bulk inserts, only readings that pass the reversed check count as new.
                result.NewLPReadings.AddRange(readings.Where(r => DatesHelper.CompareDatesWithoutTicks(r.Reading.DateTime, LastReadDate.Value)).ToList());
                if (result.NewLPReadings == null) { ImportedDataSaver.Msg = Resources.Language.Message_NoNewReadings; return; }
            }
            else
            {
                // Without bulk inserts, every reading counts as new, even one already listed as
                // old.
                result.NewLPReadings.AddRange(readings);
            }
        }

        #endregion
    }
}
