/*
 * Device is a self-tracking entity for one device record. Scalar setters report edits to its
 * ObjectChangeTracker and raise PropertyChanged, while navigation setters and collection handlers
 * keep both ends of each relationship in step. Every change runs from a setter into
 * OnPropertyChanged or a Fixup method, which record original values and collection additions and
 * removals on the tracker, and in many cases mark dropped dependents deleted. The tracker's
 * ObjectStateChanging event is shared: Device listens to it for its own deletion so it can clear
 * every relationship, and most child entities hang their HandleCascadeDelete on it. While the
 * serializer fills the object, IsDeserializing suspends relationship fixup, and afterwards
 * tracking is switched on. A few plain properties at the end sit outside all of this.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.Collections.Specialized;
    using Metadata;
    using Meldelia.SynoVan.Domain.Core.Entities;

/// <summary>
/// The KnownType list names the related entity types so DataContractSerializer can resolve them
/// wherever the declared type of a member does not name them. A type that is missing here cannot be
/// resolved in that position. MetadataType points the validation and display annotations at
/// DeviceMetadata instead of at these properties.
/// </summary>
[KnownType(typeof(ReadingDetail))]
[MetadataType(typeof(DeviceMetadata))]
[KnownType(typeof(LastRead))]
[KnownType(typeof(DeviceUserDefinedFields))]
[KnownType(typeof(DeviceVariable))]
[KnownType(typeof(DeviceType))]
[KnownType(typeof(SocketDevices))]
[KnownType(typeof(ReadRegs))]
[KnownType(typeof(Events))]
[KnownType(typeof(DeviceValidSettings))]
[KnownType(typeof(ValidSchedule))]
[KnownType(typeof(CallSchedule))]
[KnownType(typeof(DeviceRelay))]
[KnownType(typeof(LastExportDate))]
[KnownType(typeof(DeviceLastReads))]
[KnownType(typeof(PingLog))]
[KnownType(typeof(DeviceProgram))]
[KnownType(typeof(DeviceProtocolSetting))]
    public class Device: IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// DeviceId is the entity key. Once tracking is on, it may change only while the entity is
        /// in the Added state. Example: a device that is loaded and tracked in the Unchanged state
        /// throws on DeviceId = "D2". The same assignment on a device still in the Added state goes
        /// through and raises PropertyChanged.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                // C# string inequality compares by value. Assigning an equal string therefore
                // neither throws nor marks the entity Modified, even when tracking is enabled and
                // the state is Unchanged.
                if (_deviceId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _deviceId = value;
                    // OnPropertyChanged moves an Unchanged or Modified entity to Modified. It
                    // leaves Added and Deleted as they are, so changing the key of a new device
                    // keeps it Added.
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;
    
        /// <summary>
        /// Every scalar property from here on follows one pattern: compare with the stored value,
        /// store the new one, then call OnPropertyChanged. Only DeviceId and DeviceTypeId add rules
        /// of their own. The rest accept any value, including null, and check no range or format.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        /// <summary>
        /// The setter stores the string exactly as assigned and compares it by value. The entity
        /// applies no transformation of its own before storing it or raising the change.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    OnPropertyChanged("Password");
                }
            }
        }
        private string _password;
    
        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                if (_areaCode != value)
                {
                    _areaCode = value;
                    OnPropertyChanged("AreaCode");
                }
            }
        }
        private string _areaCode;
    
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                    OnPropertyChanged("Phone");
                }
            }
        }
        private string _phone;
    
        /// <summary>
        /// For Nullable&lt;short&gt; the comparison is lifted. Null to null counts as no change,
        /// but null to 0 and 0 to null both count as changes and mark a tracked Unchanged entity
        /// Modified.
        /// </summary>
        public Nullable<short> NoIntervals
        {
            get { return _noIntervals; }
            set
            {
                if (_noIntervals != value)
                {
                    _noIntervals = value;
                    OnPropertyChanged("NoIntervals");
                }
            }
        }
        private Nullable<short> _noIntervals;
    
        public Nullable<short> Resolution
        {
            get { return _resolution; }
            set
            {
                if (_resolution != value)
                {
                    _resolution = value;
                    OnPropertyChanged("Resolution");
                }
            }
        }
        private Nullable<short> _resolution;
    
        /// <summary>
        /// DeviceTypeId is the key that the DeviceType reference carries, and this setter keeps the
        /// two from disagreeing. Unlike the other scalars, it also hands its previous value to the
        /// tracker.
        /// </summary>
        public string DeviceTypeId
        {
            get { return _deviceTypeId; }
            set
            {
                if (_deviceTypeId != value)
                {
                    // The old key is passed to the tracker before the reference or the field
                    // changes, so the value the entity held before this edit is what gets
                    // recorded. This call runs whether or not tracking is enabled.
                    ChangeTracker.RecordOriginalValue("DeviceTypeId", _deviceTypeId);
                    // During deserialization the key and the DeviceType reference are filled in
                    // one by one. The consistency check is skipped here so that a reference read
                    // before its matching key is not dropped.
                    if (!IsDeserializing)
                    {
                        // A loaded DeviceType whose key differs is detached. Example: DeviceType
                        // carries "A" and DeviceTypeId is set to "B". DeviceType becomes null,
                        // FixupDeviceType runs with the old reference as previous value, and then
                        // the field takes "B". If DeviceType already carries "B", the reference
                        // stays.
                        if (DeviceType != null && DeviceType.DeviceTypeId != value)
                        {
                            DeviceType = null;
                        }
                    }
                    _deviceTypeId = value;
                    OnPropertyChanged("DeviceTypeId");
                }
            }
        }
        private string _deviceTypeId;
    
        public string ConnectionId
        {
            get { return _connectionId; }
            set
            {
                if (_connectionId != value)
                {
                    _connectionId = value;
                    OnPropertyChanged("ConnectionId");
                }
            }
        }
        private string _connectionId;
    
        public string Setting
        {
            get { return _setting; }
            set
            {
                if (_setting != value)
                {
                    _setting = value;
                    OnPropertyChanged("Setting");
                }
            }
        }
        private string _setting;
    
        public string Master
        {
            get { return _master; }
            set
            {
                if (_master != value)
                {
                    _master = value;
                    OnPropertyChanged("Master");
                }
            }
        }
        private string _master;
    
        public string ClientId
        {
            get { return _clientId; }
            set
            {
                if (_clientId != value)
                {
                    _clientId = value;
                    OnPropertyChanged("ClientId");
                }
            }
        }
        private string _clientId;
    
        public string Comments
        {
            get { return _comments; }
            set
            {
                if (_comments != value)
                {
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }
        private string _comments;
    
        public string Owner
        {
            get { return _owner; }
            set
            {
                if (_owner != value)
                {
                    _owner = value;
                    OnPropertyChanged("Owner");
                }
            }
        }
        private string _owner;
    
        public string Domain
        {
            get { return _domain; }
            set
            {
                if (_domain != value)
                {
                    _domain = value;
                    OnPropertyChanged("Domain");
                }
            }
        }
        private string _domain;
    
        /// <summary>
        /// DeviceTypeDescription is an independent string. Setting DeviceType or DeviceTypeId does
        /// not fill or clear it.
        /// </summary>
        public string DeviceTypeDescription
        {
            get { return _deviceTypeDescription; }
            set
            {
                if (_deviceTypeDescription != value)
                {
                    _deviceTypeDescription = value;
                    OnPropertyChanged("DeviceTypeDescription");
                }
            }
        }
        private string _deviceTypeDescription;
    
        public string ModemStringId
        {
            get { return _modemStringId; }
            set
            {
                if (_modemStringId != value)
                {
                    _modemStringId = value;
                    OnPropertyChanged("ModemStringId");
                }
            }
        }
        private string _modemStringId;
    
        /// <summary>
        /// VerifyId is a non-nullable short, so it starts at 0. Assigning 0 to a new Device raises
        /// no change because the values are already equal.
        /// </summary>
        public short VerifyId
        {
            get { return _verifyId; }
            set
            {
                if (_verifyId != value)
                {
                    _verifyId = value;
                    OnPropertyChanged("VerifyId");
                }
            }
        }
        private short _verifyId;
    
        public string CommAddress
        {
            get { return _commAddress; }
            set
            {
                if (_commAddress != value)
                {
                    _commAddress = value;
                    OnPropertyChanged("CommAddress");
                }
            }
        }
        private string _commAddress;
    
        public Nullable<int> TimeOut
        {
            get { return _timeOut; }
            set
            {
                if (_timeOut != value)
                {
                    _timeOut = value;
                    OnPropertyChanged("TimeOut");
                }
            }
        }
        private Nullable<int> _timeOut;
    
        public Nullable<short> Tries
        {
            get { return _tries; }
            set
            {
                if (_tries != value)
                {
                    _tries = value;
                    OnPropertyChanged("Tries");
                }
            }
        }
        private Nullable<short> _tries;
    
        /// <summary>
        /// This flag is held as a string, not a bool. The comparison is ordinal and case-sensitive,
        /// so going from "Yes" to "yes" counts as a change and marks a tracked entity Modified.
        /// </summary>
        public string TimeSyncEnabled
        {
            get { return _timeSyncEnabled; }
            set
            {
                if (_timeSyncEnabled != value)
                {
                    _timeSyncEnabled = value;
                    OnPropertyChanged("TimeSyncEnabled");
                }
            }
        }
        private string _timeSyncEnabled;
    
        /// <summary>
        /// MinBoundary and MaxBoundary are set independently. Nothing in this class keeps the
        /// minimum at or below the maximum, and both start at 0 on a new Device.
        /// </summary>
        public short MinBoundary
        {
            get { return _minBoundary; }
            set
            {
                if (_minBoundary != value)
                {
                    _minBoundary = value;
                    OnPropertyChanged("MinBoundary");
                }
            }
        }
        private short _minBoundary;
    
        public short MaxBoundary
        {
            get { return _maxBoundary; }
            set
            {
                if (_maxBoundary != value)
                {
                    _maxBoundary = value;
                    OnPropertyChanged("MaxBoundary");
                }
            }
        }
        private short _maxBoundary;
    
        public string TimeZone
        {
            get { return _timeZone; }
            set
            {
                if (_timeZone != value)
                {
                    _timeZone = value;
                    OnPropertyChanged("TimeZone");
                }
            }
        }
        private string _timeZone;
    
        /// <summary>
        /// DstIni, DstEnd, DstSettings and DstEnabled are four independent strings. The setters
        /// neither parse them nor check them against each other, against TimeZone or against
        /// TimeZoneId.
        /// </summary>
        public string DstIni
        {
            get { return _dstIni; }
            set
            {
                if (_dstIni != value)
                {
                    _dstIni = value;
                    OnPropertyChanged("DstIni");
                }
            }
        }
        private string _dstIni;
    
        public string DstEnd
        {
            get { return _dstEnd; }
            set
            {
                if (_dstEnd != value)
                {
                    _dstEnd = value;
                    OnPropertyChanged("DstEnd");
                }
            }
        }
        private string _dstEnd;
    
        public string DstSettings
        {
            get { return _dstSettings; }
            set
            {
                if (_dstSettings != value)
                {
                    _dstSettings = value;
                    OnPropertyChanged("DstSettings");
                }
            }
        }
        private string _dstSettings;
    
        public string DstEnabled
        {
            get { return _dstEnabled; }
            set
            {
                if (_dstEnabled != value)
                {
                    _dstEnabled = value;
                    OnPropertyChanged("DstEnabled");
                }
            }
        }
        private string _dstEnabled;
    
        public short Bias
        {
            get { return _bias; }
            set
            {
                if (_bias != value)
                {
                    _bias = value;
                    OnPropertyChanged("Bias");
                }
            }
        }
        private short _bias;
    
        public string SerialNo
        {
            get { return _serialNo; }
            set
            {
                if (_serialNo != value)
                {
                    _serialNo = value;
                    OnPropertyChanged("SerialNo");
                }
            }
        }
        private string _serialNo;
    
        public Nullable<int> CallReceptionTime
        {
            get { return _callReceptionTime; }
            set
            {
                if (_callReceptionTime != value)
                {
                    _callReceptionTime = value;
                    OnPropertyChanged("CallReceptionTime");
                }
            }
        }
        private Nullable<int> _callReceptionTime;
    
        /// <summary>
        /// TimeZoneId and the TimeZone string are stored separately. Changing one does not update
        /// the other, and each change is reported under its own property name.
        /// </summary>
        public short TimeZoneId
        {
            get { return _timeZoneId; }
            set
            {
                if (_timeZoneId != value)
                {
                    _timeZoneId = value;
                    OnPropertyChanged("TimeZoneId");
                }
            }
        }
        private short _timeZoneId;
    
        public string LocationAddress1
        {
            get { return _locationAddress1; }
            set
            {
                if (_locationAddress1 != value)
                {
                    _locationAddress1 = value;
                    OnPropertyChanged("LocationAddress1");
                }
            }
        }
        private string _locationAddress1;
    
        public string LocationAddress2
        {
            get { return _locationAddress2; }
            set
            {
                if (_locationAddress2 != value)
                {
                    _locationAddress2 = value;
                    OnPropertyChanged("LocationAddress2");
                }
            }
        }
        private string _locationAddress2;
    
        public string LocationAddress3
        {
            get { return _locationAddress3; }
            set
            {
                if (_locationAddress3 != value)
                {
                    _locationAddress3 = value;
                    OnPropertyChanged("LocationAddress3");
                }
            }
        }
        private string _locationAddress3;
    
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        /// <summary>
        /// This State is a plain address string. It is unrelated to the tracker's ObjectState,
        /// which is reached only through ChangeTracker.State.
        /// </summary>
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        public string AddressComments
        {
            get { return _addressComments; }
            set
            {
                if (_addressComments != value)
                {
                    _addressComments = value;
                    OnPropertyChanged("AddressComments");
                }
            }
        }
        private string _addressComments;
    
        /// <summary>
        /// Coordinates are kept as strings. "1.0" and "1" therefore count as different values, and
        /// changing between them marks a tracked entity Modified.
        /// </summary>
        public string GPSLongitude
        {
            get { return _gPSLongitude; }
            set
            {
                if (_gPSLongitude != value)
                {
                    _gPSLongitude = value;
                    OnPropertyChanged("GPSLongitude");
                }
            }
        }
        private string _gPSLongitude;
    
        public string GPSLatitude
        {
            get { return _gPSLatitude; }
            set
            {
                if (_gPSLatitude != value)
                {
                    _gPSLatitude = value;
                    OnPropertyChanged("GPSLatitude");
                }
            }
        }
        private string _gPSLatitude;
    
        /// <summary>
        /// DeviceId2 is an ordinary field. Unlike DeviceId, it can change at any time, even on a
        /// tracked device in the Unchanged state, and it plays no part in key handling.
        /// </summary>
        public string DeviceId2
        {
            get { return _deviceId2; }
            set
            {
                if (_deviceId2 != value)
                {
                    _deviceId2 = value;
                    OnPropertyChanged("DeviceId2");
                }
            }
        }
        private string _deviceId2;
    
        public string DeviceCategory
        {
            get { return _deviceCategory; }
            set
            {
                if (_deviceCategory != value)
                {
                    _deviceCategory = value;
                    OnPropertyChanged("DeviceCategory");
                }
            }
        }
        private string _deviceCategory;
    
        /// <summary>
        /// Type and SubType are ordinary strings with no link to DeviceType or DeviceTypeId in this
        /// class.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }
        private string _type;
    
        public string AccountNo
        {
            get { return _accountNo; }
            set
            {
                if (_accountNo != value)
                {
                    _accountNo = value;
                    OnPropertyChanged("AccountNo");
                }
            }
        }
        private string _accountNo;
    
        public string SubType
        {
            get { return _subType; }
            set
            {
                if (_subType != value)
                {
                    _subType = value;
                    OnPropertyChanged("SubType");
                }
            }
        }
        private string _subType;
    
        /// <summary>
        /// Nullable DateTime comparison looks at ticks only. Assigning the same instant with a
        /// different DateTimeKind counts as no change, and no event is raised.
        /// </summary>
        public Nullable<System.DateTime> InstallationDate
        {
            get { return _installationDate; }
            set
            {
                if (_installationDate != value)
                {
                    _installationDate = value;
                    OnPropertyChanged("InstallationDate");
                }
            }
        }
        private Nullable<System.DateTime> _installationDate;
    
        public string IsDeviceUpdated
        {
            get { return _isDeviceUpdated; }
            set
            {
                if (_isDeviceUpdated != value)
                {
                    _isDeviceUpdated = value;
                    OnPropertyChanged("IsDeviceUpdated");
                }
            }
        }
        private string _isDeviceUpdated;
    
        public string PT
        {
            get { return _pT; }
            set
            {
                if (_pT != value)
                {
                    _pT = value;
                    OnPropertyChanged("PT");
                }
            }
        }
        private string _pT;
    
        public string CT
        {
            get { return _cT; }
            set
            {
                if (_cT != value)
                {
                    _cT = value;
                    OnPropertyChanged("CT");
                }
            }
        }
        private string _cT;
    
        /// <summary>
        /// Because NaN compares unequal to itself, assigning NaN when NaN is already stored still
        /// passes the inequality test. It raises PropertyChanged and marks a tracked entity
        /// Modified again.
        /// </summary>
        public Nullable<double> TensionLevel
        {
            get { return _tensionLevel; }
            set
            {
                if (_tensionLevel != value)
                {
                    _tensionLevel = value;
                    OnPropertyChanged("TensionLevel");
                }
            }
        }
        private Nullable<double> _tensionLevel;
    
        public string IP2N
        {
            get { return _iP2N; }
            set
            {
                if (_iP2N != value)
                {
                    _iP2N = value;
                    OnPropertyChanged("IP2N");
                }
            }
        }
        private string _iP2N;
    
        public string DTR
        {
            get { return _dTR; }
            set
            {
                if (_dTR != value)
                {
                    _dTR = value;
                    OnPropertyChanged("DTR");
                }
            }
        }
        private string _dTR;
    
        public string RTS
        {
            get { return _rTS; }
            set
            {
                if (_rTS != value)
                {
                    _rTS = value;
                    OnPropertyChanged("RTS");
                }
            }
        }
        private string _rTS;
    
        public string CD
        {
            get { return _cD; }
            set
            {
                if (_cD != value)
                {
                    _cD = value;
                    OnPropertyChanged("CD");
                }
            }
        }
        private string _cD;
    
        public short PingTimeOut
        {
            get { return _pingTimeOut; }
            set
            {
                if (_pingTimeOut != value)
                {
                    _pingTimeOut = value;
                    OnPropertyChanged("PingTimeOut");
                }
            }
        }
        private short _pingTimeOut;
    
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        /// <summary>
        /// UserGroupId is a non-nullable int and starts at 0 on a new Device. No check ties it to
        /// any group entity here.
        /// </summary>
        public int UserGroupId
        {
            get { return _userGroupId; }
            set
            {
                if (_userGroupId != value)
                {
                    _userGroupId = value;
                    OnPropertyChanged("UserGroupId");
                }
            }
        }
        private int _userGroupId;
    
        public string ALTITUDE
        {
            get { return _aLTITUDE; }
            set
            {
                if (_aLTITUDE != value)
                {
                    _aLTITUDE = value;
                    OnPropertyChanged("ALTITUDE");
                }
            }
        }
        private string _aLTITUDE;
    
        /// <summary>
        /// STATUS is the device's own short value and has nothing to do with ChangeTracker.State.
        /// Setting it affects the tracker only through the usual OnPropertyChanged call.
        /// </summary>
        public short STATUS
        {
            get { return _sTATUS; }
            set
            {
                if (_sTATUS != value)
                {
                    _sTATUS = value;
                    OnPropertyChanged("STATUS");
                }
            }
        }
        private short _sTATUS;
    
        public string EnableCutReconnect
        {
            get { return _enableCutReconnect; }
            set
            {
                if (_enableCutReconnect != value)
                {
                    _enableCutReconnect = value;
                    OnPropertyChanged("EnableCutReconnect");
                }
            }
        }
        private string _enableCutReconnect;
    
        public string NOINS_3
        {
            get { return _nOINS_3; }
            set
            {
                if (_nOINS_3 != value)
                {
                    _nOINS_3 = value;
                    OnPropertyChanged("NOINS_3");
                }
            }
        }
        private string _nOINS_3;
    
        public string DEVICE_USER_NAME
        {
            get { return _dEVICE_USER_NAME; }
            set
            {
                if (_dEVICE_USER_NAME != value)
                {
                    _dEVICE_USER_NAME = value;
                    OnPropertyChanged("DEVICE_USER_NAME");
                }
            }
        }
        private string _dEVICE_USER_NAME;
    
        /// <summary>
        /// INSERT_DATETIME and UPDATE_DATETIME are set only through their setters like any other
        /// scalar. Nothing in this class stamps them when the entity is added or modified.
        /// </summary>
        public Nullable<System.DateTime> INSERT_DATETIME
        {
            get { return _iNSERT_DATETIME; }
            set
            {
                if (_iNSERT_DATETIME != value)
                {
                    _iNSERT_DATETIME = value;
                    OnPropertyChanged("INSERT_DATETIME");
                }
            }
        }
        private Nullable<System.DateTime> _iNSERT_DATETIME;
    
        public Nullable<System.DateTime> UPDATE_DATETIME
        {
            get { return _uPDATE_DATETIME; }
            set
            {
                if (_uPDATE_DATETIME != value)
                {
                    _uPDATE_DATETIME = value;
                    OnPropertyChanged("UPDATE_DATETIME");
                }
            }
        }
        private Nullable<System.DateTime> _uPDATE_DATETIME;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Reference navigations swap the field first and then call their Fixup with the old value.
        /// The Fixup can then read the new value through the property and still reach the old one
        /// to detach it. Only OnNavigationPropertyChanged is raised, so the entity's own state is
        /// not set to Modified; the Fixup records the relationship change instead.
        /// </summary>
        public LastRead LastRead
        {
            get { return _lastRead; }
            set
            {
                // ReferenceEquals is used, so assigning a different instance with identical data
                // still counts as a change and runs the full fixup. Assigning the same instance
                // does nothing.
                if (!ReferenceEquals(_lastRead, value))
                {
                    var previousValue = _lastRead;
                    _lastRead = value;
                    FixupLastRead(previousValue);
                    OnNavigationPropertyChanged("LastRead");
                }
            }
        }
        private LastRead _lastRead;
    
        public DeviceUserDefinedFields DeviceUserDefinedFields
        {
            get { return _deviceUserDefinedFields; }
            set
            {
                if (!ReferenceEquals(_deviceUserDefinedFields, value))
                {
                    var previousValue = _deviceUserDefinedFields;
                    _deviceUserDefinedFields = value;
                    FixupDeviceUserDefinedFields(previousValue);
                    OnNavigationPropertyChanged("DeviceUserDefinedFields");
                }
            }
        }
        private DeviceUserDefinedFields _deviceUserDefinedFields;
    
        /// <summary>
        /// Collection navigations are created on first read and are wired to their Fixup handler at
        /// that moment. Reading the property never returns null, and every later Add or Remove on
        /// the collection reaches the matching Fixup method.
        /// </summary>
        public TrackableCollection<DeviceVariable> DeviceVariables
        {
            get
            {
                if (_deviceVariables == null)
                {
                    _deviceVariables = new TrackableCollection<DeviceVariable>();
                    _deviceVariables.CollectionChanged += FixupDeviceVariables;
                }
                return _deviceVariables;
            }
            set
            {
                if (!ReferenceEquals(_deviceVariables, value))
                {
                    // The whole collection can be replaced only while tracking is off. With
                    // tracking on, edits have to go through Add and Remove so that each one is
                    // recorded. Replacing it with the same instance is a no-op and does not throw.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // The outgoing collection is unhooked first, both from the fixup handler and
                    // from this entity's state changes. Its items then no longer receive cascade
                    // deletes from this device.
                    if (_deviceVariables != null)
                    {
                        _deviceVariables.CollectionChanged -= FixupDeviceVariables;
                        foreach (var item in _deviceVariables)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _deviceVariables = value;
                    // Items already in the incoming collection do not pass through
                    // FixupDeviceVariables. Their back-references, tracking and recorded additions
                    // are therefore not set here; only the cascade-delete subscription is made for
                    // them.
                    if (_deviceVariables != null)
                    {
                        _deviceVariables.CollectionChanged += FixupDeviceVariables;
                        foreach (var item in _deviceVariables)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("DeviceVariables");
                }
            }
        }
        private TrackableCollection<DeviceVariable> _deviceVariables;
    
        /// <summary>
        /// This is the reference side of DeviceTypeId. Assigning a non-null DeviceType copies its
        /// key into DeviceTypeId through FixupDeviceType, while assigning null leaves the key as it
        /// was.
        /// </summary>
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set
            {
                if (!ReferenceEquals(_deviceType, value))
                {
                    var previousValue = _deviceType;
                    _deviceType = value;
                    FixupDeviceType(previousValue);
                    OnNavigationPropertyChanged("DeviceType");
                }
            }
        }
        private DeviceType _deviceType;
    
        /// <summary>
        /// SocketDevice follows the same lazy-create and rewire pattern as DeviceVariables,
        /// including moving cascade-delete subscriptions from the old items to the new ones.
        /// </summary>
        public TrackableCollection<SocketDevices> SocketDevice
        {
            get
            {
                if (_socketDevice == null)
                {
                    _socketDevice = new TrackableCollection<SocketDevices>();
                    _socketDevice.CollectionChanged += FixupSocketDevice;
                }
                return _socketDevice;
            }
            set
            {
                if (!ReferenceEquals(_socketDevice, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_socketDevice != null)
                    {
                        _socketDevice.CollectionChanged -= FixupSocketDevice;
                        foreach (var item in _socketDevice)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _socketDevice = value;
                    if (_socketDevice != null)
                    {
                        _socketDevice.CollectionChanged += FixupSocketDevice;
                        foreach (var item in _socketDevice)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("SocketDevice");
                }
            }
        }
        private TrackableCollection<SocketDevices> _socketDevice;
    
        public TrackableCollection<ReadRegs> ReadRegs
        {
            get
            {
                if (_readRegs == null)
                {
                    _readRegs = new TrackableCollection<ReadRegs>();
                    _readRegs.CollectionChanged += FixupReadRegs;
                }
                return _readRegs;
            }
            set
            {
                if (!ReferenceEquals(_readRegs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_readRegs != null)
                    {
                        _readRegs.CollectionChanged -= FixupReadRegs;
                        foreach (var item in _readRegs)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _readRegs = value;
                    if (_readRegs != null)
                    {
                        _readRegs.CollectionChanged += FixupReadRegs;
                        foreach (var item in _readRegs)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("ReadRegs");
                }
            }
        }
        private TrackableCollection<ReadRegs> _readRegs;
    
        public TrackableCollection<Events> Events
        {
            get
            {
                if (_events == null)
                {
                    _events = new TrackableCollection<Events>();
                    _events.CollectionChanged += FixupEvents;
                }
                return _events;
            }
            set
            {
                if (!ReferenceEquals(_events, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_events != null)
                    {
                        _events.CollectionChanged -= FixupEvents;
                        foreach (var item in _events)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _events = value;
                    if (_events != null)
                    {
                        _events.CollectionChanged += FixupEvents;
                        foreach (var item in _events)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("Events");
                }
            }
        }
        private TrackableCollection<Events> _events;
    
        /// <summary>
        /// ReadingDetails never subscribes its items to cascade delete, neither in this setter nor
        /// in FixupReadingDetails. Deleting the device detaches reading details through
        /// ClearNavigationProperties but does not mark them deleted.
        /// </summary>
        public TrackableCollection<ReadingDetail> ReadingDetails
        {
            get
            {
                if (_readingDetails == null)
                {
                    _readingDetails = new TrackableCollection<ReadingDetail>();
                    _readingDetails.CollectionChanged += FixupReadingDetails;
                }
                return _readingDetails;
            }
            set
            {
                if (!ReferenceEquals(_readingDetails, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // Only the CollectionChanged handler is moved here. No ObjectStateChanging
                    // subscriptions exist for these items, so there are none to move.
                    if (_readingDetails != null)
                    {
                        _readingDetails.CollectionChanged -= FixupReadingDetails;
                    }
                    _readingDetails = value;
                    if (_readingDetails != null)
                    {
                        _readingDetails.CollectionChanged += FixupReadingDetails;
                    }
                    OnNavigationPropertyChanged("ReadingDetails");
                }
            }
        }
        private TrackableCollection<ReadingDetail> _readingDetails;
    
        public TrackableCollection<DeviceValidSettings> DeviceValidSetting
        {
            get
            {
                if (_deviceValidSetting == null)
                {
                    _deviceValidSetting = new TrackableCollection<DeviceValidSettings>();
                    _deviceValidSetting.CollectionChanged += FixupDeviceValidSetting;
                }
                return _deviceValidSetting;
            }
            set
            {
                if (!ReferenceEquals(_deviceValidSetting, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_deviceValidSetting != null)
                    {
                        _deviceValidSetting.CollectionChanged -= FixupDeviceValidSetting;
                        foreach (var item in _deviceValidSetting)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _deviceValidSetting = value;
                    if (_deviceValidSetting != null)
                    {
                        _deviceValidSetting.CollectionChanged += FixupDeviceValidSetting;
                        foreach (var item in _deviceValidSetting)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("DeviceValidSetting");
                }
            }
        }
        private TrackableCollection<DeviceValidSettings> _deviceValidSetting;
    
        public TrackableCollection<ValidSchedule> AUTOMATIC_VALID_SCHEDULE
        {
            get
            {
                if (_aUTOMATIC_VALID_SCHEDULE == null)
                {
                    _aUTOMATIC_VALID_SCHEDULE = new TrackableCollection<ValidSchedule>();
                    _aUTOMATIC_VALID_SCHEDULE.CollectionChanged += FixupAUTOMATIC_VALID_SCHEDULE;
                }
                return _aUTOMATIC_VALID_SCHEDULE;
            }
            set
            {
                if (!ReferenceEquals(_aUTOMATIC_VALID_SCHEDULE, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_aUTOMATIC_VALID_SCHEDULE != null)
                    {
                        _aUTOMATIC_VALID_SCHEDULE.CollectionChanged -= FixupAUTOMATIC_VALID_SCHEDULE;
                        foreach (var item in _aUTOMATIC_VALID_SCHEDULE)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _aUTOMATIC_VALID_SCHEDULE = value;
                    if (_aUTOMATIC_VALID_SCHEDULE != null)
                    {
                        _aUTOMATIC_VALID_SCHEDULE.CollectionChanged += FixupAUTOMATIC_VALID_SCHEDULE;
                        foreach (var item in _aUTOMATIC_VALID_SCHEDULE)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("AUTOMATIC_VALID_SCHEDULE");
                }
            }
        }
        private TrackableCollection<ValidSchedule> _aUTOMATIC_VALID_SCHEDULE;
    
        /// <summary>
        /// As with ReadingDetails, CALL_SCHEDULE items get no cascade-delete subscription here or
        /// in FixupCALL_SCHEDULE. Replacing the collection only moves the change handler.
        /// </summary>
        public TrackableCollection<CallSchedule> CALL_SCHEDULE
        {
            get
            {
                if (_cALL_SCHEDULE == null)
                {
                    _cALL_SCHEDULE = new TrackableCollection<CallSchedule>();
                    _cALL_SCHEDULE.CollectionChanged += FixupCALL_SCHEDULE;
                }
                return _cALL_SCHEDULE;
            }
            set
            {
                if (!ReferenceEquals(_cALL_SCHEDULE, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_cALL_SCHEDULE != null)
                    {
                        _cALL_SCHEDULE.CollectionChanged -= FixupCALL_SCHEDULE;
                    }
                    _cALL_SCHEDULE = value;
                    if (_cALL_SCHEDULE != null)
                    {
                        _cALL_SCHEDULE.CollectionChanged += FixupCALL_SCHEDULE;
                    }
                    OnNavigationPropertyChanged("CALL_SCHEDULE");
                }
            }
        }
        private TrackableCollection<CallSchedule> _cALL_SCHEDULE;
    
        /// <summary>
        /// Relays, like LastExportDates, are linked to the device by copying DeviceId onto each
        /// item in FixupRelays, not by an object reference back to this Device.
        /// </summary>
        public TrackableCollection<DeviceRelay> Relays
        {
            get
            {
                if (_relays == null)
                {
                    _relays = new TrackableCollection<DeviceRelay>();
                    _relays.CollectionChanged += FixupRelays;
                }
                return _relays;
            }
            set
            {
                if (!ReferenceEquals(_relays, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_relays != null)
                    {
                        _relays.CollectionChanged -= FixupRelays;
                        foreach (var item in _relays)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _relays = value;
                    if (_relays != null)
                    {
                        _relays.CollectionChanged += FixupRelays;
                        foreach (var item in _relays)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("Relays");
                }
            }
        }
        private TrackableCollection<DeviceRelay> _relays;
    
        public TrackableCollection<LastExportDate> LastExportDates
        {
            get
            {
                if (_lastExportDates == null)
                {
                    _lastExportDates = new TrackableCollection<LastExportDate>();
                    _lastExportDates.CollectionChanged += FixupLastExportDates;
                }
                return _lastExportDates;
            }
            set
            {
                if (!ReferenceEquals(_lastExportDates, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_lastExportDates != null)
                    {
                        _lastExportDates.CollectionChanged -= FixupLastExportDates;
                        foreach (var item in _lastExportDates)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _lastExportDates = value;
                    if (_lastExportDates != null)
                    {
                        _lastExportDates.CollectionChanged += FixupLastExportDates;
                        foreach (var item in _lastExportDates)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("LastExportDates");
                }
            }
        }
        private TrackableCollection<LastExportDate> _lastExportDates;
    
        public TrackableCollection<DeviceLastReads> DeviceLastReads
        {
            get
            {
                if (_deviceLastReads == null)
                {
                    _deviceLastReads = new TrackableCollection<DeviceLastReads>();
                    _deviceLastReads.CollectionChanged += FixupDeviceLastReads;
                }
                return _deviceLastReads;
            }
            set
            {
                if (!ReferenceEquals(_deviceLastReads, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_deviceLastReads != null)
                    {
                        _deviceLastReads.CollectionChanged -= FixupDeviceLastReads;
                        foreach (var item in _deviceLastReads)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _deviceLastReads = value;
                    if (_deviceLastReads != null)
                    {
                        _deviceLastReads.CollectionChanged += FixupDeviceLastReads;
                        foreach (var item in _deviceLastReads)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("DeviceLastReads");
                }
            }
        }
        private TrackableCollection<DeviceLastReads> _deviceLastReads;
    
        /// <summary>
        /// PING_LOG is handled like CALL_SCHEDULE: the setter moves only the change handler, and
        /// its items are never hung on this device's state changes.
        /// </summary>
        public TrackableCollection<PingLog> PING_LOG
        {
            get
            {
                if (_pING_LOG == null)
                {
                    _pING_LOG = new TrackableCollection<PingLog>();
                    _pING_LOG.CollectionChanged += FixupPING_LOG;
                }
                return _pING_LOG;
            }
            set
            {
                if (!ReferenceEquals(_pING_LOG, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_pING_LOG != null)
                    {
                        _pING_LOG.CollectionChanged -= FixupPING_LOG;
                    }
                    _pING_LOG = value;
                    if (_pING_LOG != null)
                    {
                        _pING_LOG.CollectionChanged += FixupPING_LOG;
                    }
                    OnNavigationPropertyChanged("PING_LOG");
                }
            }
        }
        private TrackableCollection<PingLog> _pING_LOG;
    
        /// <summary>
        /// DEVICE_CONFIGURATION holds DeviceProgram items and gets full handling. Items are
        /// cascade-deleted with the device and marked deleted when removed.
        /// </summary>
        public TrackableCollection<DeviceProgram> DEVICE_CONFIGURATION
        {
            get
            {
                if (_dEVICE_CONFIGURATION == null)
                {
                    _dEVICE_CONFIGURATION = new TrackableCollection<DeviceProgram>();
                    _dEVICE_CONFIGURATION.CollectionChanged += FixupDEVICE_CONFIGURATION;
                }
                return _dEVICE_CONFIGURATION;
            }
            set
            {
                if (!ReferenceEquals(_dEVICE_CONFIGURATION, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_dEVICE_CONFIGURATION != null)
                    {
                        _dEVICE_CONFIGURATION.CollectionChanged -= FixupDEVICE_CONFIGURATION;
                        foreach (var item in _dEVICE_CONFIGURATION)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _dEVICE_CONFIGURATION = value;
                    if (_dEVICE_CONFIGURATION != null)
                    {
                        _dEVICE_CONFIGURATION.CollectionChanged += FixupDEVICE_CONFIGURATION;
                        foreach (var item in _dEVICE_CONFIGURATION)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("DEVICE_CONFIGURATION");
                }
            }
        }
        private TrackableCollection<DeviceProgram> _dEVICE_CONFIGURATION;
    
        /// <summary>
        /// This is the tracked collection of protocol settings. It is separate from the untracked
        /// ProtocolSettings list at the end of the class, and changes to one are not seen in the
        /// other.
        /// </summary>
        public TrackableCollection<DeviceProtocolSetting> DEVICE_PROTOCOL_SETTINGS
        {
            get
            {
                if (_dEVICE_PROTOCOL_SETTINGS == null)
                {
                    _dEVICE_PROTOCOL_SETTINGS = new TrackableCollection<DeviceProtocolSetting>();
                    _dEVICE_PROTOCOL_SETTINGS.CollectionChanged += FixupDEVICE_PROTOCOL_SETTINGS;
                }
                return _dEVICE_PROTOCOL_SETTINGS;
            }
            set
            {
                if (!ReferenceEquals(_dEVICE_PROTOCOL_SETTINGS, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_dEVICE_PROTOCOL_SETTINGS != null)
                    {
                        _dEVICE_PROTOCOL_SETTINGS.CollectionChanged -= FixupDEVICE_PROTOCOL_SETTINGS;
                        foreach (var item in _dEVICE_PROTOCOL_SETTINGS)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _dEVICE_PROTOCOL_SETTINGS = value;
                    if (_dEVICE_PROTOCOL_SETTINGS != null)
                    {
                        _dEVICE_PROTOCOL_SETTINGS.CollectionChanged += FixupDEVICE_PROTOCOL_SETTINGS;
                        foreach (var item in _dEVICE_PROTOCOL_SETTINGS)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("DEVICE_PROTOCOL_SETTINGS");
                }
            }
        }
        private TrackableCollection<DeviceProtocolSetting> _dEVICE_PROTOCOL_SETTINGS;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Any state other than Added and Deleted becomes Modified. A device awaiting insert
        /// therefore stays Added, and a deleted one stays Deleted. The method does not check
        /// ChangeTrackingEnabled itself. The event is raised after the state is set, so listeners
        /// already see the new state.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Navigation changes only notify listeners. The entity state is not set to Modified
        /// because each Fixup method records the relationship change on the tracker.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// PropertyChanged is implemented explicitly, so listeners subscribe through an
        /// INotifyPropertyChanged reference. The backing delegate is private, and only
        /// OnPropertyChanged and OnNavigationPropertyChanged raise it.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The tracker is created on first access, so every setter and fixup that reads
        /// ChangeTracker finds one. A new tracker is hooked to HandleObjectStateChanging right
        /// away, which means a Device never has a tracker that ignores its own deletion.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Swapping trackers moves only HandleObjectStateChanging from the old tracker to the
            // new one. The HandleCascadeDelete subscriptions that children made on the old tracker
            // stay there. Assigning null makes the next read of ChangeTracker create a fresh,
            // hooked tracker.
            set
            {
                if(_changeTracker != null)
                {
                   _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
        
                _changeTracker = value;
        
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
    
        /// <summary>
        /// When the device's state is about to become Deleted, every relationship is torn down.
        /// Other transitions, such as Unchanged to Modified, are ignored here.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Keeps the one-to-one LastRead link consistent in both directions. The cascade-delete
        /// subscription moves from the old LastRead to the new one even during deserialization.
        /// Back-references and tracker bookkeeping wait until deserialization has finished.
        /// </summary>
        private void FixupLastRead(LastRead previousValue)
        {
            if (previousValue != null)
            {
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }
    
            if (LastRead != null)
            {
                ChangeTracker.ObjectStateChanging += LastRead.HandleCascadeDelete;
            }
    
            if (IsDeserializing)
            {
                return;
            }
    
            // The old LastRead's back-reference is cleared only if it still points at this device.
            // An object already given to another device keeps its new owner.
            if (previousValue != null && ReferenceEquals(previousValue.Device, this))
            {
                previousValue.Device = null;
            }
    
            if (LastRead != null)
            {
                // The back-reference is set even when tracking is off, so an untracked graph still
                // gets consistent links in both directions.
                LastRead.Device = this;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the new value is the recorded original, the change has been undone and the
                // original entry is dropped. Example: a tracked device has LastRead A. Setting B
                // records A as the original and marks A deleted. Setting A again finds A recorded
                // and removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("LastRead")
                    && (ChangeTracker.OriginalValues["LastRead"] == LastRead))
                {
                    ChangeTracker.OriginalValues.Remove("LastRead");
                }
                else
                {
                    // The previous LastRead is recorded as the original. Unless it is still in the
                    // Added state, it is also marked deleted, so a replaced LastRead does not
                    // remain in the store without an owner.
                    ChangeTracker.RecordOriginalValue("LastRead", previousValue);
                    if (previousValue != null && previousValue.ChangeTracker.State != ObjectState.Added)
                    {
                        previousValue.MarkAsDeleted();
                    }
                }
                // A newly attached LastRead that is not yet tracking starts tracking, so its own
                // later edits are recorded along with the device's.
                if (LastRead != null && !LastRead.ChangeTracker.ChangeTrackingEnabled)
                {
                    LastRead.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Applies the same one-to-one handling as FixupLastRead to DeviceUserDefinedFields.
        /// Cascade delete moves to the new record, and back-references are set or cleared once
        /// deserialization is over.
        /// </summary>
        private void FixupDeviceUserDefinedFields(DeviceUserDefinedFields previousValue)
        {
            if (previousValue != null)
            {
                ChangeTracker.ObjectStateChanging -= previousValue.HandleCascadeDelete;
            }
    
            if (DeviceUserDefinedFields != null)
            {
                ChangeTracker.ObjectStateChanging += DeviceUserDefinedFields.HandleCascadeDelete;
            }
    
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && ReferenceEquals(previousValue.Device, this))
            {
                previousValue.Device = null;
            }
    
            if (DeviceUserDefinedFields != null)
            {
                DeviceUserDefinedFields.Device = this;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DeviceUserDefinedFields")
                    && (ChangeTracker.OriginalValues["DeviceUserDefinedFields"] == DeviceUserDefinedFields))
                {
                    ChangeTracker.OriginalValues.Remove("DeviceUserDefinedFields");
                }
                else
                {
                    // Replacing the record on a tracked device records the old one as the original
                    // and marks it deleted, unless its state is Added. Setting the property to
                    // null does the same to the old record.
                    ChangeTracker.RecordOriginalValue("DeviceUserDefinedFields", previousValue);
                    if (previousValue != null && previousValue.ChangeTracker.State != ObjectState.Added)
                    {
                        previousValue.MarkAsDeleted();
                    }
                }
                if (DeviceUserDefinedFields != null && !DeviceUserDefinedFields.ChangeTracker.ChangeTrackingEnabled)
                {
                    DeviceUserDefinedFields.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// DeviceType is the principal side of its link. Unlike the two methods above, this one
        /// subscribes no cascade delete, clears no back-reference and never marks the previous
        /// DeviceType deleted. It only copies the key and records the original reference.
        /// </summary>
        private void FixupDeviceType(DeviceType previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (DeviceType != null)
            {
               // Writing DeviceTypeId goes through its setter. Because the reference already
               // carries that same key, the setter's mismatch check leaves DeviceType in place.
               DeviceTypeId = DeviceType.DeviceTypeId;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DeviceType")
                    && (ChangeTracker.OriginalValues["DeviceType"] == DeviceType))
                {
                    ChangeTracker.OriginalValues.Remove("DeviceType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DeviceType", previousValue);
                }
                // An attached DeviceType starts tracking if it was not already, even though this
                // device never deletes it.
                if (DeviceType != null && !DeviceType.ChangeTracker.ChangeTrackingEnabled)
                {
                    DeviceType.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Handles every Add and Remove on DeviceVariables. New items get this device as owner,
        /// start tracking, are recorded as additions and join cascade delete. Removed items are
        /// released, recorded as removals, marked deleted unless still Added, and leave cascade
        /// delete. During deserialization the handler returns at once.
        /// </summary>
        private void FixupDeviceVariables(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DeviceVariable item in e.NewItems)
                {
                    // Owner assignment and the cascade-delete subscription happen whether or not
                    // tracking is on. Only the tracking start and the recorded addition depend on
                    // ChangeTrackingEnabled.
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DeviceVariables", item);
                    }
                    // With this subscription, a later deletion of the device calls the variable's
                    // HandleCascadeDelete through the shared tracker event.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DeviceVariable item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DeviceVariables", item);
                        // Removing a variable from a tracked device marks it deleted, not just
                        // detached. A variable still in the Added state keeps that state.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    // The subscription is removed even when tracking is off, so a removed item
                    // stops reacting to this device's state changes in every case.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Applies the same add and remove handling as FixupDeviceVariables to SocketDevices items.
        /// The string "SocketDevice" is the name the tracker files these changes under, and it
        /// matches the property name exactly.
        /// </summary>
        private void FixupSocketDevice(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (SocketDevices item in e.NewItems)
                {
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SocketDevice", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (SocketDevices item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SocketDevice", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Handles ReadRegs in the same way. The owner is set through item.Device, and removed
        /// items are marked deleted unless still Added.
        /// </summary>
        private void FixupReadRegs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReadRegs item in e.NewItems)
                {
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReadRegs", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReadRegs item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReadRegs", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Handles Events in the same way, under the tracker name "Events".
        /// </summary>
        private void FixupEvents(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Events item in e.NewItems)
                {
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Events", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Events item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Events", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Differs from most collection fixups. Reading details removed from the device are
        /// released and recorded as removed but never marked deleted, and neither path touches
        /// cascade delete.
        /// </summary>
        private void FixupReadingDetails(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReadingDetail item in e.NewItems)
                {
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReadingDetails", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReadingDetail item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReadingDetails", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Handles DeviceValidSettings, which includes the default entry added by
        /// SetDefaultValidSettings. Removed settings are marked deleted unless still Added.
        /// </summary>
        private void FixupDeviceValidSetting(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DeviceValidSettings item in e.NewItems)
                {
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DeviceValidSetting", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DeviceValidSettings item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DeviceValidSetting", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// ValidSchedule items point back through TOPOLOGY rather than Device. Otherwise they are
        /// handled like DeviceVariables, including cascade delete and marking removed items
        /// deleted.
        /// </summary>
        private void FixupAUTOMATIC_VALID_SCHEDULE(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ValidSchedule item in e.NewItems)
                {
                    item.TOPOLOGY = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AUTOMATIC_VALID_SCHEDULE", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ValidSchedule item in e.OldItems)
                {
                    if (ReferenceEquals(item.TOPOLOGY, this))
                    {
                        item.TOPOLOGY = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AUTOMATIC_VALID_SCHEDULE", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// CallSchedule items use TOPOLOGY as their back-reference. As with ReadingDetails, they
        /// are neither cascaded nor marked deleted on removal; they are only detached and recorded.
        /// </summary>
        private void FixupCALL_SCHEDULE(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CallSchedule item in e.NewItems)
                {
                    item.TOPOLOGY = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CALL_SCHEDULE", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CallSchedule item in e.OldItems)
                {
                    if (ReferenceEquals(item.TOPOLOGY, this))
                    {
                        item.TOPOLOGY = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CALL_SCHEDULE", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Relays are tied to the device by key only: each new item receives the current DeviceId.
        /// Example: a relay added to device "D1" gets DeviceId "D1". If this Added device's
        /// DeviceId later changes to "D2", existing relays keep "D1" because nothing copies the key
        /// again.
        /// </summary>
        private void FixupRelays(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DeviceRelay item in e.NewItems)
                {
                    item.DeviceId = DeviceId;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Relays", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                // Removed relays keep their DeviceId, since nothing clears the key. With tracking
                // on, they are recorded as removed and marked deleted unless still Added.
                foreach (DeviceRelay item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Relays", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Uses the same key-based linking as FixupRelays for LastExportDate items. The current
        /// DeviceId is copied once, when the item is added.
        /// </summary>
        private void FixupLastExportDates(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (LastExportDate item in e.NewItems)
                {
                    item.DeviceId = DeviceId;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LastExportDates", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (LastExportDate item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LastExportDates", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// DeviceLastReads items link through item.Device and get full handling: cascade delete,
        /// and deletion on removal.
        /// </summary>
        private void FixupDeviceLastReads(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DeviceLastReads item in e.NewItems)
                {
                    item.Device = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DeviceLastReads", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DeviceLastReads item in e.OldItems)
                {
                    if (ReferenceEquals(item.Device, this))
                    {
                        item.Device = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DeviceLastReads", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// PingLog items link through TOPOLOGY. Like CALL_SCHEDULE entries, they are only detached
        /// and recorded on removal, and they are neither cascade-deleted nor marked deleted.
        /// </summary>
        private void FixupPING_LOG(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (PingLog item in e.NewItems)
                {
                    item.TOPOLOGY = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("PING_LOG", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (PingLog item in e.OldItems)
                {
                    if (ReferenceEquals(item.TOPOLOGY, this))
                    {
                        item.TOPOLOGY = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("PING_LOG", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// DeviceProgram items in DEVICE_CONFIGURATION link through TOPOLOGY and are
        /// cascade-deleted with the device.
        /// </summary>
        private void FixupDEVICE_CONFIGURATION(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DeviceProgram item in e.NewItems)
                {
                    item.TOPOLOGY = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DEVICE_CONFIGURATION", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DeviceProgram item in e.OldItems)
                {
                    if (ReferenceEquals(item.TOPOLOGY, this))
                    {
                        item.TOPOLOGY = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DEVICE_CONFIGURATION", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// This fixup runs only for the tracked DEVICE_PROTOCOL_SETTINGS collection. Items placed
        /// in the untracked ProtocolSettings list never reach it.
        /// </summary>
        private void FixupDEVICE_PROTOCOL_SETTINGS(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DeviceProtocolSetting item in e.NewItems)
                {
                    item.TOPOLOGY = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (item.ChangeTracker.ChangeTrackingEnabled == false)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DEVICE_PROTOCOL_SETTINGS", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DeviceProtocolSetting item in e.OldItems)
                {
                    if (ReferenceEquals(item.TOPOLOGY, this))
                    {
                        item.TOPOLOGY = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DEVICE_PROTOCOL_SETTINGS", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        #endregion
        #region Serialization Methods
    
        /// <summary>
        /// IsDeserializing is true only between the OnDeserializing and OnDeserialized callbacks.
        /// Every Fixup and the DeviceTypeId check read it to skip relationship fixup while members
        /// are being filled.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// The serializer invokes this before any member of this object is read, so every setter
        /// called during reading sees the flag set.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared before tracking is turned on. From then on, a device that has
            // just been read records changes and runs full fixups.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
        #region Helpers
    
        /// <summary>
        /// Clears out all navigation properties
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            // References are nulled through their setters, and collections are cleared in place so
            // that each link goes through its normal fixup. Clear is used instead of assigning new
            // collections because the collection setters throw while tracking is enabled. Reading
            // a collection here also creates it if it was never used.
            LastRead = null;
            DeviceUserDefinedFields = null;
            DeviceVariables.Clear();
            // Nulling DeviceType leaves DeviceTypeId unchanged, because FixupDeviceType copies a
            // key only from a non-null reference.
            DeviceType = null;
            SocketDevice.Clear();
            ReadRegs.Clear();
            Events.Clear();
            ReadingDetails.Clear();
            DeviceValidSetting.Clear();
            AUTOMATIC_VALID_SCHEDULE.Clear();
            CALL_SCHEDULE.Clear();
            Relays.Clear();
            LastExportDates.Clear();
            DeviceLastReads.Clear();
            PING_LOG.Clear();
            DEVICE_CONFIGURATION.Clear();
            DEVICE_PROTOCOL_SETTINGS.Clear();
        }

        #endregion

        /// <summary>
        /// Only the two untracked lists are created here. The tracked collections are created by
        /// their getters on first read, and the change tracker on first access.
        /// </summary>
        public Device()
        {
            this.ProtocolSettings = new List<DeviceProtocolSetting>();
            this.VariableValidSettings = new List<VariableValidSetting>();
        }

        /// <summary>
        /// Adds one default validation range, flagged as a system entry, and only when the device
        /// has none. Any existing entry, whatever its values, makes this a no-op, so calling it
        /// twice still leaves one entry.
        /// </summary>
        public void SetDefaultValidSettings()
        {
            if (DeviceValidSetting.Count > 0)
                return;

            // DeviceId is copied when the setting is built, so this needs to run after the key is
            // set. A device whose DeviceId is still null passes that null to the setting.
            DeviceValidSettings settingLow = new DeviceValidSettings
            {
                DeviceId = this.DeviceId,
                ApplyValid = "Yes",
                LowValue = 1,
                HighValue = 7200,
                FlagType = "System",
                ValidType = 4
            };

            // Adding goes through FixupDeviceValidSetting. The setting's Device becomes this
            // device, it joins cascade delete, and when tracking is on it starts tracking and is
            // recorded as an addition.
            DeviceValidSetting.Add(settingLow);
        }

        #region Extended Properties

        /// <summary>
        /// The extended properties are plain auto-properties. They raise no PropertyChanged, leave
        /// the tracker state alone and are not cleared when the device is deleted.
        /// </summary>
        public virtual Client Client { get; set; }
        /// <summary>
        /// This list is independent of the tracked DeviceValidSetting collection.
        /// SetDefaultValidSettings neither reads it nor adds to it.
        /// </summary>
        public virtual List<VariableValidSetting> VariableValidSettings { get; set; }
        /// <summary>
        /// ProtocolSettings holds the same item type as DEVICE_PROTOCOL_SETTINGS, but the two are
        /// not linked. Items added here get no TOPOLOGY back-reference, no tracking and no cascade
        /// delete.
        /// </summary>
        public virtual ICollection<DeviceProtocolSetting> ProtocolSettings { get; set; }

        #endregion
    }
}
