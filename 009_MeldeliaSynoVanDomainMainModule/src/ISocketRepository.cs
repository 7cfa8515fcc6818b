/*
 * Declares storage for Socket entities. It adds lookups by socket id, by nCuenta and for import, a
 * field-based search, a socket-devices cleanup and a bool-returning batch add for meter sync.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface ISocketRepository : IRepository<Socket>, IUnitOfWork
    {
        Socket GetSocketById(string socketId);
        Socket GetSocketForImport(string socketId);
        Socket GetSocketByNcuenta(string nCuenta);
        /// <summary>
        /// Takes the field, an order-by value and a filter value as strings, plus a list of sockets
        /// to leave out.
        /// </summary>
        List<Socket> GetSocketByField(string field, string orderbyValue, string filterValue, List<string> exceptSockets);
        List<Socket> GetSocketsforImport(List<string> socketIds);
        void CleanSocketDevices();
        /// <summary>
        /// Returns a bool for a list of sockets.
        /// </summary>
        bool AddItemsMeterSync(List<Socket> sockets);
    }
}
