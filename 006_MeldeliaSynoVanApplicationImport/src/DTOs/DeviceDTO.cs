/*
 * Carries a device as XML for import and export. String setters enforce length limits, and the
 * collection getters create their lists on demand. The parameterless constructor sets import
 * defaults, and the Device constructor fills a subset of fields from an entity. The implicit
 * operators route conversions through these. ToDevice builds a Device entity: it copies scalar
 * fields and replaces some nulls with empty strings, then each nested settings DTO writes into the
 * device through a ref method. It also copies user-defined fields by property name, converts
 * protocol settings and variables, seeds LastRead and finishes with SetDefaultValidSettings.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Security;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Application.ImportExport.Core.DTOs
{
    [XmlRoot("DeviceType", Namespace = "", IsNullable = false)]
    [KnownType(typeof(DeviceVariableDTO))]
    [KnownType(typeof(LocationDTO))]
    [KnownType(typeof(PSDeviceType))]
    [KnownType(typeof(DSTSettingsDTO))]
    [KnownType(typeof(TimeSyncSettingsDTO))]
    [KnownType(typeof(ClientDTO))]
    [KnownType(typeof(PSDeviceCategory))]
    [KnownType(typeof(UserDefinedFieldsDTO))]
    [KnownType(typeof(ModemStringDTO))]
    [KnownType(typeof(ReadingDTO))]
    [KnownType(typeof(ConnectionSettingsDTO))]
    public class DeviceDTO
    {
        #region "Properties"
        [XmlAttribute("DeviceId")]
        public String DeviceId
        {
            get { return deviceId; }
            set
            {
                // Values over 50 characters throw ArgumentException. A null value throws
                // NullReferenceException on .Length, because the length is read before anything is
                // stored.
                if (value.Length > 50) { throw new ArgumentException("Length is greater than supported : 50", "DeviceId"); }
                deviceId = value;
            }
        }
        [XmlAttribute("SecondDeviceId")]
        public String DeviceId2
        {
            get { return deviceId2; }
            set
            {
                if (value.Length > 50) { throw new ArgumentException("Length is greater than supported : 50", "DeviceId2"); }
                deviceId2 = value;
            }
        }
        /// <summary>
        /// Kept out of the XML, so an imported device keeps the constructor value of 1 unless code
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public short STATUS
        {
            get;
            set;
        }
        [XmlAttribute("Password")]
        public String Password { get; set; }
        [XmlAttribute("AreaCode")]
        public String AreaCode { get; set; }
        [XmlAttribute("NumberOfIntervals")]
        public short NoIntervals { get; set; }
        [XmlAttribute("Resolution")]
        public short Resolution { get; set; }
        [XmlAttribute("MasterDeviceId")]
        public String MasterId { get; set; }
        [XmlAttribute("ClientId")]
        public String ClientId
        {
            get { return clientId; }
            set
            {
                if (value.Length > 50) { throw new ArgumentException("Length is greater than supported : 50", "ClientId"); }
                clientId = value;
            }
        }
        [XmlAttribute("Description")]
        public String Description
        {
            get { return description; }
            set
            {
                // The limit is 100 characters here, unlike the 50 used for ids; a null value
                // throws as in the other checked setters.
                if (value.Length > 100) { throw new ArgumentException("Length is greater than supported : 100", "Description"); }
                description = value;
            }
        }

        /// <summary>
        /// This property has no Xml attribute, so XmlSerializer writes it as an element with the
        /// property name. The getter never returns null; assigning null only makes the next read
        /// create a new empty list.
        /// </summary>
        public List<DeviceProtocolSettingDTO> ProtocolSettingsDTO
        {
            get
            {
                if (protocolSettingsDTO == null)
                {
                    protocolSettingsDTO = new List<DeviceProtocolSettingDTO>();
                }

                return protocolSettingsDTO;
            }
            set
            {
                protocolSettingsDTO = value;
            }
        }
        [XmlAttribute("Comments")]
        public String Comments { get; set; }
        [XmlAttribute("Owner")]
        public String Owner { get; set; }
        [XmlAttribute("Domain")]
        public String Domain { get; set; }
        [XmlAttribute("MustVerifyId")]
        public bool VerifyId { get; set; }
        [XmlAttribute("CommAddress")]
        public String CommAddress
        {
            get { return commAddress; }
            set
            {
                // CommAddress allows at most 10 characters, so a longer address in the XML fails
                // the whole deserialization with ArgumentException.
                if (value.Length > 10) { throw new ArgumentException("Length is greater than supported : 10", "CommAddress"); }
                commAddress = value;
            }
        }
        [XmlAttribute("SerialNo")]
        public String SerialNo
        {
            get { return serialNo; }
            set
            {
                // SerialNo allows at most 30 characters.
                if (value.Length > 30) { throw new ArgumentException("Length is greater than supported : 30", "SerialNo"); }
                serialNo = value;
            }
        }
        /// <summary>
        /// CallReceptionTime and Flag have no Xml attribute, so XmlSerializer treats them as child
        /// elements named after the properties.
        /// </summary>
        public Nullable<int> CallReceptionTime { get; set; }
        public String Flag { get; set; }

        /// <summary>
        /// When this is null, ToDevice's DeviceCategory.ToString() yields an empty string, because
        /// that is what Nullable&lt;T&gt;.ToString gives without a value.
        /// </summary>
        [XmlElement("DeviceCategory")]
        public PSDeviceCategory? DeviceCategory { get; set; }

        [XmlElement("LicenseCategory")]
        public PSLicenseType LicenseCategory { get; set; }

        [XmlAttribute ("AccountNo")]
        public String AccountNo { get; set; }
        [XmlAttribute("SubType")]
        public String SubType { get; set; }
        [XmlElement("InstallationDate", IsNullable = true)]
        public DateTime? InstallationDate { get; set; }
        [XmlAttribute("IsDeviceUpdated")]
        public bool IsDeviceUpdated { get; set; }
        [XmlAttribute("Mail")]
        public String Email { get; set; }
        [XmlAttribute("UserGroupId")]
        public int UserGroupId { get; set; }
        [XmlAttribute("MustDelete")]
        public bool MustDelete { get; set; }
        /// <summary>
        /// The property's name and type are both DateTime, so DateTime.Now inside this class still
        /// binds to the static member of the type.
        /// </summary>
        [XmlAttribute("LastReadDate")]
        public DateTime DateTime { get; set; }
        [XmlAttribute("UTCLastReadDate")]
        public DateTime UTCDateTime { get; set; }
        [XmlElement("UserDefinedFields", IsNullable = true)]
        public UserDefinedFieldsDTO UserDefinedFields { get; set; }
        [XmlElement("TensionLevelSettings", IsNullable = true)]
        public TensionLevelSettingsDTO TensionLevelSettings { get; set; }
        [XmlElement("TimeSyncSettings")]
        public TimeSyncSettingsDTO TimeSync { get; set; }
        [XmlElement("DstSettings", IsNullable = true)]
        public DSTSettingsDTO DstSettings { get; set; }
        [XmlElement("Location", IsNullable = true)]
        public LocationDTO Location { get; set; }
        [XmlElement("ConnectionSettings", IsNullable = true)]
        public ConnectionSettingsDTO ConnectionSettings { get; set; }
        [XmlElement("ModemString", IsNullable = true)]
        public ModemStringDTO ModemString { get; set; }
        [XmlElement("Client", IsNullable = true)]
        public ClientDTO Client { get; set; }

        /// <summary>
        /// As with ProtocolSettingsDTO, the getter replaces a null list with a new empty one.
        /// ToDevice relies on this before reading the backing field directly.
        /// </summary>
        [XmlElement("Variables", IsNullable = true)]
        public List<DeviceVariableDTO> Variables
        {
            get
            {
                if (variables == null)
                {
                    variables = new List<DeviceVariableDTO>();
                }

                return variables;
            }
            set
            {
                variables = value;
            }

        }

        /// <summary>
        /// Lazily created. ToDevice can append a default entry here when the list is empty and
        /// ConnectionSettings is present.
        /// </summary>
        [XmlElement("PortGroups", IsNullable = true)]
        public List<MeterPortGroupsAssignmentDTO> PortGroups
        {
            get
            {
                if (portGroups == null)
                {
                    portGroups = new List<MeterPortGroupsAssignmentDTO>();
                }

                return portGroups;
            }
            set
            {
                portGroups = value;
            }
        }

        /// <summary>
        /// SocketId, MustUpdate and ReadingsIgnored are marked XmlIgnore, so they hold runtime
        /// state only and never come from or go to the XML.
        /// </summary>
        [XmlIgnore]
        public String SocketId
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool MustUpdate { get; set; }

        [XmlIgnore]
        public bool ReadingsIgnored { get; set; }
        
        [XmlElement("DeviceType", IsNullable = false)]
        public PSDeviceType DeviceType { get; set; }
        [XmlElement("Readings", IsNullable = true)]
        public List<ReadingDTO> Readings { get; set; }

        #endregion

        #region "Constructor"

        /// <summary>
        /// These are the defaults an imported record starts with before the XML fills it. TimeSync,
        /// ConnectionSettings, UserDefinedFields and Location get fresh objects, so ToDevice's
        /// steps for them run even when the XML omits them. DstSettings and TensionLevelSettings
        /// stay null, so their steps are skipped unless the XML supplies them. Password starts as
        /// the PSEncoder encoding of a fixed seed.
        /// </summary>
        public DeviceDTO()
        {
            Readings = new List<ReadingDTO>();
            CallReceptionTime = null;
            Password = PSEncoder.Encript("#0", 30);
            Owner = "UNKNOWN_OWNERX";
            this.Domain = "UNKNOWN_DOMAINX";
            DeviceCategory = PSDeviceCategory.Energy; 
            VerifyId = true;
            Resolution = 1;
            TimeSync = new TimeSyncSettingsDTO();
            ConnectionSettings = new ConnectionSettingsDTO();
            UserGroupId = 1;
            UserDefinedFields = new UserDefinedFieldsDTO();
            NoIntervals = 1;
            MustUpdate = true;
            STATUS = 1;
            ReadingsIgnored = false;
            Location = new LocationDTO();

        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so properties not set here
        /// keep type defaults; for example Password and TimeSync stay null. Enum.Parse throws if
        /// DeviceTypeId is neither a PSDeviceType name nor a numeric value. The DeviceId and
        /// ClientId setters throw on null or oversize values.
        /// </summary>
        public DeviceDTO(Device device)
        {
            //Setting main device information
            DeviceId = device.DeviceId;
            
            ConnectionSettings = new ConnectionSettingsDTO(device);
            Client = new ClientDTO()
            {
                ClientId = device.ClientId,
                Description = device.ClientId
            };
            AccountNo = device.AccountNo;
            ClientId = device.ClientId;
            Description = device.Description;
            DeviceType = (PSDeviceType)Enum.Parse(typeof(PSDeviceType), device.DeviceTypeId);
            Location = new LocationDTO(device);
            UserDefinedFields = new UserDefinedFieldsDTO(device.DeviceUserDefinedFields);
            STATUS = device.STATUS;
        }
        #endregion

        #region "Casting Methods"

        /// <summary>
        /// Lets a DeviceDTO be assigned where a Device is expected, running the full ToDevice
        /// mapping. A null DTO throws NullReferenceException.
        /// </summary>
        public static implicit operator Device(DeviceDTO deviceDTO)
        {
            return deviceDTO.ToDevice();
        }

        public static implicit operator DeviceDTO(Device device)
        {
            return new DeviceDTO(device);
        }
        #endregion

        #region "Aux Funcs"
        public Device ToDevice()
        {
            // Resolved once because the initializer uses both the type and its Description.
            var deviceType = DeviceHelper.GetDeviceTypeFromType(DeviceType);

            // Optional text fields are mapped to String.Empty instead of null. Location is
            // dereferenced here without a check. GPS values use the invariant culture, so 40.5
            // becomes "40.5" on any machine. VerifyId true becomes 1. EnableCutReconnect starts as
            // "No" and changes only in the next block.
            Device device = new Device()
            {
                AccountNo = AccountNo,
                AreaCode = AreaCode,
                CallReceptionTime = CallReceptionTime,
                ClientId = ClientId,
                CommAddress = CommAddress,
                Comments = (Comments == null ? String.Empty : Comments),
                Description = Description,
                DeviceId = DeviceId,
                DeviceId2 = (DeviceId2 == null ? String.Empty : DeviceId2),
                DeviceType = deviceType,
                DeviceTypeDescription = deviceType.Description,
                Domain = (this.Domain == null ? String.Empty : this.Domain),
                Email = (Email == null ? String.Empty : Email),
                InstallationDate = InstallationDate,
                IsDeviceUpdated = DeviceHelper.GetDeviceUpdatedBool(IsDeviceUpdated),
                Master = MasterId,
                NoIntervals = NoIntervals,
                Owner = Owner,
                Password = Password,
                Resolution = Resolution,
                SerialNo = SerialNo,
                SubType = (SubType == null ? String.Empty : SubType),
                Type = "CNI",
                UserGroupId = UserGroupId,
                VerifyId = Convert.ToInt16(VerifyId),
                DeviceCategory = DeviceCategory.ToString(),
                LocationAddress1 = (Location.LocationAddress1 == null ? String.Empty : Location.LocationAddress1),
                GPSLatitude = (Location.GPSLatitude.HasValue == true) ? Location.GPSLatitude.Value.ToString(CultureInfo.InvariantCulture) : null,
                GPSLongitude = (Location.GPSLongitude.HasValue == true) ? Location.GPSLongitude.Value.ToString(CultureInfo.InvariantCulture) : null,
                STATUS = STATUS,
                EnableCutReconnect = "No"
            };

            // When there is no IPPhone, the serial line settings (baud, parity, data bits, stop
            // bit) are packed into device.Setting before the communication settings are assigned.
            // Otherwise the IP settings are assigned.
            if (ConnectionSettings != null)
            {
                device.EnableCutReconnect = "Yes";
                if (ConnectionSettings.IPPhone == null)
                {
                    device.Setting = ConnectionSettingsHelper.GetSettingsString(ConnectionSettings.BaudRate, ConnectionSettings.Parity, ConnectionSettings.DataBits, ConnectionSettings.StopBit);
                    ConnectionSettings.AssignDeviceCommunicationSettings(ref device);
                }
                else
                {
                    ConnectionSettings.AssignDeviceSettings(ref device);
                }

                //Add default port Group
                if (PortGroups == null || PortGroups.Count == 0)
                {
                    // This runs only inside the ConnectionSettings block, because
                    // SetDefaultPortGroup reads ConnectionSettings.
                    SetDefaultPortGroup();
                }
            }

            // Each nested DTO writes its own fields into the device through a ref method, in this
            // order: DST, location, time sync, tension level.
            if (DstSettings != null)
            {
                DstSettings.AssignDstValues(ref device);
            }

            if (Location != null)
            {
                Location.AssignLocationValues(ref device);
            }

            if (TimeSync != null)
            {
                TimeSync.AssignTimeSynSettingValues(ref device);
            }

            if (TensionLevelSettings != null)
            {
                TensionLevelSettings.AssignTensionLevelValues(ref device);
            }

            // Reflection copies each public property of UserDefinedFieldsDTO onto the
            // DeviceUserDefinedFields property of the same name. Names without a match are
            // skipped. SetValue throws if a matched pair has types that cannot be assigned.
            if (UserDefinedFields != null)
            {
                device.DeviceUserDefinedFields = new DeviceUserDefinedFields();
                device.DeviceUserDefinedFields.DeviceId = DeviceId;
                //Get all UserDefinedProperties
                foreach (var prop in UserDefinedFields.GetType().GetProperties())
                {
                    //Get the matched prop name in the other object
                    var matchedProp = device.DeviceUserDefinedFields.GetType().GetProperty(prop.Name);
                    if (matchedProp != null)
                    {
                        //Assign the property value to the new object
                        matchedProp.SetValue(device.DeviceUserDefinedFields, prop.GetValue(UserDefinedFields, null), null);
                    }
                }
            }

            if (ProtocolSettingsDTO != null)
            {
                foreach (DeviceProtocolSettingDTO deviceProtocolSettingsDTO in ProtocolSettingsDTO)
                {
                    // The cast goes through DeviceProtocolSettingDTO's implicit operator, which
                    // calls ToDeviceProtocolSetting.
                    DeviceProtocolSetting deviceProtSettings = (DeviceProtocolSetting)deviceProtocolSettingsDTO;
                    device.ProtocolSettings.Add(deviceProtSettings);
                }
            }

            if (Variables != null)
            {
                // This reads the backing field directly. The Variables getter call in the check
                // above is what guarantees the field is not null here.
                foreach (DeviceVariableDTO variabledto in variables)
                {
                    DeviceVariable var = (DeviceVariable)variabledto;
                    device.DeviceVariables.Add(var);

                    //Only needs to set true for the flag of Added for Computed and Virtual
                    if (var.VariableType == PSVarType.FormulatedVariable ||
                        var.VariableType == PSVarType.VirtualVariable)
                    {
                        var.ChangeTracker.AcceptChanges();
                    }
                }
            }

            // Every last-read timestamp, the UTC ones included, is set to midnight of the current
            // local date minus ten years. Any reading newer than that counts as unread.
            device.LastRead = new LastRead();
            device.LastRead.DateTime = DateTime.Now.Date.AddYears(-10);
            device.LastRead.DeviceId = deviceId;
            device.LastRead.LastEventDatetime = DateTime.Now.Date.AddYears(-10);
            device.LastRead.LastRegisterDatetime = DateTime.Now.Date.AddYears(-10);
            device.LastRead.LastLoadProfileUTCDateTime = DateTime.Now.Date.AddYears(-10);
            device.LastRead.LastRegisterUTCDateTime = DateTime.Now.Date.AddYears(-10);
            device.LastRead.LastEventUTCDateTime = DateTime.Now.Date.AddYears(-10);

            // This runs last so it sees every value assigned above.
            device.SetDefaultValidSettings();      

            return device;
        }

        /// <summary>
        /// Sets the default port group according with the communications protocol.
        /// The Direct port group is for Direct Protocol
        /// The Telephone port group is for modem PSTN with CNI Protocol
        /// The All workstations port group is for ethernet with CNI Protocol.
        /// </summary>
        private void SetDefaultPortGroup()
        {
            // These connection types select the telephone group even when an IPPhone is also set,
            // because they are tested first.
            List<PSConnectionType> TelephonePortGroupConnTypes = new List<PSConnectionType>
            {
                PSConnectionType.PSTN, PSConnectionType.GSM, PSConnectionType.GPRS
            };

            // If PortGroups were null, its getter would already return a new list, so this line
            // leaves the existing list in place.
            PortGroups = PortGroups ?? new List<MeterPortGroupsAssignmentDTO>();

            // if it is an modem PSTN with CNI Protocol
            if (TelephonePortGroupConnTypes.Contains(this.ConnectionSettings.ConnectionType))
            {
                // Only the telephone group gets a modem string id, "Default".
                PortGroups.Add(new MeterPortGroupsAssignmentDTO()
                {
                    Noins = deviceId,
                    PortGroupId = "Telephone port group",
                    IdModemStr = "Default"
                });
            }
            else if (!String.IsNullOrEmpty(this.ConnectionSettings.IPPhone))
            {
                PortGroups.Add(new MeterPortGroupsAssignmentDTO()
                {
                    Noins = deviceId,
                    PortGroupId = "All workstations"
                });
            }
            else if (this.ConnectionSettings.ConnectionType == PSConnectionType.Direct)
            {
                PortGroups.Add(new MeterPortGroupsAssignmentDTO()
                {
                    Noins = deviceId,
                    PortGroupId = "Direct port group"
                });
            }
        }




        #endregion
        #region "private fields"
        /// <summary>
        /// These backing fields hold the values for the length-checked and lazily created
        /// properties above.
        /// </summary>
        private String deviceId;
        private String deviceId2;
        private String description;
        private String clientId;
        private String commAddress;
        private String serialNo;
        /// <summary>
        /// XmlSerializer works through the public properties, not these fields, so [NonSerialized]
        /// does not keep the lists out of the XML.
        /// </summary>
        [NonSerialized]
        private List<DeviceVariableDTO> variables;
        [NonSerialized]
        private List<MeterPortGroupsAssignmentDTO> portGroups;
        [NonSerialized]
        private List<DeviceProtocolSettingDTO> protocolSettingsDTO;
        #endregion
    }


}
