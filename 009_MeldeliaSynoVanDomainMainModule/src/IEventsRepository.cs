/*
 * Repository for Events that adds a per-device last-read lookup, a pair of date-based queries and
 * a pair of wave-form queries, each pair overloaded.
 */
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IEventsRepository : IRepository<Events>, IUnitOfWork
    {
        /// <summary>
        /// The result is a non-nullable DateTime, so an implementation has to return some value
        /// even for a device with no events.
        /// </summary>
        DateTime GetDeviceLastRead(string deviceId);

        List<Events> GetEventsFromDate(string deviceId, DateTime fromDate);

        List<Events> GetEventsFromDate(string deviceId, string variable, DateTime fromDate);

        List<Events> GetWaveFormAvailableEvents();

        List<Events> GetWaveFormAvailableEvents(string deviceId, DateTime Begin);

        /// <summary>
        /// AddItems takes AlternativeEvents rather than Events. Both it and RemoveTMPItems return a
        /// bool.
        /// </summary>
        bool AddItems(List<AlternativeEvents> items);

        bool RemoveTMPItems();
    }
}
