/*
 * Domain service for last-read records that forwards each call to an ILastReadRepository given in
 * the constructor. It never traces anything. Every repository exception reaches the caller
 * unchanged, including those from the batch insert AddLastReads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class LastReadService : ILastReadService
    {
        private ILastReadRepository repository;
        private ITraceManager traceManager;

        public LastReadService(ILastReadRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<LastRead> GetLastReads()
        {
            // Using IRepository<>.GetAll
            return repository.GetAll().ToList();
        }

        public void AddLastRead(LastRead lastRead)
        {
            try
            {
                repository.Add(lastRead);
            }
            catch
            {
                throw;
            }
        }

        public void ModifyLastRead(LastRead lastRead)
        {
            try
            {
                repository.Modify(lastRead);
            }
            catch
            {
                throw;
            }
        }

        public bool AddLastReads(List<LastRead> lastReads)
        {
            // An empty list returns true without touching the repository. A null list throws here,
            // outside the try block.
            if (lastReads.Count == 0)
            {
                return true;
            }

            var saved = true;

            try
            {
                // The repository result always replaces the initial true. An exception is rethrown
                // rather than turned into false.
                saved = repository.AddItems(lastReads);
            }
            catch
            {
                throw;
            }

            return saved;
        }

        public LastRead GetDeviceLastRead(string deviceId)
        {
            return repository.GetDeviceLastRead(deviceId);
        }

        public LastRead GetRegisterLastRead(string deviceId)
        {
            return repository.GetRegisterLastRead(deviceId);
        }

        /// <summary>
        /// Builds nothing itself: the dictionary of device ids to dates comes straight from the
        /// repository.
        /// </summary>
        public Dictionary<string, DateTime> GetLastRegister(List<string> deviceIds)
        {
            try
            {
                return repository.GetLastRegister(deviceIds);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Batch form of GetDeviceLastRead, taking a list of device ids in one call.
        /// </summary>
        public List<LastRead> GetDevicesLastRead(List<string> deviceIds)
        {
            return repository.GetDevicesLastRead(deviceIds);
        }

        /// <summary>
        /// Follows the Try pattern: both the bool and the out value come straight from the
        /// repository.
        /// </summary>
        public bool TryGetMaxLastRead (List<string> devices , out DateTime lastRead)
        {
            return repository.TryGetMaxLastRead(devices, out lastRead);
        }
    }
}
