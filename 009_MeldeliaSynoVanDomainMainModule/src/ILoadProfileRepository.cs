/*
 * Repository for LoadProfileReading that queries readings by device, variable and date, by a
 * ReadingFilter, and as grouped or averaged views. Date queries come in two shapes: open-ended
 * ones with a single fromDate, and bounded ones with an initial and a final date. Some methods
 * take single device and variable strings and others take lists of both, so one implementation
 * serves single-device and multi-device callers. No write method is added beyond those inherited
 * from IRepository.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ILoadProfileRepository : IRepository<LoadProfileReading>, IUnitOfWork
    {
        /// <summary>
        /// The trailing bool byidVar has no default; the matching ILoadProfileService overload
        /// names it idvarBy.
        /// </summary>
        List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, string variable, DateTime fromDate, bool byidVar);

        List<LoadProfileReading> GetLoadProfileFromDateRange(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate);

        /// <summary>
        /// The ByIdVar range query is overloaded, once for lists of devices and variables and once
        /// for a single device and variable.
        /// </summary>
        List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate);

        List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(string device, string variable, DateTime initialDate, DateTime finalDate);

        List<LoadProfileReading> GetReadings(ReadingFilter filter);

        List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, DateTime fromDate);

        List<LoadProfileReading> GetLoadProfileForDay(string deviceId, DateTime date);

        List<LoadProfileReading> GetReadingsByDateForCMEP(string deviceId, DateTime date);

        /// <summary>
        /// The year, month and day groupings each take the same ReadingFilter type, so one filter
        /// object can be passed to all three.
        /// </summary>
        List<LoadProfileReading> GetReadingsGroupedByYear(ReadingFilter readingFilter);

        List<LoadProfileReading> GetReadingsGroupedByMonth(ReadingFilter readingFilter);

        List<LoadProfileReading> GetReadingsGroupedByDay(ReadingFilter readingFilter);

        List<LoadProfileReading> GetReadingsAsVirtualDevice(ReadingFilter filter);

        /// <summary>
        /// Returns AverageReading rather than LoadProfileReading. It takes string calendarId and
        /// dayType values alongside the date range.
        /// </summary>
        List<AverageReading> GetLoadProfileReadingsAverage(string device, string idvar, string calendarId, string dayType, DateTime initialDate, DateTime finalDate);

        LastRead GetDeviceDatetime(string deviceId);

        /// <summary>
        /// Returns one DateTime per string key for a single device and a list of Idvars.
        /// </summary>
        Dictionary<string, DateTime> GetMaxDate(string device, List<string> Idvars);

        List<LoadProfileReading> GetLoadProfilebyDevice(string deviceId, DateTime inicial, DateTime final);
    }
}
