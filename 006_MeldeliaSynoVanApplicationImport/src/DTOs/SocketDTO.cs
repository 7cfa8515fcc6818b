/*
 * Describes a socket with its device assignments and user-defined fields for XML, and builds a
 * Socket entity from that description. ToSocket first copies the plain fields, then copies
 * user-defined values by matching property names through reflection, and finally converts each
 * SocketDeviceDTO to SocketDevices through its implicit operator and adds it to the entity. The
 * location, GPS and two update flags are ignored by XML and only carry values set in code.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [Serializable]
    [XmlRoot("SocketType", Namespace = "", IsNullable = false)]
    [KnownType(typeof(SocketDeviceDTO))]
    [KnownType(typeof(UserDefinedFieldsDTO))]
    public class SocketDTO
    {
        /// <summary>
        /// Devices starts as an empty list because ToSocket loops over it and would throw on null.
        /// </summary>
        public SocketDTO()
        {
            Devices = new List<SocketDeviceDTO>();
        }
        public SocketDTO(Socket socket)
        {
            
        }

        public static implicit operator Socket(SocketDTO socketDTO)
        {
            return socketDTO.ToSocket();
        }
        public static implicit operator SocketDTO(Socket socket)
        {
            return new SocketDTO(socket);
        }
        public Socket ToSocket()
        {
            var socket = new Socket
            {
                ClientId = this.ClientId,
                Description = this.Description,
                SocketId = this.SocketId,
                InsertedDateTime = this.InsertedDateTime,
                LocationAddress1 = LocationAddress1,
                GPSLatitude = GPSLatitude,
                GPSLongitude = GPSLongitude,
            };
            if (UserDefinedFields != null)
            {
                // Each public property of the user-defined fields object is copied to the Socket
                // property of the same name when one exists, and names with no match are skipped
                // silently. If a matching property has no setter or cannot take a string, SetValue
                // throws.
                foreach (var propInfo in UserDefinedFields.GetType().GetProperties())
                {
                    PropertyInfo propertyInfo = socket.GetType().GetProperty(propInfo.Name);
                    if (propertyInfo != null)
                        propertyInfo.SetValue(socket, propInfo.GetValue(UserDefinedFields, null), null);
                }
            }
            foreach (var device in Devices)
            {               
                // Each entry goes through the implicit conversion, so an entry whose Device is
                // null throws here.
                socket.SocketDevices.Add(device);
            }

            return socket;
        }
        [XmlAttribute("SocketId")]
        public string SocketId { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("ClientId")]
        public string ClientId { get; set; }
        [XmlElement("UserDefinedFields", IsNullable = true)]
        public UserDefinedFieldsDTO UserDefinedFields { get; set; }        
        [XmlElement("Devices", IsNullable = true)]
        public List<SocketDeviceDTO> Devices { get; set; }
        /// <summary>
        /// Written as a child element; when the element is missing, the property keeps
        /// DateTime.MinValue.
        /// </summary>
        [XmlElement("InsertedDateTime")]
        public DateTime InsertedDateTime { get; set; }
                
        [XmlIgnore]
        public string LocationAddress1 { get; set; }
        [XmlIgnore]
        public string GPSLatitude { get; set; }
        [XmlIgnore]
        public string GPSLongitude { get; set; }
        [XmlIgnore]
        public bool JustUpdate { get; set; }
        [XmlIgnore]
        public bool JustUpdateStartDate { get; set; }
        
    }
}
