/*
 * Turns imported SocketDTOs into entities for saving. MapSocket asks ISocketService for the
 * sockets that already exist for the incoming ids and builds new Socket entities only for the
 * rest. MapSocketDevice builds one socket-to-device link per DTO from that DTO's first device. The
 * two lists are independent; neither method saves anything.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    public static class SocketMapper
    {

        public static List<Socket> MapSocket(List<SocketDTO> socketsDTO)
        {
            List<Socket> sockets = new List<Socket>();
            List<Socket> dbSockets = new List<Socket>();
            Socket socket;

            // All incoming ids are sent in one query, so the existing sockets are fetched once and
            // not per DTO.
            List<string> socketIds = socketsDTO.Select(s => s.SocketId).ToList();

            dbSockets = IoCFactory.Resolve<ISocketService>().GetSocketsforImport(socketIds);

            foreach (SocketDTO s in socketsDTO)
            {
                // This match is exact and case-sensitive, unlike SocketComparer. "S1" and "s1" are
                // treated as different here. Duplicate DTOs that are not yet stored each produce a
                // Socket.
                if (dbSockets.Where(se => se.SocketId == s.SocketId).Count() == 0)
                {
                    // Only the id, client, description and four user-defined fields are copied.
                    // The insertion time is the local clock at mapping time.
                    socket = new Socket()
                    {
                        SocketId = s.SocketId,
                        ClientId = s.ClientId,
                        Description = s.Description,
                        UserDefined01 = s.UserDefinedFields.UserDefined01,
                        UserDefined30 = s.UserDefinedFields.UserDefined30,
                        UserDefined31 = s.UserDefinedFields.UserDefined31,
                        UserDefined32 = s.UserDefinedFields.UserDefined32,
                        InsertedDateTime = DateTime.Now

                    };

                    sockets.Add(socket);
                }
            }

            return sockets;
        }

        public static List<SocketDevices> MapSocketDevice(List<SocketDTO> socket)
        {
            List<SocketDevices> sockdevs = new List<SocketDevices>();
            SocketDevices sockdev;

            foreach (SocketDTO s in socket)
            {
                // Only Devices[0] is used. A DTO with an empty Devices list throws. StartDate
                // comes from that first assignment.
                sockdev = new SocketDevices()
                {
                    DeviceId = s.Devices[0].Device.DeviceId,
                    SocketId = s.SocketId,
                    StartDate = s.Devices[0].StartDate,
                    DeviceTypeId = s.Devices[0].Device.DeviceType.ToString()

                };

                sockdevs.Add(sockdev);
            }
            return sockdevs;
        }

    }
}
