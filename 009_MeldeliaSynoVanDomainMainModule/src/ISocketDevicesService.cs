/*
 * Declares SocketDevices operations for callers: read all, single and batch add, modify and
 * remove. Its query members match ISocketDevicesRepository signature for signature, including the
 * active lookup by socket id and the list-keyed queries by device or socket.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;

    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface ISocketDevicesService
    {
        List<SocketDevices> GetSocketDevices();
        void AddSocketDevice(SocketDevices socketDevice);
        /// <summary>
        /// Only the batch add returns a bool. The single-item add, modify and remove members return
        /// nothing.
        /// </summary>
        bool AddSocketDevices(List<SocketDevices> socketDevices);
        void ModifySocketDevice(SocketDevices socketDevice);
        void RemoveSocketDevice(SocketDevices socketDevice);
        List<SocketDevices> GetSocketDevicesFromDevices(List<string> deviceIds, List<string> socketIds);
        /// <summary>
        /// Same four int field numbers as the repository member of this name.
        /// </summary>
        List<SocketDevices> GetSocketDevicesForMainFrameExport(List<string> deviceIds, int aplCodeUdfNum, int rateCodeUdfNum, int noDialsUdfNum, int statusCodeUdfNum);
        SocketDevices GetActive(string socketId);

        List<SocketDevices> GetSocketByIdDevice(List<string> devices);
        List<SocketDevices> GetSocketDeviceByIdSocket(List<string> sockets);
    }

}
