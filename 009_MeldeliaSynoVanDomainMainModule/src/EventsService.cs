/*
 * Domain service for event records that hands each operation to an IEventsRepository given in the
 * constructor. The ITraceManager is used only when a list is stored. Single-item add, remove and
 * modify pass exceptions back to the caller unchanged. AddEvents turns failures into a traced
 * error with code 16002 and a false result, and it reads the shared PSCache.UseBulkInserts setting
 * on each call to choose between one bulk repository call and a loop over AddEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class EventsService : IEventsService
    {
        /// <summary>
        /// Data access for every method, set once in the constructor.
        /// </summary>
        private IEventsRepository repository;
        private ITraceManager traceManager;

        public EventsService(IEventsRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// ToList copies the full repository result into a new list, so the whole set is loaded at
        /// once.
        /// </summary>
        public List<Events> GetEvents()
        {
            // Using IRepository<>.GetAll
            return repository.GetAll().ToList();
        }

        public void AddEvent(Events eventPs)
        {
            // The bare catch rethrows the same exception with its stack trace intact, so AddEvents
            // can catch a failed item and count it.
            try
            {
                repository.Add(eventPs);
            }
            catch
            {
                throw;
            }
        }

        public void RemoveEvent(Events eventPs)
        {
            try
            {
                repository.Remove(eventPs);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyEvent(Events eventPs)
        {
            try
            {
                repository.Modify(eventPs);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// With bulk inserts on, the result comes from the repository; on the per-item path it
        /// is false if any event fails.
        /// </summary>
        public bool AddEvents(List<Events> eventPs)
        {
            var saved = true;

            try
            {
                // Read on every call, so changing the shared flag changes how the next batch is
                // stored.
                if (PSCache.UseBulkInserts)
                {
                    List<AlternativeEvents> tmpSubList = new List<AlternativeEvents>();
                    // Each element goes through an explicit cast to AlternativeEvents. Any
                    // exception here, including from a null list, skips the bulk call, and the
                    // outer catch makes the method return false.
                    eventPs.ForEach(x => { tmpSubList.Add((AlternativeEvents)x); });
                    // On this path the result is the repository's answer for the whole list, and
                    // an empty list still reaches AddItems.
                    saved = repository.AddItems(tmpSubList);
                }
                else
                {
                    // Each failure is traced and sets saved to false; the remaining events are
                    // still attempted.
                    foreach (var evnt in eventPs)
                    {
                        try
                        {
                            AddEvent(evnt);
                        }
                        catch (Exception ex)
                        {
                            traceManager.TraceError(new PSException(16002, "Error storing events", ex));
                            // Example: with three events where the second throws, the first and
                            // third are still added, one error is traced, and the method returns
                            // false.
                            saved = false;
                        }
                    }
                };
  
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-item loop, such as the bulk call, the cast, or
                // a null list on either path.
                traceManager.TraceError(new PSException(16002, "Error storing events", ex));
                saved = false;
            }

            return saved;
        }

        public DateTime GetDeviceLastRead(string deviceId)
        {
            return repository.GetDeviceLastRead(deviceId);
        }

        /// <summary>
        /// The overload below narrows the same query to one variable.
        /// </summary>
        public List<Events> GetEventsFromDate(string deviceId, DateTime fromDate)
        {
            return repository.GetEventsFromDate(deviceId, fromDate);
        }

        public List<Events> GetEventsFromDate(string deviceId, string variable, DateTime fromDate)
        {
            return repository.GetEventsFromDate(deviceId, variable, fromDate);
        }

        public bool RemoveTMPItems()
        {
            return repository.RemoveTMPItems();
        }
        public List<Events> GetWaveFormAvailableEvents()
        {
            return repository.GetWaveFormAvailableEvents();
        }
        public List<Events> GetWaveFormAvailableEvents(string deviceId, DateTime Begin)
        {
            return repository.GetWaveFormAvailableEvents(deviceId, Begin);
        }
    }
}
