/*
 * Turns imported meter readings into ReadRegs register rows, and filters those rows against each
 * device's last read dates per variable category. The DTO overload copies register readings that
 * fall between two configured bounds. The Device overload matches each reading to a register
 * variable on the device, creating and adding one when none matches, then scales the value and can
 * recompute the UTC fields from a time zone. Both overloads write ImportedDataSaver.Msg to report
 * a refused device or, with bulk inserts on, an empty result. CleanReadings runs on the mapped
 * rows and registers any unknown categories before filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Security;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class RegisterMapper
    {
        #region Métodos públicos

        /// <summary>
        /// Keeps only readings of register type for which DatesHelper.CompareDatesWithoutTicks
        /// holds both for (reading date, PastRegEventDate) and for (FutureRegEventDate, reading
        /// date). Readings outside those bounds are dropped without a message.
        /// </summary>
        public static List<ReadRegs> MapRegisters(DeviceDTO device)
        {
            List<ReadRegs> readings = new List<ReadRegs>();
            IEnumerable<ReadingDTO> deviceReadings =
                device.Readings.Where(r => r.VariableType.Equals(PSVarType.Register) &&
                DatesHelper.CompareDatesWithoutTicks(r.ReadingDate, DatesHelper.PastRegEventDate) &&
                DatesHelper.CompareDatesWithoutTicks(DatesHelper.FutureRegEventDate, r.ReadingDate));

            ReadRegs newReading;
            foreach (ReadingDTO reading in deviceReadings)
            {
                newReading = new ReadRegs
                {
                    AccountNo = device.AccountNo,
                    DeviceId = device.DeviceId,
                    IdClient = device.ClientId,
                    IdVar = reading.VariableName,
                    DateTime = reading.ReadingDate,
                    DayX = (short)reading.ReadingDate.Day,
                    DoW = reading.ReadingDate.DayOfWeek.ToString().Substring(0, 3),
                    HourX = (short)reading.ReadingDate.Hour,
                    MonX = (short)reading.ReadingDate.Month,
                    ReadVal = Convert.ToDouble(String.Format("{0:N10}", reading.Value)),
                    TimeShort = (String.Format("{0:00}:{1:00}", reading.ReadingDate.Hour, reading.ReadingDate.Minute)),
                    UoM = DeviceVariableHelper.GetStringFromUoM(reading.UoM),
                    UTCDateTime = reading.UTCDate,
                    UTCDay = (short)reading.UTCDate.Day,
                    UTCDoW = reading.UTCDate.DayOfWeek.ToString().Substring(0, 3),
                    UTCHour = (short)reading.UTCDate.Hour,
                    UTCMon = (short)reading.UTCDate.Month,
                    UTCTimeShort = (String.Format("{0:00}:{1:00}", reading.UTCDate.Hour, reading.UTCDate.Minute)),
                    UTCYear = (short)reading.UTCDate.Year,
                    YearX = (short)reading.ReadingDate.Year,
                    Factor = 1,
                    VariableCategoryName = reading.Variable.VariableCategoryName,
                    Category = (short)device.LicenseCategory
                };

                readings.Add(newReading);
            }

            if (PSCache.UseBulkInserts)
            {
                // This message is set only when bulk inserts are on and nothing was mapped; the
                // empty list is still returned.
                if (readings.Count == 0 || readings == null)
                {
                    ImportedDataSaver.Msg = Language.Message_ErrorIntervalsRegisters;
                }
            }

            return readings;
        }

        /// <summary>
        /// Returns null for an empty input or a refused device, and otherwise a list that may be
        /// empty. Values are scaled by the variable's Ke. Unless type is "Triacta", the UTC fields
        /// are recomputed from tzi.
        /// </summary>
        public static List<ReadRegs> MapRegisters(Device device, IEnumerable<ReadingDTO> readings, TimeZoneInfo tzi, string type)
        {
            if (readings.Count() == 0)
                return null;

            bool flagRegRead;

            // Only a device that has the "Download All registers from Device" variable, or a
            // "Triacta" import, gets past this point. Any other device stops here with a message
            // naming its DeviceId.
            if (device.DeviceVariables.ToList().Find(v => v.IdVar.Equals("Download All registers from Device")) != null || type == "Triacta")
                flagRegRead = true;
            else
            {
                ImportedDataSaver.Msg = String.Format(Language.Message_ErrorRegister, device.DeviceId);
                return null;
            }

            var readingsReads = new List<ReadRegs>();
            ReadRegs newReading;
            // Records how far mapping of the current reading has got, from 1 through 4. It is
            // reset for each reading.
            int stage = 0;

            foreach (ReadingDTO reading in readings)
            {
                DeviceVariable variable = null;
                stage = 0;

                try
                {
                    stage = 1;

                    // Matches on trimmed, lower-cased IdVar, and only against variables of
                    // register type.
                    variable = device.DeviceVariables.ToList().Find(v => v.IdVar.Trim().ToLower().Equals(reading.Variable.IdVar.ToLower().Trim()) && v.VariableType.Equals(PSVarType.Register));

                    if (variable == null)
                    {
                        // A new variable is built only when the reading's VariableName is not
                        // blank after trimming. Otherwise variable stays null and the reading is
                        // skipped.
                        if (flagRegRead && !string.IsNullOrEmpty(reading.VariableName.Trim()))
                        {
                            variable = new DeviceVariable
                            {
                                CT = 1,
                                Description = reading.Variable.Description,
                                DeviceId = device.DeviceId,
                                EnergyAudit = DeviceVariableHelper.GetVariableBoolString(true),
                                IdVar = reading.VariableName.Trim(),
                                Ke = 1,
                                KvaNumber = 0,
                                OptionalKe = 1,
                                PT = 1,
                                SF = 1,
                                UoM = DeviceVariableHelper.GetStringFromUoM(reading.UoM),
                                VarType = PSVariableTypeHelper.GetStringFromVarType(PSVarType.Register),
                                VariableCategoryName = reading.Variable.VariableCategoryName,
                                VariableCategoryId = (short)PSVariableCategory.Energy
                            };

                            // Worked case: if the highest existing channel is 12, the new variable
                            // gets 13.
                            if (device.DeviceVariables.Count > 0)
                            {
                                // Primero, obtengo el máximo canal.
                                int maxChannel = device.DeviceVariables.OrderByDescending(v => v.Channel).First().Channel;

                                // Luego a ese valor le sumo 1 para que el actual, que no tiene, utilice el espacio disponible.
                                variable.Channel = (short)(maxChannel + 1);
                            }
                            else
                            {
                                // La primer variable voy a inicializarla con un valor arbitrario que sea alto.
                                variable.Channel = 1000;
                            }

                            variable.SetDefaultValidSettings();

                            // Adding the variable to the device means its channel counts toward
                            // the maximum when the next new variable is created.
                            device.DeviceVariables.Add(variable);
                        }
                    }

                    stage = 2;
                    if (variable != null)
                    {
                        newReading = new ReadRegs
                        {
                            AccountNo = device.AccountNo,
                            DeviceId = device.DeviceId,
                            DateTime = reading.ReadingDate,
                            DayX = (short)reading.ReadingDate.Day,
                            IdClient = device.ClientId,
                            IdVar = variable.IdVar,
                            DoW = reading.ReadingDate.DayOfWeek.ToString().Substring(0, 3),
                            HourX = (short)reading.ReadingDate.Hour,
                            MonX = (short)reading.ReadingDate.Month,
                            ReadVal = (double)(reading.Value * variable.Ke),
                            TimeShort = (String.Format("{0:00}:{1:00}", reading.ReadingDate.Hour, reading.ReadingDate.Minute)),
                            UoM = variable.UoM,
                            UTCDateTime = reading.UTCDate,
                            UTCDay = (short)reading.UTCDate.Day,
                            UTCDoW = reading.UTCDate.DayOfWeek.ToString().Substring(0, 3),
                            UTCHour = (short)reading.UTCDate.Hour,
                            UTCMon = (short)reading.UTCDate.Month,
                            UTCTimeShort = (String.Format("{0:00}:{1:00}", reading.UTCDate.Hour, reading.UTCDate.Minute)),
                            UTCYear = (short)reading.UTCDate.Year,
                            YearX = (short)reading.ReadingDate.Year,
                            Factor = 1,
                            VariableCategoryName = variable.VariableCategoryName
                        };

                        stage = 3;
                        // A variable with no unit still yields a row, labelled with the generic
                        // unit.
                        if (string.IsNullOrEmpty(newReading.UoM))
                        {
                            newReading.UoM = DeviceVariableHelper.GetStringFromUoM(PSUoM.Generic);
                        }
                        stage = 4;
                        // For Triacta imports the UTC fields copied from the DTO are kept as they
                        // are.
                        if (type != "Triacta")
                        {
                            UpdateReadingDate(newReading, tzi);
                        }
                        readingsReads.Add(newReading);
                    }
                }
                catch (Exception ex)
                {
                    // An exception for one reading is traced with code 30001 and the loop moves
                    // on, so only that reading is left out of the result.
                    IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(30001, String.Format("Error mapping registers", stage), ex), String.Empty);
                }
            }
            // With bulk inserts on, an empty result sets the error message. Both branches return
            // the same list.
            if (PSCache.UseBulkInserts)
            {
                if (readingsReads.Count == 0 || readingsReads == null)
                {
                    ImportedDataSaver.Msg = Language.Message_ErrorIntervalsRegisters;
                }
                return readingsReads;
            }
            return readingsReads;
        }

        /// <summary>
        /// Returns the input unchanged when it is empty. Otherwise it returns a new list that keeps
        /// only readings passing the date check against their device and category threshold.
        /// </summary>
        public static List<ReadRegs> CleanReadings(Dictionary<string, LastReadDates> lastReads, Dictionary<string, List<DeviceLastReads>> categorizedLastReads, List<ReadRegs> readings)
        {
            if (readings.Count == 0)
                return readings;

            IVariableCategoryService variableCategory = IoCFactory.Resolve<IVariableCategoryService>();

            IEnumerable<string> distinctCategories = readings.Select(r => r.VariableCategoryName).Distinct();

            // Each category name used by the readings that the dictionary lookup does not find is
            // added as a register category. The filter below reads VariableCategoryId from this
            // lookup's result without a null check.
            foreach (string category in distinctCategories)
            {
                VariableCategory vc = variableCategory.GetVariableCategoryFromDictionary(category);

                if (vc == null)
                {
                    vc = new VariableCategory
                    {
                        VariableCategoryName = category,
                        VariableType = PSVariableTypeHelper.GetStringFromVarType(PSVarType.Register)
                    };

                    variableCategory.AddVariableCategory(vc);
                }
            }

            int lastReadsCounter = readings.Count;
            int deletedCount = 0;
            // The threshold is the LastReadDate of the entry in categorizedLastReads[DeviceId]
            // whose VariableCategoryId matches the reading's category. If the device's list is
            // null or has no such entry, PSCache.RegEventLowerDate is used instead. A reading is
            // kept when CompareDatesWithoutTicks(reading date, threshold) holds. Every DeviceId in
            // the readings must be a key of categorizedLastReads, or the indexer throws
            // KeyNotFoundException.
            readings = readings.Where(r => DatesHelper.CompareDatesWithoutTicks(r.DateTime, (categorizedLastReads[r.DeviceId] == null || categorizedLastReads[r.DeviceId].Find(l => l.VariableCategoryId == variableCategory.GetVariableCategoryFromDictionary(r.VariableCategoryName).VariableCategoryId) == null) ? PSCache.RegEventLowerDate : categorizedLastReads[r.DeviceId].Find(l => l.VariableCategoryId == variableCategory.GetVariableCategoryFromDictionary(r.VariableCategoryName).VariableCategoryId).LastReadDate)).ToList();
            // Worked case: 100 readings in and 94 kept gives 6, which is traced as info.
            deletedCount = lastReadsCounter - readings.Count();
            if (deletedCount > 0)
            {
                IoCFactory.Resolve<ITraceManager>().TraceInfo(String.Format(Language.Message_ReadingsDeletedBeforeCategorizedLastReadDate, deletedCount), Language.Caption_Registers);
                lastReadsCounter = readings.Count;
                deletedCount = 0;
            }
            return readings;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// With the kind set to Unspecified, GetUtcOffset reads DateTime as local time in tzi. For
        /// example, 10:00 in a zone at UTC-05:00 becomes 15:00 UTC.
        /// </summary>
        private static void UpdateReadingDate(ReadRegs newReading, TimeZoneInfo tzi)
        {
            // Shifts by the zone's full offset at the local time, including minutes and
            // daylight saving.
            newReading.UTCDateTime = newReading.DateTime - tzi.GetUtcOffset(DateTime.SpecifyKind(newReading.DateTime, DateTimeKind.Unspecified));
            // Every UTC part is rebuilt from the new UTCDateTime, so a shift across midnight or a
            // month end also moves the day, weekday, month and year.
            newReading.UTCDay = (short)newReading.UTCDateTime.Day;
            newReading.UTCDoW = newReading.UTCDateTime.DayOfWeek.ToString().Substring(0, 3);
            newReading.UTCHour = (short)newReading.UTCDateTime.Hour;
            newReading.UTCMon = (short)newReading.UTCDateTime.Month;
            newReading.UTCTimeShort = (String.Format("{0:00}:{1:00}", newReading.UTCDateTime.Hour, newReading.UTCDateTime.Minute));
            newReading.UTCYear = (short)newReading.UTCDateTime.Year;
        }

        #endregion
    }
}
