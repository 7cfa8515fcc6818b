/*
 * Thin service over the time-zone DST repository. The list read materializes GetAll with ToList,
 * and add, remove and modify forward their argument in a try whose catch only rethrows, so
 * exceptions reach the caller unchanged. Nothing here calls Commit or logs, so saving changes is
 * left to the repository or its caller.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class TimeZoneDSTService : ITimeZoneDSTService
    {
        private ITimeZoneDSTRepository repository;
        private ITraceManager traceManager;

        public TimeZoneDSTService(ITimeZoneDSTRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<TimeZoneDST> GetTimeZoneDSTs()
        {

            return repository.GetAll().ToList();

        }

        /// <summary>
        /// Add without a following Commit. Modify and remove follow the same pattern.
        /// </summary>
        public void AddTimeZoneDST(TimeZoneDST timeZoneDST)
        {
            try
            {
                repository.Add(timeZoneDST);
            }
            catch
            {
                throw;
            }

        }
        public void RemoveTimeZoneDST(TimeZoneDST timeZoneDST)
        {
            try
            {
                repository.Remove(timeZoneDST);
            }
            catch
            {
                throw;
            }
        }
        public void ModifyTimeZoneDST(TimeZoneDST timeZoneDST)
        {

            try
            {
                repository.Modify(timeZoneDST);

            }
            catch
            {
                throw;
            }

        }
    }
}
