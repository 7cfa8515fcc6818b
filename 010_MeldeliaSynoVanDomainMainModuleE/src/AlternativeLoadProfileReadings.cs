/*
 * Holds one load-profile reading as a self-tracking entity and converts it to and from
 * LoadProfileReading. Each scalar setter ignores an equal value and otherwise calls
 * OnPropertyChanged, which marks the shared ObjectChangeTracker Modified unless it is Added or
 * Deleted, then raises PropertyChanged. ReadingDetailId and UTCDateTime form the key: once
 * tracking is enabled, changing either throws unless the state is Added. The tracker is created on
 * first access, and deserialization turns tracking on. The two implicit operators copy all eleven
 * scalar values, and each one produces a new object.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using Meldelia.SynoVan.Domain.Core.Entities;
    
    public class AlternativeLoadProfileReadings : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Part of the key together with UTCDateTime. The guard runs before the field is written,
        /// so a rejected change leaves both the old value and the tracker state untouched.
        /// </summary>
        public int ReadingDetailId
        {
            get { return _readingDetailId; }
            set
            {
                // Assigning the current value returns here without raising PropertyChanged or
                // marking the object Modified; for example, setting 5 when the field already holds
                // 5 does nothing.
                if (_readingDetailId != value)
                {
                    // Reading ChangeTracker here creates the tracker if none exists yet. The
                    // change is allowed when tracking is off or the state is Added; with tracking
                    // on, any other state throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ReadingDetailId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _readingDetailId = value;
                    OnPropertyChanged("ReadingDetailId");
                }
            }
        }
        private int _readingDetailId;
    
        public System.DateTime UTCDateTime
        {
            get { return _uTCDateTime; }
            set
            {
                // DateTime inequality compares ticks only, so assigning the same clock value with
                // a different Kind counts as no change and is ignored.
                if (_uTCDateTime != value)
                {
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
    
        public int DateId
        {
            get { return _dateId; }
            set
            {
                if (_dateId != value)
                {
                    _dateId = value;
                    OnPropertyChanged("DateId");
                }
            }
        }
        private int _dateId;
    
        public short TimeId
        {
            get { return _timeId; }
            set
            {
                if (_timeId != value)
                {
                    _timeId = value;
                    OnPropertyChanged("TimeId");
                }
            }
        }
        private short _timeId;
    
        public Nullable<double> ReadVal
        {
            get { return _readVal; }
            set
            {
                // Lifted comparison on nullable doubles: null to null is equal and skipped, while
                // null to 0.0 or 0.0 to null counts as a change and marks the object Modified.
                if (_readVal != value)
                {
                    _readVal = value;
                    OnPropertyChanged("ReadVal");
                }
            }
        }
        private Nullable<double> _readVal;
    
        public Nullable<double> RawData
        {
            get { return _rawData; }
            set
            {
                if (_rawData != value)
                {
                    _rawData = value;
                    OnPropertyChanged("RawData");
                }
            }
        }
        private Nullable<double> _rawData;
    
        public Nullable<double> UsageData
        {
            get { return _usageData; }
            set
            {
                if (_usageData != value)
                {
                    _usageData = value;
                    OnPropertyChanged("UsageData");
                }
            }
        }
        private Nullable<double> _usageData;
    
        public Nullable<double> Demand
        {
            get { return _demand; }
            set
            {
                if (_demand != value)
                {
                    _demand = value;
                    OnPropertyChanged("Demand");
                }
            }
        }
        private Nullable<double> _demand;
    
        public bool DstFlag
        {
            get { return _dstFlag; }
            set
            {
                if (_dstFlag != value)
                {
                    _dstFlag = value;
                    OnPropertyChanged("DstFlag");
                }
            }
        }
        private bool _dstFlag;
    
        public string Flag
        {
            get { return _flag; }
            set
            {
                // Strings compare by value, so assigning an equal but distinct string instance is
                // treated as no change.
                if (_flag != value)
                {
                    _flag = value;
                    OnPropertyChanged("Flag");
                }
            }
        }
        private string _flag;
    
        public System.DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
        private System.DateTime _dateTime;

        #endregion
        #region Object State

        /// <summary>
        /// Reads and writes go straight to the tracker, so even reading this property creates one;
        /// writing here bypasses OnPropertyChanged and raises no event.
        /// </summary>
        public ObjectState ObjectState
        {
            get { return ChangeTracker.State; }
            set { ChangeTracker.State = value; }
        }

        #endregion
        #region Change Tracking
        
        /// <summary>
        /// Sets Modified without checking ChangeTrackingEnabled, so edits made before tracking is
        /// on still change the state. Added and Deleted are left as they are, so a new or removed
        /// entity is not turned into a plain update.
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
        /// Raises the same event as OnPropertyChanged but leaves the tracker state alone.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Implemented explicitly, so handlers can attach only through an INotifyPropertyChanged
        /// reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
    
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// The getter creates a tracker on first use and subscribes to its state changes. The
        /// setter moves that subscription from the old tracker to the new one, so only the current
        /// tracker can trigger ClearNavigationProperties. Setting null leaves no tracker, and the
        /// next read creates a fresh one.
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
        /// Runs as the tracker is about to change state; only a move to Deleted calls the clear
        /// hook.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected Boolean IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// Tracking is switched on after deserialization, so from then on key properties can be
        /// changed only while the state is Added.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty here, so moving to Deleted clears nothing unless a subclass overrides this.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region Alternative Constructor

        public AlternativeLoadProfileReadings()
        {
        }

        /// <summary>
        /// Each value goes through its setter, so every value that differs from the field default
        /// raises PropertyChanged and passes through OnPropertyChanged. If the new tracker already
        /// had tracking on and a state other than Added, the first changed key would throw. A null
        /// source throws NullReferenceException on the first read.
        /// </summary>
        public AlternativeLoadProfileReadings(LoadProfileReading source)
        {
            ReadingDetailId = source.ReadingDetailId;
            UTCDateTime = source.UTCDateTime;
            DateId = source.DateId;
            TimeId = source.TimeId;
            ReadVal = source.ReadVal;
            RawData = source.RawData;
            UsageData = source.UsageData;
            Demand = source.Demand;
            DstFlag = source.DstFlag;
            Flag = source.Flag;
            DateTime = source.DateTime;
        }

        #endregion

        #region Alias Converters
        /// <summary>
        /// Builds a new LoadProfileReading from the eleven values; the initializer assigns no
        /// tracker or state, and a null source throws when its first member is read.
        /// </summary>
        public static implicit operator LoadProfileReading(AlternativeLoadProfileReadings source)
        {
            return new LoadProfileReading
            {
                ReadingDetailId = source.ReadingDetailId,
                UTCDateTime = source.UTCDateTime,
                DateId = source.DateId,
                TimeId = source.TimeId,
                ReadVal = source.ReadVal,
                RawData = source.RawData,
                UsageData = source.UsageData,
                Demand = source.Demand,
                DstFlag = source.DstFlag,
                Flag = source.Flag,
                DateTime = source.DateTime

            };
        }

        /// <summary>
        /// Delegates to the copying constructor, so the result gets its own tracker rather than
        /// sharing one with the source.
        /// </summary>
        public static implicit operator AlternativeLoadProfileReadings(LoadProfileReading source)
        {
            return new AlternativeLoadProfileReadings(source);
        }
        #endregion
    }
}
