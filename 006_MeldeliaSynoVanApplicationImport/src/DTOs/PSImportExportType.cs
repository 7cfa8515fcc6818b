/*
 * Root container of an import or export batch: sockets, devices, readings, device programs and
 * call schedules, plus a TotalItems count that nothing here computes. Each list is marked
 * XmlElement, so XmlSerializer writes its items as repeated elements named after the list directly
 * under the root, with no wrapping element.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    [KnownType(typeof(SocketDTO))]
    [KnownType(typeof(ReadingDTO))]
    [KnownType(typeof(CallScheduleDTO))]
    [KnownType(typeof(DeviceDTO))]
    public class PSImportExportType
    {
        /// <summary>
        /// Four lists start empty. DevicePrograms is not created here and stays null until a list
        /// is assigned to it.
        /// </summary>
        public PSImportExportType()
        {
            Sockets = new List<SocketDTO>();
            Devices = new List<DeviceDTO>();
            Readings = new List<ReadingDTO>();
            CallSchedules = new List<CallScheduleDTO>();
            TotalItems = 0;            
        }
      
        [XmlElement("Sockets", IsNullable = true)]
        public List<SocketDTO> Sockets { get; set; }
        [XmlElement("Devices", IsNullable = true)]
        public List<DeviceDTO> Devices { get; set; }
        [XmlElement("Readings", IsNullable = true)]
        public List<ReadingDTO> Readings { get; set; }
        [XmlElement("DevicePrograms", IsNullable = true)]
        public List<DeviceProgramDTO> DevicePrograms { get; set; }
        [XmlElement("CallSchedules", IsNullable = true)]
        public List<CallScheduleDTO> CallSchedules { get; set; }        
        public int TotalItems { get; set; }
    }
}
