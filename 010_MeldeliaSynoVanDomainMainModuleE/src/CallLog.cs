/*
 * Holds one call-log record as a self-tracking entity: a decimal key plus many string, date,
 * numeric and nullable columns, with each setter reporting real changes to an ObjectChangeTracker
 * and to PropertyChanged subscribers. Every primitive setter follows the same path: it compares
 * with the stored value, stores the new one, then calls OnPropertyChanged, which moves the tracker
 * to Modified unless it is Added or Deleted and raises the event. The tracker is created lazily on
 * first access and hooked to its ObjectStateChanging event, so a move to Deleted clears navigation
 * properties. Serialization callbacks wrap deserialization with the IsDeserializing flag and
 * switch change tracking on afterwards, which arms the guard on the Id key.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Meldelia.SynoVan.Domain.Core.Entities;

    /// <summary>
    /// Has no constructor and no navigation properties, so a new instance has no tracker until
    /// ChangeTracker is first read. Every member starts at its type default: null for strings and
    /// nullables, zero for numbers and DateTime.MinValue for plain dates.
    /// </summary>
    public class CallLog : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Id is the key, so it gets the one extra rule in the class: once tracking is enabled and
        /// the state is anything but Added, a different value throws instead of being stored. For
        /// example, with tracking on and state Unchanged, setting Id from 5 to 6 throws
        /// InvalidOperationException and leaves 5 in place, while setting 5 again passes the
        /// equality check and does nothing.
        /// </summary>
        public decimal Id
        {
            get { return _id; }
            set
            {
                // Checked before the tracking guard, so reassigning the current key never throws,
                // even on a tracked Unchanged entity.
                if (_id != value)
                {
                    // Reading ChangeTracker creates the tracker on first use, so this check never
                    // sees a null tracker.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // The field is written before notification, so OnPropertyChanged and any
                    // handlers it calls see the new key.
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Starts at zero; the guard above lets it change freely only while tracking is off or the
        /// state is Added.
        /// </summary>
        private decimal _id;
    
        public string UserId
        {
            get { return _userId; }
            set
            {
                // The != operator on strings compares contents ordinally, so assigning an equal
                // string held in another instance raises nothing. Null and the empty string count
                // as different, so switching between them does raise a change and marks the entity
                // Modified.
                if (_userId != value)
                {
                    _userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }
        private string _userId;
    
        /// <summary>
        /// DateTime equality compares ticks only and ignores Kind, so assigning the same instant
        /// marked Utc instead of Local is treated as no change and neither notifies nor marks the
        /// entity Modified.
        /// </summary>
        public System.DateTime DateTimeStamp
        {
            get { return _dateTimeStamp; }
            set
            {
                if (_dateTimeStamp != value)
                {
                    _dateTimeStamp = value;
                    OnPropertyChanged("DateTimeStamp");
                }
            }
        }
        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue until set rather than null.
        /// </summary>
        private System.DateTime _dateTimeStamp;
    
        public string Alarm
        {
            get { return _alarm; }
            set
            {
                if (_alarm != value)
                {
                    _alarm = value;
                    OnPropertyChanged("Alarm");
                }
            }
        }
        private string _alarm;
    
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;
    
        public string OwnerX
        {
            get { return _ownerX; }
            set
            {
                if (_ownerX != value)
                {
                    _ownerX = value;
                    OnPropertyChanged("OwnerX");
                }
            }
        }
        private string _ownerX;
    
        public string DomainX
        {
            get { return _domainX; }
            set
            {
                if (_domainX != value)
                {
                    _domainX = value;
                    OnPropertyChanged("DomainX");
                }
            }
        }
        private string _domainX;
    
        public string ConnectionType
        {
            get { return _connectionType; }
            set
            {
                if (_connectionType != value)
                {
                    _connectionType = value;
                    OnPropertyChanged("ConnectionType");
                }
            }
        }
        private string _connectionType;
    
        public string TelIp
        {
            get { return _telIp; }
            set
            {
                if (_telIp != value)
                {
                    _telIp = value;
                    OnPropertyChanged("TelIp");
                }
            }
        }
        private string _telIp;
    
        public string ComPort
        {
            get { return _comPort; }
            set
            {
                if (_comPort != value)
                {
                    _comPort = value;
                    OnPropertyChanged("ComPort");
                }
            }
        }
        private string _comPort;
    
        public string PortGroupId
        {
            get { return _portGroupId; }
            set
            {
                if (_portGroupId != value)
                {
                    _portGroupId = value;
                    OnPropertyChanged("PortGroupId");
                }
            }
        }
        private string _portGroupId;
    
        /// <summary>
        /// Comparison on Nullable&lt;DateTime&gt; is lifted: null to null counts as equal and
        /// raises nothing, while null to a value, or a value to null, counts as a change.
        /// </summary>
        public Nullable<System.DateTime> SystemDateTime
        {
            get { return _systemDateTime; }
            set
            {
                if (_systemDateTime != value)
                {
                    _systemDateTime = value;
                    OnPropertyChanged("SystemDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _systemDateTime;
    
        public Nullable<System.DateTime> DeviceDateTime
        {
            get { return _deviceDateTime; }
            set
            {
                if (_deviceDateTime != value)
                {
                    _deviceDateTime = value;
                    OnPropertyChanged("DeviceDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _deviceDateTime;
    
        public string LpStatus
        {
            get { return _lpStatus; }
            set
            {
                if (_lpStatus != value)
                {
                    _lpStatus = value;
                    OnPropertyChanged("LpStatus");
                }
            }
        }
        private string _lpStatus;
    
        public string RegStatus
        {
            get { return _regStatus; }
            set
            {
                if (_regStatus != value)
                {
                    _regStatus = value;
                    OnPropertyChanged("RegStatus");
                }
            }
        }
        private string _regStatus;
    
        public string PQEventsStatus
        {
            get { return _pQEventsStatus; }
            set
            {
                if (_pQEventsStatus != value)
                {
                    _pQEventsStatus = value;
                    OnPropertyChanged("PQEventsStatus");
                }
            }
        }
        private string _pQEventsStatus;
    
        public string TimeSyncStatus
        {
            get { return _timeSyncStatus; }
            set
            {
                if (_timeSyncStatus != value)
                {
                    _timeSyncStatus = value;
                    OnPropertyChanged("TimeSyncStatus");
                }
            }
        }
        private string _timeSyncStatus;
    
        public string RelayStatus
        {
            get { return _relayStatus; }
            set
            {
                if (_relayStatus != value)
                {
                    _relayStatus = value;
                    OnPropertyChanged("RelayStatus");
                }
            }
        }
        private string _relayStatus;
    
        public Nullable<System.DateTime> WrittenDateTime
        {
            get { return _writtenDateTime; }
            set
            {
                if (_writtenDateTime != value)
                {
                    _writtenDateTime = value;
                    OnPropertyChanged("WrittenDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _writtenDateTime;
    
        public string TimeSyncMessage
        {
            get { return _timeSyncMessage; }
            set
            {
                if (_timeSyncMessage != value)
                {
                    _timeSyncMessage = value;
                    OnPropertyChanged("TimeSyncMessage");
                }
            }
        }
        private string _timeSyncMessage;
    
        public string CallStatus
        {
            get { return _callStatus; }
            set
            {
                if (_callStatus != value)
                {
                    _callStatus = value;
                    OnPropertyChanged("CallStatus");
                }
            }
        }
        private string _callStatus;
    
        public Nullable<System.DateTime> LocalSystemDateTime
        {
            get { return _localSystemDateTime; }
            set
            {
                if (_localSystemDateTime != value)
                {
                    _localSystemDateTime = value;
                    OnPropertyChanged("LocalSystemDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _localSystemDateTime;
    
        public Nullable<System.DateTime> LocalDeviceDateTime
        {
            get { return _localDeviceDateTime; }
            set
            {
                if (_localDeviceDateTime != value)
                {
                    _localDeviceDateTime = value;
                    OnPropertyChanged("LocalDeviceDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _localDeviceDateTime;
    
        /// <summary>
        /// Callstart and CallEnd are set independently; nothing here orders them, so an end earlier
        /// than the start is stored as given.
        /// </summary>
        public Nullable<System.DateTime> Callstart
        {
            get { return _callstart; }
            set
            {
                if (_callstart != value)
                {
                    _callstart = value;
                    OnPropertyChanged("Callstart");
                }
            }
        }
        private Nullable<System.DateTime> _callstart;
    
        public Nullable<System.DateTime> CallEnd
        {
            get { return _callEnd; }
            set
            {
                if (_callEnd != value)
                {
                    _callEnd = value;
                    OnPropertyChanged("CallEnd");
                }
            }
        }
        private Nullable<System.DateTime> _callEnd;
    
        /// <summary>
        /// CallDuration is a string kept apart from CallDurationMinSec and from Callstart and
        /// CallEnd; the class computes none of them from the others, so each must be set
        /// explicitly.
        /// </summary>
        public string CallDuration
        {
            get { return _callDuration; }
            set
            {
                if (_callDuration != value)
                {
                    _callDuration = value;
                    OnPropertyChanged("CallDuration");
                }
            }
        }
        private string _callDuration;
    
        /// <summary>
        /// For a nullable double, NaN is never equal to NaN. Setting NaN over a stored NaN
        /// therefore passes the check every time, marks the entity Modified and raises
        /// PropertyChanged again.
        /// </summary>
        public Nullable<double> CallDurationMinSec
        {
            get { return _callDurationMinSec; }
            set
            {
                if (_callDurationMinSec != value)
                {
                    _callDurationMinSec = value;
                    OnPropertyChanged("CallDurationMinSec");
                }
            }
        }
        private Nullable<double> _callDurationMinSec;
    
        /// <summary>
        /// Lifted short comparison: null and 0 are different, so clearing a stored 0 to null raises
        /// a change.
        /// </summary>
        public Nullable<short> Attempts
        {
            get { return _attempts; }
            set
            {
                if (_attempts != value)
                {
                    _attempts = value;
                    OnPropertyChanged("Attempts");
                }
            }
        }
        private Nullable<short> _attempts;
    
        public string Eventcode
        {
            get { return _eventcode; }
            set
            {
                if (_eventcode != value)
                {
                    _eventcode = value;
                    OnPropertyChanged("Eventcode");
                }
            }
        }
        private string _eventcode;
    
        public string EventCategory
        {
            get { return _eventCategory; }
            set
            {
                if (_eventCategory != value)
                {
                    _eventCategory = value;
                    OnPropertyChanged("EventCategory");
                }
            }
        }
        private string _eventCategory;
    
        /// <summary>
        /// The date parts YearX, MonX, DayX, HourX and MinX are plain shorts with no range checks.
        /// Any short, including 0 or a negative value, is stored as given, and nothing in this
        /// class keeps them in step with DateX or DateTimeStamp.
        /// </summary>
        public short YearX
        {
            get { return _yearX; }
            set
            {
                if (_yearX != value)
                {
                    _yearX = value;
                    OnPropertyChanged("YearX");
                }
            }
        }
        private short _yearX;
    
        public short MonX
        {
            get { return _monX; }
            set
            {
                if (_monX != value)
                {
                    _monX = value;
                    OnPropertyChanged("MonX");
                }
            }
        }
        private short _monX;
    
        public short DayX
        {
            get { return _dayX; }
            set
            {
                if (_dayX != value)
                {
                    _dayX = value;
                    OnPropertyChanged("DayX");
                }
            }
        }
        private short _dayX;
    
        /// <summary>
        /// Set independently of the short date parts, so it and they agree only if callers fill
        /// both consistently.
        /// </summary>
        public System.DateTime DateX
        {
            get { return _dateX; }
            set
            {
                if (_dateX != value)
                {
                    _dateX = value;
                    OnPropertyChanged("DateX");
                }
            }
        }
        private System.DateTime _dateX;
    
        public short HourX
        {
            get { return _hourX; }
            set
            {
                if (_hourX != value)
                {
                    _hourX = value;
                    OnPropertyChanged("HourX");
                }
            }
        }
        private short _hourX;
    
        public short MinX
        {
            get { return _minX; }
            set
            {
                if (_minX != value)
                {
                    _minX = value;
                    OnPropertyChanged("MinX");
                }
            }
        }
        private short _minX;
    
        public string TimeShort
        {
            get { return _timeShort; }
            set
            {
                if (_timeShort != value)
                {
                    _timeShort = value;
                    OnPropertyChanged("TimeShort");
                }
            }
        }
        private string _timeShort;
    
        public string GroupId
        {
            get { return _groupId; }
            set
            {
                if (_groupId != value)
                {
                    _groupId = value;
                    OnPropertyChanged("GroupId");
                }
            }
        }
        private string _groupId;
    
        public string PortSettings
        {
            get { return _portSettings; }
            set
            {
                if (_portSettings != value)
                {
                    _portSettings = value;
                    OnPropertyChanged("PortSettings");
                }
            }
        }
        private string _portSettings;
    
        /// <summary>
        /// Stored as given; neither this setter nor the one for Tries bounds its value, so zero or
        /// negative numbers are accepted.
        /// </summary>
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
    
        public string IdModemString
        {
            get { return _idModemString; }
            set
            {
                if (_idModemString != value)
                {
                    _idModemString = value;
                    OnPropertyChanged("IdModemString");
                }
            }
        }
        private string _idModemString;
    
        public string DemandResetStatus
        {
            get { return _demandResetStatus; }
            set
            {
                if (_demandResetStatus != value)
                {
                    _demandResetStatus = value;
                    OnPropertyChanged("DemandResetStatus");
                }
            }
        }
        private string _demandResetStatus;
    
        public string ProgrammingStatus
        {
            get { return _programmingStatus; }
            set
            {
                if (_programmingStatus != value)
                {
                    _programmingStatus = value;
                    OnPropertyChanged("ProgrammingStatus");
                }
            }
        }
        private string _programmingStatus;
    
        public string Instype
        {
            get { return _instype; }
            set
            {
                if (_instype != value)
                {
                    _instype = value;
                    OnPropertyChanged("Instype");
                }
            }
        }
        private string _instype;
    
        public string DeviceDescription
        {
            get { return _deviceDescription; }
            set
            {
                if (_deviceDescription != value)
                {
                    _deviceDescription = value;
                    OnPropertyChanged("DeviceDescription");
                }
            }
        }
        private string _deviceDescription;
    
        public string IdClient
        {
            get { return _idClient; }
            set
            {
                if (_idClient != value)
                {
                    _idClient = value;
                    OnPropertyChanged("IdClient");
                }
            }
        }
        private string _idClient;
    
        public string CallType
        {
            get { return _callType; }
            set
            {
                if (_callType != value)
                {
                    _callType = value;
                    OnPropertyChanged("CallType");
                }
            }
        }
        private string _callType;
    
        /// <summary>
        /// Upper-case property names are passed verbatim to OnPropertyChanged, so bindings and
        /// handlers must match them exactly, underscores included.
        /// </summary>
        public string RELAY_ACTION
        {
            get { return _rELAY_ACTION; }
            set
            {
                if (_rELAY_ACTION != value)
                {
                    _rELAY_ACTION = value;
                    OnPropertyChanged("RELAY_ACTION");
                }
            }
        }
        private string _rELAY_ACTION;
    
        public string DISCOVER_DEVICE_STATUS
        {
            get { return _dISCOVER_DEVICE_STATUS; }
            set
            {
                if (_dISCOVER_DEVICE_STATUS != value)
                {
                    _dISCOVER_DEVICE_STATUS = value;
                    OnPropertyChanged("DISCOVER_DEVICE_STATUS");
                }
            }
        }
        private string _dISCOVER_DEVICE_STATUS;
    
        public string CLEAR_STATUS_STATUS
        {
            get { return _cLEAR_STATUS_STATUS; }
            set
            {
                if (_cLEAR_STATUS_STATUS != value)
                {
                    _cLEAR_STATUS_STATUS = value;
                    OnPropertyChanged("CLEAR_STATUS_STATUS");
                }
            }
        }
        private string _cLEAR_STATUS_STATUS;
    
        public string CONCENTRATOR_MODE
        {
            get { return _cONCENTRATOR_MODE; }
            set
            {
                if (_cONCENTRATOR_MODE != value)
                {
                    _cONCENTRATOR_MODE = value;
                    OnPropertyChanged("CONCENTRATOR_MODE");
                }
            }
        }
        private string _cONCENTRATOR_MODE;
    
        /// <summary>
        /// Last primitive column; like the others it notifies only on a real change, with null and
        /// 0 treated as different.
        /// </summary>
        public Nullable<int> ID_SCH
        {
            get { return _iD_SCH; }
            set
            {
                if (_iD_SCH != value)
                {
                    _iD_SCH = value;
                    OnPropertyChanged("ID_SCH");
                }
            }
        }
        private Nullable<int> _iD_SCH;

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Central hook for every primitive setter. Added stays Added so a new row is not turned
        /// into an update, and Deleted stays Deleted so an edit cannot revive a deleted row; any
        /// other state, such as Unchanged, becomes Modified. The state is updated before handlers
        /// run, so a PropertyChanged handler already sees Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                // A move to Modified does not reach ClearNavigationProperties, because
                // HandleObjectStateChanging acts only when the new state is Deleted.
                ChangeTracker.State = ObjectState.Modified;
            }
            // Handlers are called only when at least one is subscribed, with this entity as sender
            // and the property name as given.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged like OnPropertyChanged but leaves ChangeTracker.State alone, so a
        /// change reported through it does not mark the entity Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Implemented explicitly, so code must hold the entity as INotifyPropertyChanged to
        /// subscribe. Handlers are stored on the private event that both notification methods
        /// raise.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            // Removing a handler that was never added leaves the delegate list unchanged.
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region ChangeTracking

        public ObjectChangeTracker ChangeTracker
        {
            // Lazy creation keeps every read non-null. The new tracker is subscribed at once, so a
            // later move to Deleted still reaches HandleObjectStateChanging.
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // Subscribing in the getter covers entities that never had a tracker assigned
                    // through the setter.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            // Unsubscribing the old tracker before taking the new one stops state changes on a
            // replaced tracker from clearing this entity's navigation properties. It also keeps a
            // single subscription when the same tracker is assigned again. Assigning null detaches
            // the entity, and the next read then creates a fresh tracker.
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Reacts only to a move to Deleted. For example, Unchanged to Modified passes through
        /// untouched, while any state to Deleted calls ClearNavigationProperties.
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
        /// True only between the two serialization callbacks below, and settable only from within
        /// this class.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Called by the serializer before members are populated, so derived code can tell work
        /// done during deserialization from ordinary edits.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Clears the flag and then enables change tracking, so after deserialization the Id
            // guard applies whenever the restored state is not Added.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Empty because CallLog has no navigation properties. A derived class can override it to
        /// drop its references when the entity moves to Deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
    
        #endregion

    }
}
