/*
 * Domain service for load profile readings that forwards inserts, updates, removals and many
 * date-range or filter queries to an ILoadProfileRepository. Most methods wrap the call in a try
 * block whose bare catch rethrows, so exceptions reach the caller unchanged. The methods without
 * that wrapper behave the same way. Only AddLoadProfileReadings handles errors itself. It traces
 * them with code 16001 and either stores the list in one bulk call or inserts readings one at a
 * time with the primary key flag set.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

    public class LoadProfileReadingService : ILoadProfileService
    {
        /// <summary>
        /// Target of every query and write; both fields are set once in the constructor.
        /// </summary>
        private ILoadProfileRepository repository;
        private ITraceManager traceManager;

        public LoadProfileReadingService(ILoadProfileRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Copies every reading the repository returns into a new list, so the full set is loaded
        /// at once.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileReadings()
        {
            // Using IRepository<>.GetAll
            return repository.GetAll().ToList();
        }

        /// <summary>
        /// ignorePrimaryKeyError defaults to false and is passed on as given. Errors from a single
        /// add are rethrown unchanged.
        /// </summary>
        public void AddLoadProfileReading(LoadProfileReading loadProfileReading, bool ignorePrimaryKeyError = false)
        {
            try
            {
                repository.Add(loadProfileReading, ignorePrimaryKeyError);
            }
            catch
            {
                throw;
            }
        }

        public void RemoveLoadProfileReading(LoadProfileReading loadProfileReading)
        {
            try
            {
                repository.Remove(loadProfileReading);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyLoadProfileReading(LoadProfileReading loadProfileReading)
        {
            try
            {
                repository.Modify(loadProfileReading);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The caller picks the path through useBulk rather than through a shared setting. The
        /// result is false only when the outer try catches something: a failing bulk call, or a
        /// null list on either path.
        /// </summary>
        public bool AddLoadProfileReadings(List<LoadProfileReading> loadProfileReadings, bool useBulk)
        {
            bool saved = true;

            try
            {
                // With bulk on, the result is the repository's own answer for the whole list, and
                // an empty list still goes to AddItems.
                if (useBulk)
                    saved = repository.AddItems(loadProfileReadings);
                else
                {
                    foreach (LoadProfileReading reading in loadProfileReadings)
                    {
                        try
                        {
                            // Passing true forwards the ignorePrimaryKeyError flag for every
                            // reading on this path. How the flag is applied is up to the
                            // repository.
                            AddLoadProfileReading(reading, true);
                        }
                        catch (Exception ex)
                        {
                            // A failed reading is traced, the loop moves on, and saved stays true.
                            // Example: with three readings where the second throws, two are added,
                            // one error is traced, and the method returns true.
                            traceManager.TraceError(new PSException(16001, "Error storing readings lp", ex));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This is the only place that sets saved to false.
                traceManager.TraceError(new PSException(16001, "Error storing readings lp", ex));
                saved = false;
            }

            return saved;
        }

        /// <summary>
        /// idvarBy is forwarded unchanged. The overload below, which takes only a device and a
        /// date, has neither a variable nor this flag.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, string variable, DateTime fromDate, bool idvarBy)
        {
            try
            {
                return repository.GetLoadProfileFromDate(deviceId, variable, fromDate, idvarBy);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes lists of devices and variables plus both ends of the range. The ByIdVar variants
        /// further down take the same arguments but call a different repository query.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDateRange(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate)
        {
            try
            {
                return repository.GetLoadProfileFromDateRange(devices, variables, initialDate, finalDate);
            }
            catch
            {
                throw;
            }
        }

        public List<LoadProfileReading> GetLoadProfileFromDate(string deviceId, DateTime fromDate)
        {
            try
            {
                return repository.GetLoadProfileFromDate(deviceId, fromDate);
            }
            catch
            {
                throw;
            }
        }

        public List<LoadProfileReading> GetReadingsByDateForCMEP(string deviceId, DateTime date)
        {
            try
            {
                return repository.GetReadingsByDateForCMEP(deviceId, date);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The same ReadingFilter type drives this method, the three grouped queries below and
        /// GetReadingsAsVirtualDevice. Each forwards the filter to a different repository query.
        /// </summary>
        public List<LoadProfileReading> GetReadings(ReadingFilter filter)
        {
            try
            {
                return repository.GetReadings(filter);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Grouping by year, month or day is done by the repository. These three methods differ
        /// only in which query they call.
        /// </summary>
        public List<LoadProfileReading> GetReadingsGroupedByYear(ReadingFilter readingFilter)
        {
            try
            {
                return repository.GetReadingsGroupedByYear(readingFilter);
            }
            catch
            {
                throw;
            }
        }

        public List<LoadProfileReading> GetReadingsGroupedByMonth(ReadingFilter readingFilter)
        {
            try
            {
                return repository.GetReadingsGroupedByMonth(readingFilter);
            }
            catch
            {
                throw;
            }
        }

        public List<LoadProfileReading> GetReadingsGroupedByDay(ReadingFilter readingFilter)
        {
            try
            {
                return repository.GetReadingsGroupedByDay(readingFilter);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes a single date rather than a range; the repository decides which readings belong to
        /// that day.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileForDay(string deviceId, DateTime date)
        {
            try
            {
                return repository.GetLoadProfileForDay(deviceId, date);
            }
            catch
            {
                throw;
            }
        }

        public List<LoadProfileReading> GetReadingsAsVirtualDevice(ReadingFilter filter)
        {
            try
            {
                return repository.GetReadingsAsVirtualDevice(filter);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method and the next three have no try block, with the same effect as elsewhere:
        /// repository exceptions propagate.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(List<string> devices, List<string> variables, DateTime initialDate, DateTime finalDate)
        {
            return this.repository.GetLoadProfileFromDateRangeByIdVar(devices, variables, initialDate, finalDate);
        }

        /// <summary>
        /// Single device and variable form of the list overload above.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfileFromDateRangeByIdVar(string device, string variable, DateTime initialDate, DateTime finalDate)
        {
            return this.repository.GetLoadProfileFromDateRangeByIdVar(device, variable, initialDate, finalDate);
        }

        /// <summary>
        /// Returns AverageReading rows rather than readings. All six arguments are forwarded as
        /// given.
        /// </summary>
        public List<AverageReading> GetLoadProfileReadingsAverage(string device, string varId, string calendarId, string dayType, DateTime initialDate, DateTime finalDate)
        {
            return this.repository.GetLoadProfileReadingsAverage(device, varId, calendarId, dayType, initialDate, finalDate);
        }

        /// <summary>
        /// Returns a LastRead, but the value comes from ILoadProfileRepository rather than from the
        /// last-read repository.
        /// </summary>
        public LastRead GetDeviceDatetime(string deviceId)
        {
            try
            {
                return this.repository.GetDeviceDatetime(deviceId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The dictionary is built by the repository from one device and the Idvars list.
        /// </summary>
        public Dictionary<string, DateTime> GetMaxDate(string device , List<string> Idvars)
        {
            try
            {
                return this.repository.GetMaxDate(device, Idvars);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both bounds are forwarded as given; this method does not reorder or check them.
        /// </summary>
        public List<LoadProfileReading> GetLoadProfilebyDevice(string deviceId, DateTime inicial, DateTime final)
        {
            try
            {
                return repository.GetLoadProfilebyDevice(deviceId, inicial, final);
            }
            catch
            {
                throw;
            }
        }
    }
}
