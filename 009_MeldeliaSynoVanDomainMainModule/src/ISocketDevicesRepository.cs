/*
 * Declares storage for SocketDevices entities on top of the generic repository and unit-of-work
 * members. The added queries take lists of device ids, socket ids or both. One lookup returns the
 * active link for a single socket.
 */
namespace Meldelia.SynoVan.Domain.MainModule
{
    using System.Collections.Generic;

    using Meldelia.SynoVan.Domain.Core;
    using Meldelia.SynoVan.Domain.MainModule.Entities;

    public interface ISocketDevicesRepository : IRepository<SocketDevices>, IUnitOfWork
    {
        List<SocketDevices> GetSocketDevicesFromDevices(List<string> deviceIds, List<string> socketIds);
        SocketDevices GetActive(string socketId);
        List<SocketDevices> GetSocketByIdDevice(List<string> devices);
        List<SocketDevices> GetSocketDeviceByIdSocket(List<string> sockets);
        /// <summary>
        /// Besides device ids, takes four int numbers, named for apl code, rate code, no dials and
        /// status code.
        /// </summary>
        List<SocketDevices> GetSocketDevicesForMainFrameExport(List<string> deviceIds, int aplCodeUdfNum, int rateCodeUdfNum, int noDialsUdfNum, int statusCodeUdfNum);
    }
}
