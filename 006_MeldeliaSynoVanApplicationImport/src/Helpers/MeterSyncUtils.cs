/*
 * Builds a SocketDTO holding one SocketDeviceDTO from a DeviceDTO and two date strings in yyyyMMdd
 * form, and parses those strings. MapSocket copies the id and location, turns the strings into a
 * start date and an adjusted end date, and writes the socket id back onto the device. Any failure
 * while mapping is traced with code 10007 and returns null instead of throwing. The class also
 * exposes the machine name and a column-count constant.
 */
using System;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System.Globalization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    /// <summary>
    /// Util class with common functionalities for device readings
    /// </summary>
    public static class MeterSyncUtils
    {
        /// <summary>
        /// A null already typed as double?.
        /// </summary>
        public static readonly double? NullDouble = null;

        /// <summary>
        /// Transform a device DTO in a Socket DTO.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="traceManager"></param>
        /// <returns>if mapping fails, trace an exception and return null</returns>
        public static SocketDTO MapSocket(DeviceDTO device, string startDateStr, string endDateStr, ITraceManager traceManager)
        {
            SocketDTO socket;

            try
            {
                // The socket id and description both take the device id. Coordinates are written
                // in invariant culture, so they always use a decimal point, and missing ones stay
                // null. A null Location throws inside the try, which makes the method return null.
                socket = new SocketDTO()
                {
                    SocketId = device.DeviceId,
                    Description = device.DeviceId,
                    ClientId = device.ClientId,
                    LocationAddress1 = device.Location.LocationAddress1,
                    GPSLatitude = device.Location.GPSLatitude.HasValue ? device.Location.GPSLatitude.Value.ToString(CultureInfo.InvariantCulture) : null,
                    GPSLongitude = device.Location.GPSLongitude.HasValue ? device.Location.GPSLongitude.Value.ToString(CultureInfo.InvariantCulture) : null
                };

                var startDate = GetDate(startDateStr);
                var endDate = GetDate(endDateStr);

                // Only a parsed end date is adjusted; an empty string leaves DateTime's default
                // value, which is not after new DateTime(), so it is kept as is.
                if (endDate.CompareTo(new DateTime()) > 0)
                {
                    int intervals;
                    if (device.NoIntervals > 0)
                        intervals = device.NoIntervals;
                    else
                        intervals = 1;
                    // With NoIntervals 15, an end of day D at 00:00 becomes D at 23:45; with zero
                    // or fewer intervals, one minute is subtracted and the end becomes 23:59.
                    endDate = endDate.AddMinutes(-intervals).AddDays(1);
                }

                // The nested device carries only the id, along with the computed dates and the
                // source device type.
                var socketDevice = new SocketDeviceDTO()
                {
                    Device = new DeviceDTO() { DeviceId = device.DeviceId },
                    StartDate = startDate,
                    EndDate = endDate,
                    DeviceType = device.DeviceType
                };

                // This also writes the socket id back onto the caller's device object.
                device.SocketId = socket.SocketId;

                socket.Devices.Add(socketDevice);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10007, "Error mapping socket", ex));
                return null;
            }

            return socket;
        }

        /// <summary>
        /// Convert date string in DateTime format.
        /// </summary>
        /// <param name="strDate"></param>
        /// <returns></returns>
        public static DateTime GetDate(string strDate)
        {
            DateTime endDate = new DateTime();
            // Only eight digits in year, month, day order parse. Null or blank input gives
            // DateTime's default value, and any other text throws FormatException.
            if (!string.IsNullOrWhiteSpace(strDate))
                endDate = DateTime.ParseExact(strDate, "yyyyMMdd", CultureInfo.InvariantCulture);

            return endDate;
        }

        internal static string GetWorkstationName()
        {
            // Returns the NetBIOS name of the local computer.
            return Environment.MachineName;
        }

        public const int File_Columns = 13;
    }
}
