/*
 * Lookup service for device types. It lists all of them as a new list or fetches one by id from
 * the injected repository, rethrowing any repository exception unchanged.
 */
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class DeviceTypeService : IDeviceTypeService
    {
        private IDeviceTypeRepository repository;
        private ITraceManager traceManager;
        public DeviceTypeService(IDeviceTypeRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<DeviceType> GetDeviceTypes()
        {
            return repository.GetAll().ToList();
        }


        /// <summary>
        /// The id is a string passed to the repository as is, and the repository decides what comes
        /// back for an unknown id.
        /// </summary>
        public DeviceType GetDeviceTypeById(string deviceTypeId)
        {
            try
            {
                return repository.GetDeviceTypeById(deviceTypeId);
            }
            catch
            {
                throw;
            }
        }
    }
}
