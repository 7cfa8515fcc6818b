/*
 * Holds one register reading as a self-tracking entity and converts it to and from ReadRegs.
 * Scalar setters ignore equal values and otherwise route through OnPropertyChanged, which marks
 * the lazily created ObjectChangeTracker Modified unless it is Added or Deleted, then raises
 * PropertyChanged. DeviceId, IdVar, UTCDateTime and CATEGORY make up the key and refuse changes
 * while tracking is on outside the Added state; deserialization switches tracking on. The
 * constructor from ReadRegs copies values through these setters, and the reverse operator builds a
 * ReadRegs with an object initializer, which requires ReadVal to have a value.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using Meldelia.SynoVan.Domain.Core.Entities;
    
    public class AlternativeReadRegs : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// First of four key properties, with IdVar, UTCDateTime and CATEGORY. Strings compare by
        /// value, so reassigning an equal identifier returns early and never reaches the key guard.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // The check happens before the write: with tracking on and the state Modified,
                    // for example, the setter throws and _deviceId keeps its old value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;
    
        public string IdVar
        {
            get { return _idVar; }
            set
            {
                if (_idVar != value)
                {
                    // Same key rule as DeviceId. Because any earlier changed property moves a
                    // non-Added, non-Deleted object to Modified, a key changed after it throws
                    // once tracking is on.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IdVar' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _idVar = value;
                    OnPropertyChanged("IdVar");
                }
            }
        }
        private string _idVar;
    
        public System.DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                // Not a key, so changes are accepted in any state; DateTime equality compares
                // ticks only, so a different Kind alone is not a change.
                if (_dateTime != value)
                {
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
        private System.DateTime _dateTime;
    
        public Nullable<System.DateTime> DateX
        {
            get { return _dateX; }
            set
            {
                // Nullable date: null to null is skipped, while null to a date or a date to null
                // is a change.
                if (_dateX != value)
                {
                    _dateX = value;
                    OnPropertyChanged("DateX");
                }
            }
        }
        private Nullable<System.DateTime> _dateX;
    
        public Nullable<double> ReadVal
        {
            get { return _readVal; }
            set
            {
                // Lifted comparison: null and 0.0 differ, so clearing a zero reading still marks
                // the object Modified.
                if (_readVal != value)
                {
                    _readVal = value;
                    OnPropertyChanged("ReadVal");
                }
            }
        }
        private Nullable<double> _readVal;
    
        public string DoW
        {
            get { return _doW; }
            set
            {
                if (_doW != value)
                {
                    _doW = value;
                    OnPropertyChanged("DoW");
                }
            }
        }
        private string _doW;
    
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
    
        /// <summary>
        /// Stored as a short like the other date parts; the setter checks no range, so any short
        /// value is accepted.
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
    
        public System.DateTime UTCDateTime
        {
            get { return _uTCDateTime; }
            set
            {
                if (_uTCDateTime != value)
                {
                    // The UTC timestamp is part of the key while the local DateTime is not, so
                    // only the UTC value is locked once tracking is on.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'UTCDateTime' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _uTCDateTime = value;
                    OnPropertyChanged("UTCDateTime");
                }
            }
        }
        private System.DateTime _uTCDateTime;
    
        public string UTCTimeShort
        {
            get { return _uTCTimeShort; }
            set
            {
                if (_uTCTimeShort != value)
                {
                    _uTCTimeShort = value;
                    OnPropertyChanged("UTCTimeShort");
                }
            }
        }
        private string _uTCTimeShort;
    
        /// <summary>
        /// The UTC date parts are separate fields; no setter derives them from UTCDateTime or
        /// checks them against it, so they can disagree with it if set on their own.
        /// </summary>
        public short UTCYear
        {
            get { return _uTCYear; }
            set
            {
                if (_uTCYear != value)
                {
                    _uTCYear = value;
                    OnPropertyChanged("UTCYear");
                }
            }
        }
        private short _uTCYear;
    
        public short UTCDay
        {
            get { return _uTCDay; }
            set
            {
                if (_uTCDay != value)
                {
                    _uTCDay = value;
                    OnPropertyChanged("UTCDay");
                }
            }
        }
        private short _uTCDay;
    
        public short UTCMon
        {
            get { return _uTCMon; }
            set
            {
                if (_uTCMon != value)
                {
                    _uTCMon = value;
                    OnPropertyChanged("UTCMon");
                }
            }
        }
        private short _uTCMon;
    
        public short UTCHour
        {
            get { return _uTCHour; }
            set
            {
                if (_uTCHour != value)
                {
                    _uTCHour = value;
                    OnPropertyChanged("UTCHour");
                }
            }
        }
        private short _uTCHour;
    
        /// <summary>
        /// Day of week is kept as text next to the numeric UTC parts; nothing here keeps it
        /// consistent with UTCDateTime.
        /// </summary>
        public string UTCDoW
        {
            get { return _uTCDoW; }
            set
            {
                if (_uTCDoW != value)
                {
                    _uTCDoW = value;
                    OnPropertyChanged("UTCDoW");
                }
            }
        }
        private string _uTCDoW;
    
        public string UoM
        {
            get { return _uoM; }
            set
            {
                if (_uoM != value)
                {
                    _uoM = value;
                    OnPropertyChanged("UoM");
                }
            }
        }
        private string _uoM;
    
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
    
        public Nullable<double> Factor
        {
            get { return _factor; }
            set
            {
                if (_factor != value)
                {
                    _factor = value;
                    OnPropertyChanged("Factor");
                }
            }
        }
        private Nullable<double> _factor;
    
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
    
        public string Flag
        {
            get { return _flag; }
            set
            {
                if (_flag != value)
                {
                    _flag = value;
                    OnPropertyChanged("Flag");
                }
            }
        }
        private string _flag;
    
        /// <summary>
        /// Key member copied from and to the Category member of ReadRegs. Copying 0 onto a new
        /// instance never enters the setter body, because the field already holds 0.
        /// </summary>
        public short CATEGORY
        {
            get { return _cATEGORY; }
            set
            {
                if (_cATEGORY != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'CATEGORY' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _cATEGORY = value;
                    OnPropertyChanged("CATEGORY");
                }
            }
        }
        private short _cATEGORY;

        #endregion
        #region Object State

        /// <summary>
        /// Delegates to the tracker in both directions; assigning here changes the state without
        /// raising PropertyChanged.
        /// </summary>
        public ObjectState ObjectState
        {
            get { return ChangeTracker.State; }
            set { ChangeTracker.State = value; }
        }

        #endregion
        #region Change Tracking
        
        /// <summary>
        /// Marks the object Modified whenever the state is neither Added nor Deleted, whether or
        /// not ChangeTrackingEnabled is set, then notifies any handlers with the property name.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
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
        /// Notifies handlers without altering the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit interface event; subscribe through an INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Created on first read. The setter moves the ObjectStateChanging subscription, so a
        /// replaced tracker no longer calls back into this object. Assigning null is allowed, and a
        /// later read creates a new tracker.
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
    
        /// <summary>
        /// Only the transition to Deleted matters here; it triggers the clear hook before the state
        /// changes.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Set only by the two serialization callbacks below, and true between them.
        /// </summary>
        protected Boolean IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Enabling tracking at the end of deserialization makes the key guards active for the
        /// restored object.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty hook; a subclass can override it to drop related objects when the entity moves to
        /// Deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region Alternative Constructor

        public AlternativeReadRegs()
        {
        }

        /// <summary>
        /// Assigns through the setters in this order, so each differing value marks the tracker and
        /// raises PropertyChanged. The keys DeviceId, IdVar, UTCDateTime and CATEGORY are set among
        /// ordinary values. If the fresh tracker had tracking on and was not Added, the first
        /// changed key would throw. A null source throws NullReferenceException when DeviceId is
        /// read.
        /// </summary>
        public AlternativeReadRegs(ReadRegs source)
        {
            DeviceId = source.DeviceId;
            IdVar = source.IdVar;
            DateTime = source.DateTime;
            ReadVal = source.ReadVal;
            UTCDateTime = source.UTCDateTime;
            UoM = source.UoM;
            Factor = source.Factor;
            Flag = source.Flag;
            CATEGORY = source.Category;
            DoW = source.DoW;
            TimeShort = source.TimeShort;
            UTCTimeShort = source.UTCTimeShort;
            UTCDay = source.UTCDay;
            UTCDoW = source.UTCDoW;
            UTCMon = source.UTCMon;
            UTCYear = source.UTCYear;
            UTCHour = source.UTCHour;
            YearX = source.YearX;
            MonX = source.MonX;
            DayX = source.DayX;
            HourX = source.HourX;
            AccountNo = source.AccountNo;
            IdClient = source.IdClient;

        }

        #endregion

        #region Alias Converters
        /// <summary>
        /// Creates a new ReadRegs. ReadVal.Value throws InvalidOperationException when ReadVal is
        /// null, so a reading without a value cannot be converted. CATEGORY is written to Category,
        /// and no tracker or state is carried over.
        /// </summary>
        public static implicit operator ReadRegs(AlternativeReadRegs source)
        {
            return new ReadRegs()
            {
                DeviceId = source.DeviceId,
                IdVar = source.IdVar,
                DateTime = source.DateTime,
                ReadVal = source.ReadVal.Value,
                UTCDateTime = source.UTCDateTime,
                UoM = source.UoM,
                Flag = source.Flag,
                DoW = source.DoW,
                TimeShort = source.TimeShort,
                UTCTimeShort = source.UTCTimeShort,
                UTCDay = source.UTCDay,
                UTCDoW = source.UTCDoW,
                UTCMon = source.UTCMon,
                UTCYear = source.UTCYear,
                UTCHour = source.UTCHour,
                Factor = source.Factor,
                Category = source.CATEGORY,
                YearX = source.YearX,
                MonX = source.MonX,
                DayX = source.DayX,
                HourX = source.HourX

            };
        }

        /// <summary>
        /// Delegates to the copying constructor, so the result gets its own tracker, and a null
        /// source throws there.
        /// </summary>
        public static implicit operator AlternativeReadRegs(ReadRegs source)
        {
            return new AlternativeReadRegs(source);
        }

        #endregion
    }
}
