/*
 * Thin service over the socket-device repository. The list read materializes GetAll with ToList,
 * and every other method forwards its arguments unchanged. Add, remove, modify and the list insert
 * wrap the call in a try whose catch only rethrows, so exceptions reach the caller unchanged, and
 * the lookups have no try at all. Nothing here calls Commit or logs, so saving changes is left to
 * the repository or its caller.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class SocketDevicesService : ISocketDevicesService
    {
        private ISocketDevicesRepository repository;
        private ITraceManager traceManager;

        public SocketDevicesService(ISocketDevicesRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<SocketDevices> GetSocketDevices()
        {

            return repository.GetAll().ToList();

        }

        public void AddSocketDevice(SocketDevices socketDevice)
        {
            try
            {
                repository.Add(socketDevice);
            }
            catch
            {
                throw;
            }

        }
        public void RemoveSocketDevice(SocketDevices socketDevice)
        {
            try
            {
                repository.Remove(socketDevice);
            }
            catch
            {
                throw;
            }
        }
        public void ModifySocketDevice(SocketDevices socketDevice)
        {

            try
            {
                repository.Modify(socketDevice);

            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Returns the repository's bool result directly and adds no commit after the insert.
        /// </summary>
        public bool AddSocketDevices(List<SocketDevices> socketDevices)
        {
            try
            {
                return repository.AddItems(socketDevices);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// deviceIds and socketIds are passed together, and the repository decides how the two
        /// lists combine.
        /// </summary>
        public List<SocketDevices> GetSocketDevicesFromDevices(List<string> deviceIds,List<string> socketIds)
        {
            
            return repository.GetSocketDevicesFromDevices(deviceIds,socketIds);
        }

        /// <summary>
        /// The four int arguments are forwarded unchanged, and this method does not check their
        /// values.
        /// </summary>
        public List<SocketDevices> GetSocketDevicesForMainFrameExport(List<string> deviceIds, int aplCodeUdfNum, int rateCodeUdfNum, int noDialsUdfNum, int statusCodeUdfNum)
        {
            return repository.GetSocketDevicesForMainFrameExport(deviceIds, aplCodeUdfNum, rateCodeUdfNum, noDialsUdfNum, statusCodeUdfNum);
        }

        /// <summary>
        /// Returns one entry for socketId, unlike the list lookups around it.
        /// </summary>
        public SocketDevices GetActive(string socketId)
        {
            return repository.GetActive(socketId);
        }

        public List<SocketDevices> GetSocketByIdDevice(List<string> devices)
        {
            return repository.GetSocketByIdDevice(devices);
        }

        public List<SocketDevices> GetSocketDeviceByIdSocket(List<string> sockets)
        {
            return repository.GetSocketDeviceByIdSocket(sockets);
        }
    }
}
