/*
 * Service for device last-read times that forwards lookups and bulk inserts to an injected
 * IDeviceLastReadRepository, adding only an empty-batch check of its own.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class DeviceLastReadService : IDeviceLastReadService
    {
        private IDeviceLastReadRepository repository;
        private ITraceManager traceManager;
        public DeviceLastReadService(IDeviceLastReadRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<DeviceLastReads> GetDevicesLastReads(List<string> deviceIds)
        {
            return repository.GetDevicesLastReads(deviceIds);
        }


        public DateTime GetLastReadByCategoryId(string deviceId, short variableCategoryId)
        {
            return repository.GetLastReadByCategoryId(deviceId, variableCategoryId);
        }

        public bool AddLastReads(List<DeviceLastReads> deviceLastReads)
        {
            // An empty list returns true without calling the repository. A null list throws
            // NullReferenceException when Count is read.
            if (deviceLastReads.Count == 0) return true;
            return repository.AddItems(deviceLastReads);
        }

        /// <summary>
        /// This overload passes defaultDate on to the repository, which decides when it is used in
        /// place of a found read time.
        /// </summary>
        public DateTime GetLastReadByCategoryId(string deviceId, short variableCategoryId, DateTime defaultDate)
        {
            return repository.GetLastReadByCategoryId(deviceId, variableCategoryId, defaultDate);
        }
    }
}
