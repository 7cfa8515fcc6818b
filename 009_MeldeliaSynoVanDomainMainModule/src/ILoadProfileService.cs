/*
 * Service contract for LoadProfileReading that repeats every ILoadProfileRepository query with the
 * same parameter types, though a few parameters are renamed. It adds a full listing plus single
 * and batch add, modify and remove calls, the writes the repository does not declare itself.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface ILoadProfileService
    {
        List<LoadProfileReading> GetLoadProfileReadings();

        List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, string variable, DateTime fromDate, bool idvarBy);

        List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, DateTime fromDate);

        /// <summary>
        /// ignorePrimaryKeyError is optional and defaults to false, so calls that omit it pass
        /// false.
        /// </summary>
        void AddLoadProfileReading(LoadProfileReading loadProfile, bool ignorePrimaryKeyError = false);

        /// <summary>
        /// useBulk has no default, so every batch caller must choose a value; the bool result
        /// covers the whole list.
        /// </summary>
        bool AddLoadProfileReadings(List<LoadProfileReading> loadProfileReadings, bool useBulk);

        void ModifyLoadProfileReading(LoadProfileReading loadProfileReading);

        void RemoveLoadProfileReading(LoadProfileReading loadProfileReading);

        List<LoadProfileReading> GetLoadProfileFromDateRange(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate);

        List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(string device, string variable, DateTime initialDate, DateTime finalDate);

        List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate);

        List<LoadProfileReading> GetLoadProfileForDay(string deviceId, DateTime date);

        List<LoadProfileReading> GetReadings(ReadingFilter filter);

        List<LoadProfileReading> GetReadingsByDateForCMEP(string deviceId, DateTime date);

        List<LoadProfileReading> GetReadingsGroupedByYear(ReadingFilter readingFilter);

        List<LoadProfileReading> GetReadingsGroupedByMonth(ReadingFilter readingFilter);

        List<LoadProfileReading> GetReadingsGroupedByDay(ReadingFilter readingFilter);

        List<LoadProfileReading> GetReadingsAsVirtualDevice(ReadingFilter filter);

        /// <summary>
        /// varId here is the parameter that the repository method names idvar.
        /// </summary>
        List<AverageReading> GetLoadProfileReadingsAverage(string device, string varId, string calendarId, string dayType, DateTime initialDate, DateTime finalDate);

        /// <summary>
        /// Returns a LastRead entity rather than a bare DateTime, the same as the repository
        /// method.
        /// </summary>
        LastRead GetDeviceDatetime(string deviceId);

        Dictionary<string, DateTime> GetMaxDate(string device, List<string> Idvars);

        List<LoadProfileReading> GetLoadProfilebyDevice(string deviceId, DateTime inicial, DateTime final);
    }
}
