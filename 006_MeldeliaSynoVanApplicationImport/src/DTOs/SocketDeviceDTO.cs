/*
 * Links a device to a socket for a date range in XML, and converts implicitly to the SocketDevices
 * entity. The conversion takes the device id from the nested Device, resolves the device type id
 * through DeviceHelper from DeviceType, and copies the start date.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]   
    [KnownType(typeof(DeviceDTO))]
    public class SocketDeviceDTO
    {
        [XmlElement("Device", IsNullable = false)]
        public DeviceDTO Device { get; set; }
        [XmlAttribute("StartDate")]
        public DateTime StartDate { get; set; }
        [XmlAttribute("EndDate")]
        public DateTime EndDate { get; set; }
        [XmlElement("DeviceType", IsNullable = false)]
        public PSDeviceType DeviceType { get; set; }

        public static implicit operator SocketDevices(SocketDeviceDTO deviceSocketDTO)
        {
            return deviceSocketDTO.ToSocketDevices();
        }
        public SocketDevices ToSocketDevices()
        {
            var socketDevice = new SocketDevices
            {
                DeviceId = Device.DeviceId,
                StartDate = StartDate,
                DeviceTypeId = DeviceHelper.GetDeviceTypeFromType(DeviceType).DeviceTypeId,
            };
            // An EndDate left at default(DateTime), as when the attribute is missing, is not
            // copied, so the entity keeps its own EndDate value.
            if (EndDate != default(DateTime))
                socketDevice.EndDate = EndDate;

            return socketDevice;
        }
    }
}
