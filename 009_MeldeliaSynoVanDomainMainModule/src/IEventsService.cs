/*
 * Service contract for Events with single and batch add, plus modify and remove. It repeats the
 * IEventsRepository queries and RemoveTMPItems with the same signatures, but declares no
 * counterpart to the repository's AlternativeEvents AddItems.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public interface IEventsService
    {
        List<Events> GetEvents();

        void AddEvent(Events psEvent);

        /// <summary>
        /// AddEvents returns a bool for the batch, while AddEvent is void.
        /// </summary>
        bool AddEvents(List<Events> psEvent);

        void ModifyEvent(Events psEvent);

        void RemoveEvent(Events psEvent);

        DateTime GetDeviceLastRead(string deviceId);

        List<Events> GetEventsFromDate(string deviceId, DateTime fromDate);

        List<Events> GetEventsFromDate(string deviceId,string variable, DateTime fromDate);

        List<Events> GetWaveFormAvailableEvents();

        List<Events> GetWaveFormAvailableEvents(string deviceId, DateTime Begin);

        bool RemoveTMPItems();
    }
}
