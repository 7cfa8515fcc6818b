/*
 * Holds one load profile reading as a change-tracked entity. It carries primitive values, three id
 * properties, and references to a LoadProfileTime, a LoadProfileDate and a ReadingDetail.
 * Primitive setters report changes through OnPropertyChanged, which also marks the entity
 * Modified. Navigation setters call a Fixup method that keeps the other end's reading collection
 * and this entity's id in step, and records original references on the ObjectChangeTracker. Id
 * setters work the other way: an id that disagrees with the loaded reference drops that reference.
 * A flag set during data-contract deserialization suspends this until the graph is rebuilt, and
 * the IReading members expose the values with null read as zero.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Metadata;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// The KnownType attributes let a data-contract serializer accept the related entity types
    /// reached from this object; MetadataType links the class to LoadProfileReadingMetadata for
    /// data annotations.
    /// </summary>
    [KnownType(typeof(LoadProfileTime))]
    [KnownType(typeof(LoadProfileDate))]
    [KnownType(typeof(ReadingDetail))]
    [MetadataType(typeof(LoadProfileReadingMetadata))]
    public class LoadProfileReading : IObjectWithChangeTracker, INotifyPropertyChanged, IReading
    {
        #region Primitive Properties
    
        /// <summary>
        /// Part of the key and also the id of ReadingDetail. Once tracking is on, it may change
        /// only while the entity is Added; otherwise the setter throws before anything is changed.
        /// </summary>
        public int ReadingDetailId
        {
            get { return _readingDetailId; }
            set
            {
                if (_readingDetailId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ReadingDetailId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Outside deserialization, a new id that no longer matches the loaded
                    // ReadingDetail detaches that reference, so the id and the reference do not
                    // disagree. During deserialization the reference is left as it is while the
                    // graph is rebuilt.
                    if (!IsDeserializing && ReadingDetail != null && ReadingDetail.ReadingDetailId != value)
                    {
                        ReadingDetail = null;
                    }
                    _readingDetailId = value;
                    OnPropertyChanged("ReadingDetailId");
                }
            }
        }
        private int _readingDetailId;
    
        /// <summary>
        /// Second key property under the same Added-only rule as ReadingDetailId, but with no
        /// navigation reference to clear.
        /// </summary>
        public System.DateTime UTCDateTime
        {
            get { return _uTCDateTime; }
            set
            {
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
    
        /// <summary>
        /// Id of LOAD_PROFILE_DATE. It is not a key, so it can change in any state, and the old
        /// value is passed to RecordOriginalValue before it is overwritten.
        /// </summary>
        public int DateId
        {
            get { return _dateId; }
            set
            {
                if (_dateId != value)
                {
                    ChangeTracker.RecordOriginalValue("DateId", _dateId);
                    // Example: with LOAD_PROFILE_DATE loaded and holding DateId 5, setting DateId
                    // to 6 nulls the reference, and FixupLOAD_PROFILE_DATE then removes this
                    // reading from that date's collection. When FixupLOAD_PROFILE_DATE itself
                    // assigns DateId, the values already match and the reference stays.
                    if (!IsDeserializing && LOAD_PROFILE_DATE != null && LOAD_PROFILE_DATE.DateId != value)
                    {
                        LOAD_PROFILE_DATE = null;
                    }
                    _dateId = value;
                    OnPropertyChanged("DateId");
                }
            }
        }
        private int _dateId;
    
        /// <summary>
        /// Same pattern as DateId, tied to the Time reference and its TimeId.
        /// </summary>
        public short TimeId
        {
            get { return _timeId; }
            set
            {
                if (_timeId != value)
                {
                    ChangeTracker.RecordOriginalValue("TimeId", _timeId);
                    if (!IsDeserializing && Time != null && Time.TimeId != value)
                    {
                        Time = null;
                    }
                    _timeId = value;
                    OnPropertyChanged("TimeId");
                }
            }
        }
        private short _timeId;
    
        /// <summary>
        /// ReadVal, UsageData and Demand back the IReading values further down, where null is read
        /// as 0.
        /// </summary>
        public Nullable<double> ReadVal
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
        private Nullable<double> _readVal;
    
        /// <summary>
        /// Plain change-notifying value with no IReading counterpart.
        /// </summary>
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
                if (_flag != value)
                {
                    _flag = value;
                    OnPropertyChanged("Flag");
                }
            }
        }
        private string _flag;
    
        /// <summary>
        /// Kept apart from the key UTCDateTime; Year through Minute below are taken from this
        /// value, not from UTCDateTime.
        /// </summary>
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

        #region Navigation Properties
    
        /// <summary>
        /// The field is assigned before FixupTime runs, so the fixup and the TimeId setter it
        /// triggers already see the new reference. The ReferenceEquals check ends the round trip
        /// when LoadProfileTime's collection handler sets Time back to this same object.
        /// </summary>
        public LoadProfileTime Time
        {
            get { return _time; }
            set
            {
                if (!ReferenceEquals(_time, value))
                {
                    var previousValue = _time;
                    _time = value;
                    FixupTime(previousValue);
                    // Navigation changes only raise the event and leave the entity state alone;
                    // the state changes only if the fixup assigns a different TimeId.
                    OnNavigationPropertyChanged("Time");
                }
            }
        }
        private LoadProfileTime _time;
    
        public ReadingDetail ReadingDetail
        {
            get { return _readingDetail; }
            set
            {
                if (!ReferenceEquals(_readingDetail, value))
                {
                    // Setting null always passes this check, which lets ClearNavigationProperties
                    // detach a deleted reading. A non-null detail with a different id is refused
                    // once tracking is on and the reading is not Added, because FixupReadingDetail
                    // would otherwise have to rewrite the key ReadingDetailId.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null && ReadingDetailId != value.ReadingDetailId)
                    {
                        // This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
                        // otherwise it can only be set to an entity with a matching primary key.
                        throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                    }
                    var previousValue = _readingDetail;
                    _readingDetail = value;
                    FixupReadingDetail(previousValue);
                    OnNavigationPropertyChanged("ReadingDetail");
                }
            }
        }
        private ReadingDetail _readingDetail;
    
        public LoadProfileDate LOAD_PROFILE_DATE
        {
            get { return _lOAD_PROFILE_DATE; }
            set
            {
                if (!ReferenceEquals(_lOAD_PROFILE_DATE, value))
                {
                    var previousValue = _lOAD_PROFILE_DATE;
                    _lOAD_PROFILE_DATE = value;
                    FixupLOAD_PROFILE_DATE(previousValue);
                    OnNavigationPropertyChanged("LOAD_PROFILE_DATE");
                }
            }
        }
        private LoadProfileDate _lOAD_PROFILE_DATE;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// A primitive change moves an entity in any other state to Modified, while Added and
        /// Deleted are kept so that a new or removed entity is not turned into an update. Listeners
        /// are then notified with the property name.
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
    
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface event, reachable only through an INotifyPropertyChanged reference;
        /// both event-raising methods fire the private backing event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first read, so the getter never returns null. Replacing it moves the Deleted
        /// handler from the old tracker to the new one, so state changes on the current tracker
        /// still clear the references.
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
        /// When the entity is about to become Deleted, its references are dropped. Through the
        /// fixups, this removes it from the collections of its Time, ReadingDetail and
        /// LOAD_PROFILE_DATE.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks; while it is set,
        /// fixups return early and id setters keep their references.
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
            // Tracking is switched on only after the object has been read, so the key guards and
            // the original-value recording in the fixups do not act during deserialization.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // This entity type is the dependent end in at least one association that performs cascade deletes.
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // When the sender moves to Deleted, this reading is marked deleted as well.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
    
        /// <summary>
        /// Assigning null through each setter, rather than clearing the fields, runs the fixups so
        /// the other ends' collections lose this reading too.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Time = null;
            this.ReadingDetail = null;
            this.LOAD_PROFILE_DATE = null;
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Called by the Time setter once the field holds the new value. It keeps both ends of the
        /// association in step and records the previous reference.
        /// </summary>
        private void FixupTime(LoadProfileTime previousValue)
        {
            if (IsDeserializing)
            {
                // Fixup is handled by deserialization since the graph is self consistent.
                return;
            }
    
            // The Contains checks stop the two-way update from removing or adding twice, since
            // changing the collection raises LoadProfileTime's handler, which assigns Time again.
            if (previousValue != null && previousValue.LoadProfileReading.Contains(this))
            {
                previousValue.LoadProfileReading.Remove(this);
            }
    
            if (Time != null)
            {
                if (!Time.LoadProfileReading.Contains(this))
                {
                    Time.LoadProfileReading.Add(this);
                }
                // If the new time's id differs, the TimeId setter records the old id and marks
                // this entity Modified; if it matches, nothing changes.
                TimeId = Time.TimeId;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: OriginalValues may hold A under "Time" after A was replaced by B.
                // Setting Time back to A finds A there and removes the entry, so the round trip
                // leaves no recorded change. Any other switch passes the previous reference to
                // RecordOriginalValue.
                if (ChangeTracker.OriginalValues.ContainsKey("Time")
                    && ChangeTracker.OriginalValues["Time"] == Time)
                {
                    ChangeTracker.OriginalValues.Remove("Time");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Time", previousValue);
                }
                // A newly attached time that is not yet tracked is started, so its own changes are
                // tracked along with this reading.
                if (Time != null && !Time.ChangeTracker.ChangeTrackingEnabled)
                {
                    Time.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupTime for ReadingDetail and its LoadProfileReading collection.
        /// Assigning ReadingDetailId here cannot trip the key guard on a tracked, non-Added entity,
        /// because the setter already refused a detail with a different id.
        /// </summary>
        private void FixupReadingDetail(ReadingDetail previousValue)
        {
            if (IsDeserializing)
            {
                // Fixup is handled by deserialization since the graph is self consistent.
                return;
            }
    
            if (previousValue != null && previousValue.LoadProfileReading.Contains(this))
            {
                previousValue.LoadProfileReading.Remove(this);
            }
    
            if (ReadingDetail != null)
            {
                if (!ReadingDetail.LoadProfileReading.Contains(this))
                {
                    ReadingDetail.LoadProfileReading.Add(this);
                }
                ReadingDetailId = ReadingDetail.ReadingDetailId;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ReadingDetail")
                    && ChangeTracker.OriginalValues["ReadingDetail"] == ReadingDetail)
                {
                    ChangeTracker.OriginalValues.Remove("ReadingDetail");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ReadingDetail", previousValue);
                }
                if (ReadingDetail != null && !ReadingDetail.ChangeTracker.ChangeTrackingEnabled)
                {
                    ReadingDetail.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Same steps as FixupTime for LOAD_PROFILE_DATE, whose reading collection is named
        /// LOAD_PROFILE_READING, and for DateId.
        /// </summary>
        private void FixupLOAD_PROFILE_DATE(LoadProfileDate previousValue)
        {
            if (IsDeserializing)
            {
                // Fixup is handled by deserialization since the graph is self consistent.
                return;
            }
    
            if (previousValue != null && previousValue.LOAD_PROFILE_READING.Contains(this))
            {
                previousValue.LOAD_PROFILE_READING.Remove(this);
            }
    
            if (LOAD_PROFILE_DATE != null)
            {
                if (!LOAD_PROFILE_DATE.LOAD_PROFILE_READING.Contains(this))
                {
                    LOAD_PROFILE_DATE.LOAD_PROFILE_READING.Add(this);
                }
                DateId = LOAD_PROFILE_DATE.DateId;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("LOAD_PROFILE_DATE")
                    && ChangeTracker.OriginalValues["LOAD_PROFILE_DATE"] == LOAD_PROFILE_DATE)
                {
                    ChangeTracker.OriginalValues.Remove("LOAD_PROFILE_DATE");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("LOAD_PROFILE_DATE", previousValue);
                }
                if (LOAD_PROFILE_DATE != null && !LOAD_PROFILE_DATE.ChangeTracker.ChangeTrackingEnabled)
                {
                    LOAD_PROFILE_DATE.StartTracking();
                }
            }
        }

        #endregion

        #region Implement IReading

        /// <summary>
        /// Passes through to ReadingDetail, so both reading and setting it require ReadingDetail to
        /// be set.
        /// </summary>
        public string IdVar
        {
            get { return this.ReadingDetail.IdVar; }
            set { this.ReadingDetail.IdVar = value; }
        }

        /// <summary>
        /// Example: with ReadVal null the getter returns 0. Setting that 0 back stores 0, not null,
        /// so ReadVal becomes non-null and OnPropertyChanged marks the entity Modified.
        /// </summary>
        public double ReadingValue
        {
            get
            {
                return ReadVal.HasValue ? this.ReadVal.Value : 0;
            }
            set
            {
                this.ReadVal = Convert.ToDouble(value);
            }
        }

        /// <summary>
        /// Same null-to-zero mapping over UsageData.
        /// </summary>
        public double ReadingUsage
        {
            get
            {
                return UsageData.HasValue ? this.UsageData.Value : 0;
            }
            set
            {
                this.UsageData = Convert.ToDouble(value);
            }
        }

        /// <summary>
        /// Same null-to-zero mapping over Demand.
        /// </summary>
        public double ReadingDemand
        {
            get
            {
                return Demand.HasValue ? this.Demand.Value : 0;
            }
            set
            {
                this.Demand = Convert.ToDouble(value);
            }
        }

        /// <summary>
        /// Year through Minute all read from DateTime; seconds and finer parts are not exposed.
        /// </summary>
        public int Year
        {
            get
            {
                return this.DateTime.Year;
            }
        }

        public int Month
        {
            get
            {
                return this.DateTime.Month;
            }
        }

        public int Day
        {
            get
            {
                return this.DateTime.Day;
            }
        }

        public int Hour
        {
            get
            {
                return this.DateTime.Hour;
            }
        }

        public int Minute
        {
            get
            {
                return this.DateTime.Minute;
            }
        }

        #endregion
    }
}
