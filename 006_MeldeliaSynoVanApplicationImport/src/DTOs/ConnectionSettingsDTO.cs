/*
 * Holds how a device is reached (connection type, serial line parameters, control lines, timeouts
 * and address) and moves these values between the Device entity's text fields and typed
 * properties. The Device constructor parses the comma-separated Setting string and compares flag
 * strings with "Yes". AssignDeviceSettings writes the values back, rebuilding Setting only for the
 * connection types in its list, then hands the rest to AssignDeviceCommunicationSettings.
 * ConnectionTypeID is a string view of ConnectionType for XML.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [KnownType(typeof(PSDataBits))]
    [KnownType(typeof(PSBaudRate))]
    [KnownType(typeof(PSParity))]
    public class ConnectionSettingsDTO
    {
        /// <summary>
        /// These are the defaults for a connection not read from a device. The Device constructor
        /// does not call this one, so a device with an empty Setting gets the enum defaults for
        /// baud rate, parity and data bits and a stop bit of zero.
        /// </summary>
        public ConnectionSettingsDTO()
        {
            ConnectionType = PSConnectionType.Unknown;
            TimeOut = 1000;
            Tries = 5;
            DTR = true;
            RTS = true;
            CD = true;
            IPPhone = null;
            PingTimeOut = -1;
        }

        public ConnectionSettingsDTO(Device device)
        {
            if (!string.IsNullOrEmpty(device.Setting))
            {
                // Setting must hold at least four comma-separated parts, read in order as baud
                // rate, parity, data bits and stop bit. Fewer parts throw
                // IndexOutOfRangeException, a non-numeric fourth part makes Convert.ToInt16 throw
                // FormatException, and extra parts are ignored.
                string[] settings = device.Setting.Split(new[] {','});
                BaudRate = ConnectionSettingsHelper.GetBaudRateFromString(settings[0]);
                Parity = ConnectionSettingsHelper.GetParityFromString(settings[1]);
                DataBits = ConnectionSettingsHelper.GetDataBitsFromString(settings[2]);
                StopBit = System.Convert.ToInt16(settings[3]);
            }

            // A control-line flag is true only when its string is exactly "Yes"; any other value,
            // including null or a different letter case, gives false.
            CD = device.CD == "Yes";
            ConnectionType = ConnectionSettingsHelper.GetConnectionTypeFromString(device.ConnectionId);
            DeviceIP2N = device.IP2N;
            DTR = device.DTR == "Yes";
            IPPhone = device.Phone;
            PingTimeOut = (short) device.PingTimeOut;
            RTS = device.RTS == "Yes";
            TimeOut = (int) device.TimeOut;
            Tries = (short) device.Tries;
        }

        #region Properties
        
        [XmlAttribute(AttributeName = "ConnectionType")]
        public PSConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Both reads and writes go through ConnectionType, so this attribute and ConnectionType
        /// always describe the same value.
        /// </summary>
        [XmlAttribute(AttributeName = "ConnectionTypeID")]
        public string ConnectionTypeID
        {
            get { return ConnectionSettingsHelper.GetConnectionStringFromType(ConnectionType); }
            set { ConnectionType = ConnectionSettingsHelper.GetConnectionTypeFromString(value); }
        }

        [XmlAttribute(AttributeName = "Ip_Phone")]
        public string IPPhone { get; set; }
        
        [XmlAttribute(AttributeName = "BaudRate")]
        public PSBaudRate BaudRate { get; set; }
        
        [XmlAttribute(AttributeName = "DataBits")]
        public PSDataBits DataBits { get; set; }
        
        [XmlAttribute(AttributeName = "Parity")]
        public PSParity Parity { get; set; }
        
        [XmlAttribute(AttributeName = "StopBit")]
        public short StopBit { get; set; }
        
        [XmlAttribute(AttributeName = "DTR")]
        public bool DTR { get; set; }
        
        [XmlAttribute(AttributeName = "RTS")]
        public bool RTS { get; set; }
        
        [XmlAttribute(AttributeName = "CD")]
        public bool CD { get; set; }

        [XmlAttribute(AttributeName = "PingTimeOut")]
        public short PingTimeOut { get; set; }
        
        [XmlAttribute(AttributeName = "TimeOut")]
        public int TimeOut { get; set; }

        [XmlAttribute(AttributeName = "Tries")]
        public short Tries { get; set; }

        [XmlAttribute(AttributeName = "IP2N")]
        public string DeviceIP2N { get; set; }

        #endregion

        public void AssignDeviceSettings(ref Device device)
        {            
            // Setting is rebuilt from the serial properties only for these types. For any other
            // type, the device keeps its existing Setting string.
            var settingsConnectionTypeList = new[]
                                           {
                                               PSConnectionType.Tcp,
                                               PSConnectionType.SerialRadio,                                               
                                               PSConnectionType.SerialRadioBuster,                                               
                                               PSConnectionType.R900,                                               
                                               PSConnectionType.R900OneWay,
                                               PSConnectionType.R900Relay,                                               
                                               PSConnectionType.PSTCP90                
                                           };

            if (settingsConnectionTypeList.Contains(ConnectionType))
            {
                device.Setting = ConnectionSettingsHelper.GetSettingsString(BaudRate, Parity, DataBits, StopBit);
            }
            // This runs for every connection type after Setting is handled, so the remaining
            // communication fields are written even when Setting is left alone.
            AssignDeviceCommunicationSettings(ref device);            
        }

        /// <summary>
        /// Writes only the fields outside Setting, so it can be called alone to update a device
        /// without touching its Setting. Flags go back as strings through GetConnectionBoolString.
        /// </summary>
        public void AssignDeviceCommunicationSettings(ref Device device)
        {
            device.CD = ConnectionSettingsHelper.GetConnectionBoolString(CD);
            device.ConnectionId = ConnectionSettingsHelper.GetConnectionStringFromType(ConnectionType);
            device.IP2N = DeviceIP2N;
            device.DTR = ConnectionSettingsHelper.GetConnectionBoolString(DTR);
            device.Phone = IPPhone;
            device.PingTimeOut = PingTimeOut;
            device.RTS = ConnectionSettingsHelper.GetConnectionBoolString(RTS);
            device.TimeOut = TimeOut;
            device.Tries = Tries;           
        }     
    }
}
