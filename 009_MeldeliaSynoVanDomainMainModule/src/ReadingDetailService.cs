/*
 * Domain service for reading details over an IReadingDetailRepository, offering full and
 * per-device queries plus single and batch inserts. Every repository exception is rethrown to the
 * caller unchanged, and nothing is traced.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class ReadingDetailService : IReadingDetailService
    {
        private IReadingDetailRepository repository;
        private ITraceManager traceManager;

        public ReadingDetailService(IReadingDetailRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        /// <summary>
        /// Loads every stored detail into a new list.
        /// </summary>
        public List<ReadingDetail> GetReadingDetails()
        {
            // Using IRepository<>.GetAll
            return repository.GetAll().ToList();
        }

        public void AddReadingDetail(ReadingDetail readingDetail)
        {
            try
            {
                repository.Add(readingDetail);
            }
            catch
            {
                throw;
            }
        }

        public List<ReadingDetail> GetDeviceReadingDetails(string deviceId)
        {
            try
            {
                return repository.GetDeviceReadingDetails(deviceId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns no success flag, unlike the other batch inserts here, so a failure shows only as
        /// an exception.
        /// </summary>
        public void AddReadingDetails(List<ReadingDetail> readingDetails)
        {
            try
            {
                repository.AddItems(readingDetails);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Multi-device form of GetDeviceReadingDetails; the ids list is forwarded as given.
        /// </summary>
        public List<ReadingDetail> GetDevicesReadingDetails(List<string> ids)
        {
            try
            {
                return repository.GetDevicesReadingDetails(ids);
            }
            catch
            {
                throw;
            }
        }
    }
}
