/*
 * Holds one event reading as a bindable, change-tracked object and converts it to and from Events.
 * Setters ignore an unchanged value; otherwise they go through OnPropertyChanged. That method
 * marks the lazily created ObjectChangeTracker as Modified unless it is Added or Deleted, then
 * raises PropertyChanged. Six properties form the key: DeviceId, IdVar, DateTime, EndDate,
 * MiliSecond and CATEGORY. Each throws on change once tracking is enabled outside the Added state.
 * The copy constructor and the two implicit operators move data between the types, but the two
 * directions carry different sets of properties, so a round trip does not keep every value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Meldelia.SynoVan.Domain.Core.Entities;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public class AlternativeEvents : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// First key member. The equality test runs before the guard, so re-assigning the current
        /// value to a tracked object is a no-op rather than an exception. Because the guard comes
        /// before the assignment, the field is unchanged when it throws.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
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
    
        /// <summary>
        /// Key member, guarded like DeviceId. Unlike IDVAR_EFFECT, it is copied in both conversion
        /// directions.
        /// </summary>
        public string IdVar
        {
            get { return _idVar; }
            set
            {
                if (_idVar != value)
                {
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
    
        /// <summary>
        /// Key member. DateTime inequality compares ticks only, so the same instant with a
        /// different Kind (Utc instead of Local, say) counts as no change: it neither throws nor
        /// raises PropertyChanged, and the stored Kind stays as it was.
        /// </summary>
        public System.DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DateTime' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
        private System.DateTime _dateTime;
    
        /// <summary>
        /// Key member with the same guard, so once tracking is on, the end of an existing event
        /// cannot be changed in place; the assignment throws instead.
        /// </summary>
        public System.DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'EndDate' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }
        private System.DateTime _endDate;
    
        /// <summary>
        /// Ordinary value. A change on a tracked object in any state other than Added or Deleted
        /// turns it Modified.
        /// </summary>
        public double DeltaT
        {
            get { return _deltaT; }
            set
            {
                if (_deltaT != value)
                {
                    _deltaT = value;
                    OnPropertyChanged("DeltaT");
                }
            }
        }
        private double _deltaT;
    
        /// <summary>
        /// Double comparison: when the field already holds NaN, assigning NaN again still counts as
        /// a change, because NaN != NaN is true.
        /// </summary>
        public double ReadVal
        {
            get { return _readVal; }
            set
            {
                if (_readVal != value)
                {
                    _readVal = value;
                    OnPropertyChanged("ReadVal");
                }
            }
        }
        private double _readVal;
    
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
    
        /// <summary>
        /// The copy constructor copies this value in, but the conversion to Events does not write
        /// it back.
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
        /// Not a key member, unlike DateTime, so it can be changed on a tracked object without
        /// throwing. The DateTime tick-only comparison applies here too.
        /// </summary>
        public System.DateTime UTCDateTime
        {
            get { return _uTCDateTime; }
            set
            {
                if (_uTCDateTime != value)
                {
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
        /// Copied in from Events, but not written back by the conversion operator. The same holds
        /// for UTCMon.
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
    
        /// <summary>
        /// Copied in from Events, but not written back by the conversion operator. ClientId,
        /// DateTimeMSec and UTCDateTimeMsec are handled the same way.
        /// </summary>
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
    
        /// <summary>
        /// Key member alongside DateTime. It is held as int and passed to Events unchanged by the
        /// conversion.
        /// </summary>
        public int MiliSecond
        {
            get { return _miliSecond; }
            set
            {
                if (_miliSecond != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'MiliSecond' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _miliSecond = value;
                    OnPropertyChanged("MiliSecond");
                }
            }
        }
        private int _miliSecond;
    
        public string DateTimeMSec
        {
            get { return _dateTimeMSec; }
            set
            {
                if (_dateTimeMSec != value)
                {
                    _dateTimeMSec = value;
                    OnPropertyChanged("DateTimeMSec");
                }
            }
        }
        private string _dateTimeMSec;
    
        public string UTCDateTimeMsec
        {
            get { return _uTCDateTimeMsec; }
            set
            {
                if (_uTCDateTimeMsec != value)
                {
                    _uTCDateTimeMsec = value;
                    OnPropertyChanged("UTCDateTimeMsec");
                }
            }
        }
        private string _uTCDateTimeMsec;
    
        public string StringVal
        {
            get { return _stringVal; }
            set
            {
                if (_stringVal != value)
                {
                    _stringVal = value;
                    OnPropertyChanged("StringVal");
                }
            }
        }
        private string _stringVal;
    
        /// <summary>
        /// Neither copied from Events nor written back to it, so an object built by conversion
        /// holds null here until it is set.
        /// </summary>
        public string IDVAR_EFFECT
        {
            get { return _iDVAR_EFFECT; }
            set
            {
                if (_iDVAR_EFFECT != value)
                {
                    _iDVAR_EFFECT = value;
                    OnPropertyChanged("IDVAR_EFFECT");
                }
            }
        }
        private string _iDVAR_EFFECT;
    
        /// <summary>
        /// Like IDVAR_EFFECT, it takes no part in either conversion.
        /// </summary>
        public string STRINGVAL_EFFECT
        {
            get { return _sTRINGVAL_EFFECT; }
            set
            {
                if (_sTRINGVAL_EFFECT != value)
                {
                    _sTRINGVAL_EFFECT = value;
                    OnPropertyChanged("STRINGVAL_EFFECT");
                }
            }
        }
        private string _sTRINGVAL_EFFECT;
    
        /// <summary>
        /// Key member. It maps to Events.Category, which uses different casing, in both conversion
        /// directions.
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

        #region Change Tracking
    
        /// <summary>
        /// Shared hook for every primitive setter. Added and Deleted states are kept, so an edit
        /// does not overwrite them; every other state becomes Modified. Reading ChangeTracker here
        /// creates the tracker on first use.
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
        /// Raises PropertyChanged only; unlike OnPropertyChanged, it leaves the tracker state as it
        /// is.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation, so handlers can only be attached through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Backing delegate for the explicit PropertyChanged event. It is null while nothing is
        /// subscribed, which is why callers test it first.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// The getter builds a tracker on first use and subscribes HandleObjectStateChanging. The
        /// setter unsubscribes from the previous tracker before replacing it, so a discarded
        /// tracker no longer calls into this object. Null is accepted, and the next get then
        /// creates a fresh tracker.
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
        /// Runs before the tracker changes state. Only a move to Deleted acts, and it calls
        /// ClearNavigationProperties, which is empty in this class.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion

        #region Deserialization

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
	
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // Turns tracking on only once deserialization has finished, so the six key setters
            // start throwing on changes from this point.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Pseudo navigation properties

        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region copy constructors

        public AlternativeEvents()
        {
        }

        /// <summary>
        /// Copies 28 of the 30 properties through their setters, including all six key members, so
        /// the key guards and OnPropertyChanged run for each. IDVAR_EFFECT and STRINGVAL_EFFECT
        /// stay null. A null source throws NullReferenceException on the first read.
        /// </summary>
        public AlternativeEvents(Events source)
        {
            this.DeviceId = source.DeviceId;
            this.IdVar = source.IdVar;
            this.DateTime = source.DateTime;
            this.EndDate = source.EndDate;
            this.DeltaT = source.DeltaT;
            this.ReadVal = source.ReadVal;
            this.UoM = source.UoM;
            this.TimeShort = source.TimeShort;
            this.DoW = source.DoW;
            this.UTCTimeShort = source.UTCTimeShort;
            this.UTCDateTime = source.UTCDateTime;
            this.UTCDay = source.UTCDay;
            this.UTCDoW = source.UTCDoW;
            this.UTCHour = source.UTCHour;
            this.MiliSecond = source.MiliSecond;
            this.StringVal = source.StringVal;
            // The property names differ between the two types: Events.Category feeds CATEGORY.
            this.CATEGORY = source.Category;
            this.YearX = source.YearX;
            this.MonX = source.MonX;
            this.DayX = source.DayX;
            this.HourX = source.HourX;
            this.Description = source.Description;
            this.UTCYear = source.UTCYear;
            this.UTCMon = source.UTCMon;
            this.AccountNo = source.AccountNo;
            this.ClientId = source.ClientId;
            this.DateTimeMSec = source.DateTimeMSec;
            this.UTCDateTimeMsec = source.UTCDateTimeMsec;
        }

        /// <summary>
        /// Builds a new Events from 21 values. Description, UTCYear, UTCMon, AccountNo, ClientId,
        /// DateTimeMSec and UTCDateTimeMsec are copied in by the constructor but are not set here,
        /// so they are not restored on a round trip from Events and back. The two _EFFECT
        /// properties are skipped in both directions. A null source throws on the first member
        /// read.
        /// </summary>
        public static implicit operator Events(AlternativeEvents source)
        {
            Events item;

            item = new Events
            {
                DeviceId = source.DeviceId,
                IdVar = source.IdVar,
                DateTime = source.DateTime,
                EndDate = source.EndDate,
                DeltaT = source.DeltaT,
                ReadVal = source.ReadVal,
                TimeShort = source.TimeShort,
                DoW = source.DoW,
                UTCTimeShort = source.UTCTimeShort,
                UTCDateTime = source.UTCDateTime,
                UTCDay = source.UTCDay,
                UTCDoW = source.UTCDoW,
                UTCHour = source.UTCHour,
                MiliSecond = source.MiliSecond,
                StringVal = source.StringVal,
                Category = source.CATEGORY,
                UoM = source.UoM,
                YearX = source.YearX,
                MonX = source.MonX,
                DayX = source.DayX,
                HourX = source.HourX,
            };

            return item;
        }

        /// <summary>
        /// Delegates to the copy constructor, so it shares that constructor's behaviour on null and
        /// its two skipped properties.
        /// </summary>
        public static implicit operator AlternativeEvents(Events source)
        {
            return new AlternativeEvents(source);
        }

        #endregion
    }
}
