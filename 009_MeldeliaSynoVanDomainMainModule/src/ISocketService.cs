/*
 * Declares Socket operations for callers. Most of its queries share signatures with
 * ISocketRepository, alongside add, modify and remove members for one socket or a batch.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface ISocketService
    {
        List<Socket> GetSockets();
        List<Socket> GetSocketByField(string field, string orderbyValue, string filterValue, List<string> exceptSockets);
        /// <summary>
        /// Overload without the exceptSockets list. The four-argument form above matches the
        /// repository signature.
        /// </summary>
        List<Socket> GetSocketByField(string field, string orderbyValue, string filterValue);
        void AddSocket(Socket socket);
        bool AddSockets(List<Socket> sockets);
        /// <summary>
        /// A separate bool-returning batch add for meter sync, alongside the plain AddSockets.
        /// </summary>
        bool AddSocketsMeterSync(List<Socket> sockets);
        void ModifySocket(Socket socket);
        void RemoveSocket(Socket socket);
        Socket GetSocketById(string socketId);
        Socket GetSocketByNcuenta(string nCuenta);
        Socket GetSocketForImport(string socketId);
        List<Socket> GetSocketsforImport(List<string> socketIds);
        void CleanSocketDevices();
    }

}
