/*
 * Service over the socket repository that forwards each call unchanged. The only change it makes
 * is to give the three-argument GetSocketByField an empty exclusion list. The list read
 * materializes GetAll with ToList. Add, remove, modify, the list insert and several lookups wrap
 * the call in a try that only rethrows, and the other methods have no try, so in every case
 * repository exceptions reach the caller. No method here calls Commit or logs.
 */
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Domain.Core;

namespace Meldelia.SynoVan.Domain.MainModule
{
    public class SocketService : ISocketService
    {
        private ISocketRepository repository;
        private ITraceManager traceManager;

        public SocketService(ISocketRepository repository, ITraceManager traceManager)
        {
            this.repository = repository;
            this.traceManager = traceManager;
        }

        public List<Socket> GetSockets()
        {

            return repository.GetAll().ToList();

        }

        public void AddSocket(Socket socket)
        {
            try
            {
                repository.Add(socket);
            }
            catch
            {
                throw;
            }

        }
        public void RemoveSocket(Socket socket)
        {
            try
            {
                repository.Remove(socket);
            }
            catch
            {
                throw;
            }
        }
        public Socket GetSocketById(string socketId)
        {
            try
            {
                return repository.GetSocketById(socketId);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// No try block here, unlike AddSockets below. This variant calls the separate repository
        /// method AddItemsMeterSync and returns its bool as is.
        /// </summary>
        public bool AddSocketsMeterSync(List<Socket> sockets)
        {
            return repository.AddItemsMeterSync(sockets);
        }

        public void ModifySocket(Socket socket)
        {

            try
            {
                repository.Modify(socket);

            }
            catch
            {
                throw;
            }

        }

        public bool AddSockets(List<Socket> sockets)
        {
            try
            {
                return repository.AddItems(sockets);
            }
            catch
            {
                throw;
            }
        }

        public Socket GetSocketForImport(string socketId)
        {
            return repository.GetSocketForImport(socketId);
        }

        public List<Socket> GetSocketByField(string field, string orderbyValue, string filterValue, List<string> exceptSockets)
        {
            return repository.GetSocketByField(field, orderbyValue, filterValue, exceptSockets);
        }

        /// <summary>
        /// Overload that passes a new empty exclusion list, so the four-argument query runs with no
        /// sockets excluded.
        /// </summary>
        public List<Socket> GetSocketByField(string field, string orderbyValue, string filterValue)
        {
            return repository.GetSocketByField(field, orderbyValue, filterValue, new List<string>());
        }
        public List<Socket> GetSocketsforImport(List<string> socketIds)
        {
            try
            {
                return repository.GetSocketsforImport(socketIds);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Direct repository call with no handling and no commit here.
        /// </summary>
        public void CleanSocketDevices()
        {
            repository.CleanSocketDevices();
        }

        /// <summary>
        /// Looks up by nCuenta, with exceptions rethrown unchanged.
        /// </summary>
        public Socket GetSocketByNcuenta(string nCuenta)
        {
            try
            {
                return repository.GetSocketByNcuenta(nCuenta);
            }
            catch
            {
                throw;
            }
        }
    }
}
