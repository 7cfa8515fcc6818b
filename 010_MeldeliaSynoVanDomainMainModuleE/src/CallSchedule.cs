/*
 * Holds one scheduled-call record as a self-tracking entity: a flat set of scalar fields plus a
 * single navigation link, TOPOLOGY, to a Device. Each scalar setter ignores an equal value;
 * otherwise it stores the value and calls OnPropertyChanged, which raises PropertyChanged and
 * marks the tracker Modified unless the state is Added or Deleted. DeviceId and TOPOLOGY are kept
 * consistent from both sides. Setting TOPOLOGY adds this record to the device's CALL_SCHEDULE and
 * copies the device's DeviceId, while setting a different DeviceId drops a mismatched link. Link
 * fixup is suspended during deserialization, tracking is switched on when it ends, and a move to
 * the Deleted state clears the link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Lets the data-contract serializer accept a Device instance in the graph, which is the type
    /// held by the TOPOLOGY navigation property.
    /// </summary>
    [KnownType(typeof(Device))]
    public class CallSchedule : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Mirrors the linked device's DeviceId; FixupTOPOLOGY writes it through the property
        /// whenever a device is linked.
        /// </summary>
        private string _deviceId;
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // DeviceId is the only scalar here that records its prior value in the change
                    // tracker, and it does so before the link check, so the original survives even
                    // if the link is then dropped.
                    ChangeTracker.RecordOriginalValue("DeviceId", _deviceId);
                    // While the serializer is filling fields, the link is left alone, so the order
                    // in which DeviceId and TOPOLOGY are read cannot break it.
                    if (!IsDeserializing)
                    {
                        // A linked device whose id differs from the new one no longer matches, so
                        // the link is cut. Example: TOPOLOGY.DeviceId is "A" and DeviceId is set
                        // to "B"; TOPOLOGY becomes null, FixupTOPOLOGY removes this record from
                        // A's CALL_SCHEDULE, and the field is then set to "B".
                        if (TOPOLOGY != null && TOPOLOGY.DeviceId != value)
                        {
                            TOPOLOGY = null;
                        }
                    }
                    // Assigned only after the link check; since TOPOLOGY is null by then, clearing
                    // it did not feed A's id back into DeviceId.
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
    
        private string _isFailed;
        public string IsFailed
        {
            get { return _isFailed; }
            set
            {
                // String != compares text, so assigning an equal string raises no event and leaves
                // the tracker state alone.
                if (_isFailed != value)
                {
                    _isFailed = value;
                    OnPropertyChanged("IsFailed");
                }
            }
        }
    
        /// <summary>
        /// Non-nullable DateTime, so a new instance holds DateTime.MinValue until set.
        /// </summary>
        private DateTime _dateTimeStamp;
        public DateTime DateTimeStamp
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
    
        private string _groupName;
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName != value)
                {
                    _groupName = value;
                    OnPropertyChanged("GroupName");
                }
            }
        }
    
        /// <summary>
        /// Lifted != on a nullable: null to null is no change, and null to any date is a change.
        /// </summary>
        private Nullable<global::System.DateTime> _daetTimeNext;
        public Nullable<global::System.DateTime> DaetTimeNext
        {
            get { return _daetTimeNext; }
            set
            {
                if (_daetTimeNext != value)
                {
                    _daetTimeNext = value;
                    OnPropertyChanged("DaetTimeNext");
                }
            }
        }
    
        /// <summary>
        /// Retries, NewTries, RetryTime, Period and Freq are nullable shorts taken without any
        /// range check; zero, negative and null values are stored as given.
        /// </summary>
        private Nullable<short> _retries;
        public Nullable<short> Retries
        {
            get { return _retries; }
            set
            {
                if (_retries != value)
                {
                    _retries = value;
                    OnPropertyChanged("Retries");
                }
            }
        }
    
        private Nullable<short> _newTries;
        public Nullable<short> NewTries
        {
            get { return _newTries; }
            set
            {
                if (_newTries != value)
                {
                    _newTries = value;
                    OnPropertyChanged("NewTries");
                }
            }
        }
    
        private Nullable<short> _retryTime;
        public Nullable<short> RetryTime
        {
            get { return _retryTime; }
            set
            {
                if (_retryTime != value)
                {
                    _retryTime = value;
                    OnPropertyChanged("RetryTime");
                }
            }
        }
    
        private Nullable<short> _period;
        public Nullable<short> Period
        {
            get { return _period; }
            set
            {
                if (_period != value)
                {
                    _period = value;
                    OnPropertyChanged("Period");
                }
            }
        }
    
        private string _callSlaves;
        public string CallSlaves
        {
            get { return _callSlaves; }
            set
            {
                if (_callSlaves != value)
                {
                    _callSlaves = value;
                    OnPropertyChanged("CallSlaves");
                }
            }
        }
    
        private string _status;
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
    
        private Nullable<short> _freq;
        public Nullable<short> Freq
        {
            get { return _freq; }
            set
            {
                if (_freq != value)
                {
                    _freq = value;
                    OnPropertyChanged("Freq");
                }
            }
        }
    
        /// <summary>
        /// OwnerX and DomainX have counterparts LastOwnerX and LastDomainX further down; the
        /// setters do not link them, so each pair is updated only by whoever writes them.
        /// </summary>
        private string _ownerX;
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
    
        private string _domainX;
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
    
        private string _timeZone;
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
    
        private Nullable<global::System.DateTime> _lockingDateTime;
        public Nullable<global::System.DateTime> LockingDateTime
        {
            get { return _lockingDateTime; }
            set
            {
                if (_lockingDateTime != value)
                {
                    _lockingDateTime = value;
                    OnPropertyChanged("LockingDateTime");
                }
            }
        }
    
        private string _timeShort;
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
    
        /// <summary>
        /// Unlike the nullable schedule dates, DateX is a plain DateTime and starts at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _dateX;
        public DateTime DateX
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
    
        /// <summary>
        /// HourX, MinX, YearX, MonX and DayX are bare shorts with no validation; any value, such as
        /// 25 for HourX or -1 for DayX, is stored and announced as is.
        /// </summary>
        private short _hourX;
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
    
        private short _minX;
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
    
        private short _yearX;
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
    
        private short _monX;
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
    
        private short _dayX;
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
    
        private string _callStatus;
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
    
        private string _loadProfile;
        public string LoadProfile
        {
            get { return _loadProfile; }
            set
            {
                if (_loadProfile != value)
                {
                    _loadProfile = value;
                    OnPropertyChanged("LoadProfile");
                }
            }
        }
    
        private string _registers;
        public string Registers
        {
            get { return _registers; }
            set
            {
                if (_registers != value)
                {
                    _registers = value;
                    OnPropertyChanged("Registers");
                }
            }
        }
    
        private string _powerQuality;
        public string PowerQuality
        {
            get { return _powerQuality; }
            set
            {
                if (_powerQuality != value)
                {
                    _powerQuality = value;
                    OnPropertyChanged("PowerQuality");
                }
            }
        }
    
        private string _timeSync;
        public string TimeSync
        {
            get { return _timeSync; }
            set
            {
                if (_timeSync != value)
                {
                    _timeSync = value;
                    OnPropertyChanged("TimeSync");
                }
            }
        }
    
        private string _relayControl;
        public string RelayControl
        {
            get { return _relayControl; }
            set
            {
                if (_relayControl != value)
                {
                    _relayControl = value;
                    OnPropertyChanged("RelayControl");
                }
            }
        }
    
        private string _demandReset;
        public string DemandReset
        {
            get { return _demandReset; }
            set
            {
                if (_demandReset != value)
                {
                    _demandReset = value;
                    OnPropertyChanged("DemandReset");
                }
            }
        }
    
        private string _programming;
        public string Programming
        {
            get { return _programming; }
            set
            {
                if (_programming != value)
                {
                    _programming = value;
                    OnPropertyChanged("Programming");
                }
            }
        }
    
        private string _description;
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
    
        private Nullable<int> _groupId;
        public Nullable<int> GroupId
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
    
        /// <summary>
        /// Key of the record, held as a decimal; unlike every other scalar, its setter can refuse a
        /// change.
        /// </summary>
        private decimal _callScheduleId;
        public decimal CallScheduleId
        {
            get { return _callScheduleId; }
            set
            {
                if (_callScheduleId != value)
                {
                    // The key is frozen only while tracking is on and the state is not Added. A
                    // new object in the Added state, or one with tracking off, can take a key; a
                    // tracked Unchanged or Modified object throws here.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        // The throw happens before assignment, so the field and tracker state stay
                        // unchanged when the key is refused.
                        throw new InvalidOperationException("The property 'CallScheduleId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _callScheduleId = value;
                    OnPropertyChanged("CallScheduleId");
                }
            }
        }
    
        private string _isManual;
        public string IsManual
        {
            get { return _isManual; }
            set
            {
                if (_isManual != value)
                {
                    _isManual = value;
                    OnPropertyChanged("IsManual");
                }
            }
        }
    
        /// <summary>
        /// Priority is a non-nullable short, so it defaults to 0 on a new instance.
        /// </summary>
        private short _priority;
        public short Priority
        {
            get { return _priority; }
            set
            {
                if (_priority != value)
                {
                    _priority = value;
                    OnPropertyChanged("Priority");
                }
            }
        }
    
        private string _scheduleFalg;
        public string ScheduleFalg
        {
            get { return _scheduleFalg; }
            set
            {
                if (_scheduleFalg != value)
                {
                    _scheduleFalg = value;
                    OnPropertyChanged("ScheduleFalg");
                }
            }
        }
    
        private string _scheduleGroup;
        public string ScheduleGroup
        {
            get { return _scheduleGroup; }
            set
            {
                if (_scheduleGroup != value)
                {
                    _scheduleGroup = value;
                    OnPropertyChanged("ScheduleGroup");
                }
            }
        }
    
        /// <summary>
        /// LP, Reg, EV, DR and Sync each follow the same shape: a nullable DateTime plus nullable
        /// int Period, Interval and MaxTries, all with the plain setter and no cross-checks between
        /// them.
        /// </summary>
        private Nullable<global::System.DateTime> _lPDateTime;
        public Nullable<global::System.DateTime> LPDateTime
        {
            get { return _lPDateTime; }
            set
            {
                if (_lPDateTime != value)
                {
                    _lPDateTime = value;
                    OnPropertyChanged("LPDateTime");
                }
            }
        }
    
        private Nullable<int> _lPPeriod;
        public Nullable<int> LPPeriod
        {
            get { return _lPPeriod; }
            set
            {
                if (_lPPeriod != value)
                {
                    _lPPeriod = value;
                    OnPropertyChanged("LPPeriod");
                }
            }
        }
    
        private Nullable<int> _lPInterval;
        public Nullable<int> LPInterval
        {
            get { return _lPInterval; }
            set
            {
                if (_lPInterval != value)
                {
                    _lPInterval = value;
                    OnPropertyChanged("LPInterval");
                }
            }
        }
    
        private Nullable<int> _lPMaxTries;
        public Nullable<int> LPMaxTries
        {
            get { return _lPMaxTries; }
            set
            {
                if (_lPMaxTries != value)
                {
                    _lPMaxTries = value;
                    OnPropertyChanged("LPMaxTries");
                }
            }
        }
    
        private Nullable<global::System.DateTime> _regDateTime;
        public Nullable<global::System.DateTime> RegDateTime
        {
            get { return _regDateTime; }
            set
            {
                if (_regDateTime != value)
                {
                    _regDateTime = value;
                    OnPropertyChanged("RegDateTime");
                }
            }
        }
    
        private Nullable<int> _regPeriod;
        public Nullable<int> RegPeriod
        {
            get { return _regPeriod; }
            set
            {
                if (_regPeriod != value)
                {
                    _regPeriod = value;
                    OnPropertyChanged("RegPeriod");
                }
            }
        }
    
        private Nullable<int> _regInterval;
        public Nullable<int> RegInterval
        {
            get { return _regInterval; }
            set
            {
                if (_regInterval != value)
                {
                    _regInterval = value;
                    OnPropertyChanged("RegInterval");
                }
            }
        }
    
        private Nullable<int> _regMaxTries;
        public Nullable<int> RegMaxTries
        {
            get { return _regMaxTries; }
            set
            {
                if (_regMaxTries != value)
                {
                    _regMaxTries = value;
                    OnPropertyChanged("RegMaxTries");
                }
            }
        }
    
        private Nullable<global::System.DateTime> _eVDateTime;
        public Nullable<global::System.DateTime> EVDateTime
        {
            get { return _eVDateTime; }
            set
            {
                if (_eVDateTime != value)
                {
                    _eVDateTime = value;
                    OnPropertyChanged("EVDateTime");
                }
            }
        }
    
        private Nullable<int> _eVPeriod;
        public Nullable<int> EVPeriod
        {
            get { return _eVPeriod; }
            set
            {
                if (_eVPeriod != value)
                {
                    _eVPeriod = value;
                    OnPropertyChanged("EVPeriod");
                }
            }
        }
    
        private Nullable<int> _eVInterval;
        public Nullable<int> EVInterval
        {
            get { return _eVInterval; }
            set
            {
                if (_eVInterval != value)
                {
                    _eVInterval = value;
                    OnPropertyChanged("EVInterval");
                }
            }
        }
    
        private Nullable<int> _eVMaxTries;
        public Nullable<int> EVMaxTries
        {
            get { return _eVMaxTries; }
            set
            {
                if (_eVMaxTries != value)
                {
                    _eVMaxTries = value;
                    OnPropertyChanged("EVMaxTries");
                }
            }
        }
    
        private Nullable<global::System.DateTime> _dRDateTime;
        public Nullable<global::System.DateTime> DRDateTime
        {
            get { return _dRDateTime; }
            set
            {
                if (_dRDateTime != value)
                {
                    _dRDateTime = value;
                    OnPropertyChanged("DRDateTime");
                }
            }
        }
    
        private Nullable<int> _dRPeriod;
        public Nullable<int> DRPeriod
        {
            get { return _dRPeriod; }
            set
            {
                if (_dRPeriod != value)
                {
                    _dRPeriod = value;
                    OnPropertyChanged("DRPeriod");
                }
            }
        }
    
        private Nullable<int> _dRInterval;
        public Nullable<int> DRInterval
        {
            get { return _dRInterval; }
            set
            {
                if (_dRInterval != value)
                {
                    _dRInterval = value;
                    OnPropertyChanged("DRInterval");
                }
            }
        }
    
        private Nullable<int> _dRMaxTries;
        public Nullable<int> DRMaxTries
        {
            get { return _dRMaxTries; }
            set
            {
                if (_dRMaxTries != value)
                {
                    _dRMaxTries = value;
                    OnPropertyChanged("DRMaxTries");
                }
            }
        }
    
        private Nullable<global::System.DateTime> _syncDateTime;
        public Nullable<global::System.DateTime> SyncDateTime
        {
            get { return _syncDateTime; }
            set
            {
                if (_syncDateTime != value)
                {
                    _syncDateTime = value;
                    OnPropertyChanged("SyncDateTime");
                }
            }
        }
    
        private Nullable<int> _syncPeriod;
        public Nullable<int> SyncPeriod
        {
            get { return _syncPeriod; }
            set
            {
                if (_syncPeriod != value)
                {
                    _syncPeriod = value;
                    OnPropertyChanged("SyncPeriod");
                }
            }
        }
    
        private Nullable<int> _syncInterval;
        public Nullable<int> SyncInterval
        {
            get { return _syncInterval; }
            set
            {
                if (_syncInterval != value)
                {
                    _syncInterval = value;
                    OnPropertyChanged("SyncInterval");
                }
            }
        }
    
        private Nullable<int> _syncMaxTries;
        public Nullable<int> SyncMaxTries
        {
            get { return _syncMaxTries; }
            set
            {
                if (_syncMaxTries != value)
                {
                    _syncMaxTries = value;
                    OnPropertyChanged("SyncMaxTries");
                }
            }
        }
    
        private string _callerEOL;
        public string CallerEOL
        {
            get { return _callerEOL; }
            set
            {
                if (_callerEOL != value)
                {
                    _callerEOL = value;
                    OnPropertyChanged("CallerEOL");
                }
            }
        }
    
        /// <summary>
        /// Nullable int taken without range checks; null means no value has been stored.
        /// </summary>
        private Nullable<int> _lastPort;
        public Nullable<int> LastPort
        {
            get { return _lastPort; }
            set
            {
                if (_lastPort != value)
                {
                    _lastPort = value;
                    OnPropertyChanged("LastPort");
                }
            }
        }
    
        private string _lastOwnerX;
        public string LastOwnerX
        {
            get { return _lastOwnerX; }
            set
            {
                if (_lastOwnerX != value)
                {
                    _lastOwnerX = value;
                    OnPropertyChanged("LastOwnerX");
                }
            }
        }
    
        private string _lastDomainX;
        public string LastDomainX
        {
            get { return _lastDomainX; }
            set
            {
                if (_lastDomainX != value)
                {
                    _lastDomainX = value;
                    OnPropertyChanged("LastDomainX");
                }
            }
        }
    
        private Nullable<short> _historyLogReg;
        public Nullable<short> HistoryLogReg
        {
            get { return _historyLogReg; }
            set
            {
                if (_historyLogReg != value)
                {
                    _historyLogReg = value;
                    OnPropertyChanged("HistoryLogReg");
                }
            }
        }
    
        private string _relayAction;
        public string RelayAction
        {
            get { return _relayAction; }
            set
            {
                if (_relayAction != value)
                {
                    _relayAction = value;
                    OnPropertyChanged("RelayAction");
                }
            }
        }
    
        private string _dISCOVER_DEVICE;
        public string DISCOVER_DEVICE
        {
            get { return _dISCOVER_DEVICE; }
            set
            {
                if (_dISCOVER_DEVICE != value)
                {
                    _dISCOVER_DEVICE = value;
                    OnPropertyChanged("DISCOVER_DEVICE");
                }
            }
        }
    
        private string _cLEAR_STATUS;
        public string CLEAR_STATUS
        {
            get { return _cLEAR_STATUS; }
            set
            {
                if (_cLEAR_STATUS != value)
                {
                    _cLEAR_STATUS = value;
                    OnPropertyChanged("CLEAR_STATUS");
                }
            }
        }
    
        private string _concentratorMode;
        public string ConcentratorMode
        {
            get { return _concentratorMode; }
            set
            {
                if (_concentratorMode != value)
                {
                    _concentratorMode = value;
                    OnPropertyChanged("ConcentratorMode");
                }
            }
        }
    
        private string _dOWNLOAD_SETTINGS;
        public string DOWNLOAD_SETTINGS
        {
            get { return _dOWNLOAD_SETTINGS; }
            set
            {
                if (_dOWNLOAD_SETTINGS != value)
                {
                    _dOWNLOAD_SETTINGS = value;
                    OnPropertyChanged("DOWNLOAD_SETTINGS");
                }
            }
        }
    
        /// <summary>
        /// Separate from the CallScheduleId key; a plain nullable int with no key protection in its
        /// setter.
        /// </summary>
        private Nullable<int> _iD_SCH;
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

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Backing field for the single Device link; it is changed only through the TOPOLOGY setter
        /// or by ClearNavigationProperties, which calls that setter.
        /// </summary>
        private Device _tOPOLOGY;
        public Device TOPOLOGY
        {
            get { return _tOPOLOGY; }
            set
            {
                // Reference identity, not value equality: a different Device object with the same
                // data still counts as a new link and runs the fixup.
                if (!ReferenceEquals(_tOPOLOGY, value))
                {
                    // The old device must be kept before the field is overwritten so FixupTOPOLOGY
                    // can detach this record from its CALL_SCHEDULE and record it as the original.
                    var previousValue = _tOPOLOGY;
                    _tOPOLOGY = value;
                    // Fixup runs before the notification, so handlers of the event already see
                    // both collections and DeviceId consistent.
                    FixupTOPOLOGY(previousValue);
                    // Navigation changes raise the event but leave the object state untouched; the
                    // link change is recorded in OriginalValues by the fixup instead.
                    OnNavigationPropertyChanged("TOPOLOGY");
                }
            }
        }

        #endregion

        #region ChangeTracking
        /// <summary>
        /// Central path for every scalar setter. Added and Deleted are kept so a new or removed
        /// object is not turned into Modified; any other state, such as Unchanged, becomes
        /// Modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Reading ChangeTracker here creates the tracker on first use, so even the first
            // property set on a fresh object has one.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // With no subscribers the event is skipped and only the state update above takes
            // effect.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Used only for TOPOLOGY; it notifies listeners without the state change that
        /// OnPropertyChanged makes.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface implementation: subscribers attach through an INotifyPropertyChanged
        /// reference, and handlers land on the private _propertyChanged field that both notify
        /// methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
    
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created lazily by the getter, so callers never see null from it even after the setter
        /// was given null.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The entity subscribes to the tracker it creates so a move to Deleted clears
                    // the link.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Detaching from the old tracker before swapping means its later state changes no
                // longer clear this object's link.
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                // A null tracker is accepted; the next get builds a fresh one and subscribes to
                // it.
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
    
        /// <summary>
        /// Only a move into Deleted reacts here; every other state change passes without effect.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                // Clearing the link on delete removes this record from the device's CALL_SCHEDULE
                // through the normal fixup path.
                ClearNavigationProperties();
            }
        }

    #endregion
        #region Association Fixup

        /// <summary>
        /// True only between the serializer's OnDeserializing and OnDeserialized callbacks;
        /// DeviceId and FixupTOPOLOGY read it to skip link maintenance in that window.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Called by the serializer before any member is filled, so the property setters that run
        /// afterwards see IsDeserializing as true.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Called after all members are filled. Link fixup resumes, and tracking is switched on, so
        /// a deserialized record is tracked from the start.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Goes through the TOPOLOGY setter rather than the field, so the fixup still detaches this
        /// record from the device and records the old link; it is virtual so derived types can
        /// clear more.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            TOPOLOGY = null;
        }

        /// <summary>
        /// Keeps both ends of the Device link and the tracker's record of the original link in
        /// step. It is called from the TOPOLOGY setter after the field has changed, with the device
        /// that was linked before.
        /// </summary>
        private void FixupTOPOLOGY(Device previousValue)
        {
            // While deserializing, no collection edits, DeviceId writes or original-value records
            // are made; the fields are taken exactly as they are read.
            if (IsDeserializing)
            {
                return;
            }
    
            // The Contains check keeps Remove from being called for a record the old device does
            // not hold.
            if (previousValue != null && previousValue.CALL_SCHEDULE.Contains(this))
            {
                previousValue.CALL_SCHEDULE.Remove(this);
            }
    
            if (TOPOLOGY != null)
            {
                // The Contains check stops the same record from being added twice when the device
                // side already holds it.
                if (!TOPOLOGY.CALL_SCHEDULE.Contains(this))　 { 
                   TOPOLOGY.CALL_SCHEDULE.Add(this);
                }
                // Written through the DeviceId property, so its original is recorded and its event
                // raised. Because TOPOLOGY.DeviceId now equals the new value, the DeviceId
                // setter's mismatch check does not cut the link again.
                if (DeviceId != TOPOLOGY.DeviceId)
                {
                    DeviceId = TOPOLOGY.DeviceId;
                }
            }
    
            // Original-value bookkeeping for the link is done only when tracking is on; with
            // tracking off, a link change leaves no record.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // A change that returns the link to its recorded original is undone in the
                // tracker. Example: original device A is recorded when the link moves to B; when
                // it is set back to A, the stored A equals TOPOLOGY, so the entry is removed.
                if (ChangeTracker.OriginalValues.ContainsKey("TOPOLOGY")
                    && (ChangeTracker.OriginalValues["TOPOLOGY"] == TOPOLOGY))
                {
                    ChangeTracker.OriginalValues.Remove("TOPOLOGY");
                }
                else
                {
                    // In every other case the device linked before this change is passed to
                    // RecordOriginalValue, including null when the link was previously empty.
                    ChangeTracker.RecordOriginalValue("TOPOLOGY", previousValue);
                }
                // A newly linked device whose tracking is off has StartTracking called on it, so a
                // tracked record is never linked to an untracked device through this path.
                if (TOPOLOGY != null && !TOPOLOGY.ChangeTracker.ChangeTrackingEnabled)
                {
                    TOPOLOGY.StartTracking();
                }
            }
        }


        #endregion
    }
}
