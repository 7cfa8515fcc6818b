/*
 * Holds one load profile time slot as a change-tracked entity with its own key, a few value
 * properties and the collection of LoadProfileReading entities that point to it. Primitive setters
 * report changes through OnPropertyChanged, which marks the entity Modified. The collection is
 * watched through its CollectionChanged event. Adding a reading sets that reading's Time to this
 * object, and removing one clears its Time only if it still points here. Additions and removals
 * are recorded on the ObjectChangeTracker while tracking is on, and deserialization suspends the
 * fixup until it ends.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Lets a data-contract serializer accept the LoadProfileReading entities reached through the
    /// collection.
    /// </summary>
    [KnownType(typeof(LoadProfileReading))]
    public class LoadProfileTime : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property: once tracking is on it can change only while the entity is Added,
        /// otherwise the setter throws. Readings copy this value into their TimeId when their Time
        /// is assigned.
        /// </summary>
        public short TimeId
        {
            get { return _timeId; }
            set
            {
                if (_timeId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'TimeId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _timeId = value;
                    OnPropertyChanged("TimeId");
                }
            }
        }
        private short _timeId;
    
        /// <summary>
        /// Plain value properties; each real change notifies listeners and marks the entity
        /// Modified unless it is Added or Deleted.
        /// </summary>
        public byte MinuteX
        {
            get { return _minuteX; }
            set
            {
                if (_minuteX != value)
                {
                    _minuteX = value;
                    OnPropertyChanged("MinuteX");
                }
            }
        }
        private byte _minuteX;
    
        public int HourX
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
        private int _hourX;
    
        public string TimeString
        {
            get { return _timeString; }
            set
            {
                if (_timeString != value)
                {
                    _timeString = value;
                    OnPropertyChanged("TimeString");
                }
            }
        }
        private string _timeString;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Created on first read with the fixup handler attached, so additions and removals made
        /// through it reach FixupLoadProfileReading.
        /// </summary>
        public TrackableCollection<LoadProfileReading> LoadProfileReading
        {
            get
            {
                if (_loadProfileReading == null)
                {
                    _loadProfileReading = new TrackableCollection<LoadProfileReading>();
                    _loadProfileReading.CollectionChanged += FixupLoadProfileReading;
                }
                return _loadProfileReading;
            }
            set
            {
                if (!ReferenceEquals(_loadProfileReading, value))
                {
                    // Replacing the whole collection is refused while tracking is on, since the
                    // swap itself is not recorded. Otherwise the handler moves from the old
                    // collection to the new one.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_loadProfileReading != null)
                    {
                        _loadProfileReading.CollectionChanged -= FixupLoadProfileReading;
                    }
                    _loadProfileReading = value;
                    if (_loadProfileReading != null)
                    {
                        _loadProfileReading.CollectionChanged += FixupLoadProfileReading;
                    }
                    OnNavigationPropertyChanged("LoadProfileReading");
                }
            }
        }
        private TrackableCollection<LoadProfileReading> _loadProfileReading;

        #endregion

        #region ChangeTracking

        /// <summary>
        /// Same state rule as in LoadProfileReading: other states become Modified, while Added and
        /// Deleted stay.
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
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first read; a replacement tracker gets the Deleted handler moved onto it.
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
        /// Deletion empties the reading collection.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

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
            // Tracking, and with it the TimeId key guard and collection recording, starts only
            // after deserialization ends.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            this.LoadProfileReading.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Runs on every CollectionChanged of the reading collection, handling added and removed
        /// items separately.
        /// </summary>
        private void FixupLoadProfileReading(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                // Fixup is handled by deserialization since the graph is self consistent.
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (LoadProfileReading item in e.NewItems)
                {
                    // Setting item.Time runs the reading's FixupTime, which finds the item already
                    // in this collection and copies TimeId. A reading moved here from another time
                    // is removed from that time's collection there.
                    item.Time = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            // An untracked reading is started before the addition is recorded, so
                            // its later changes are tracked as well.
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LoadProfileReading", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (LoadProfileReading item in e.OldItems)
                {
                    // The reference check keeps a reading that already points at another time from
                    // being cleared. Example: setting reading.Time to B removes it from A's
                    // collection; A's handler then sees Time is B and leaves it.
                    if (ReferenceEquals(item.Time, this))
                    {
                        item.Time = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LoadProfileReading", item);
                    }
                }
            }
        }

        #endregion

    }
}
