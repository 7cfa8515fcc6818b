/*
 * Keeps a day key and its collection of readings in step with each reading's back-reference and
 * with the change tracker. Adding a reading to LOAD_PROFILE_READING runs
 * FixupLOAD_PROFILE_READING, which points the reading at this date and, while tracking, starts the
 * reading's tracking and records the addition. Removing a reading clears its back-reference and
 * records the removal. Marking the date Deleted empties the collection through the state-change
 * handler. The fixup is skipped during deserialization, and tracking is enabled only after reading
 * ends.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Day of the load profile (LOAD_PROFILE_DATE) that owns the readings of that day.
    /// </summary>
    [KnownType(typeof(LoadProfileReading))]
    public class LoadProfileDate : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public int DateId
        {
            get { return _dateId; }
            set
            {
                if (_dateId != value)
                {
                    // The key is fixed once tracked unless the entity is still Added, so a new
                    // date can be renumbered before it is saved.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DateId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _dateId = value;
                    OnPropertyChanged("DateId");
                }
            }
        }
        private int _dateId;

        #endregion

        #region Navigation Properties

        public TrackableCollection<LoadProfileReading> LOAD_PROFILE_READING
        {
            get
            {
                // Lazy creation hooks the fixup handler as soon as the collection exists, so no
                // addition can bypass it.
                if (_lOAD_PROFILE_READING == null)
                {
                    _lOAD_PROFILE_READING = new TrackableCollection<LoadProfileReading>();
                    _lOAD_PROFILE_READING.CollectionChanged += FixupLOAD_PROFILE_READING;
                }
                return _lOAD_PROFILE_READING;
            }
            set
            {
                if (!ReferenceEquals(_lOAD_PROFILE_READING, value))
                {
                    // Replacing the whole collection is allowed only with tracking off. With
                    // tracking on, callers must Add to or Remove from the existing collection so
                    // that each change is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The handler moves from the old collection to the new one, so the old
                    // collection no longer affects this date. A null value leaves no handler
                    // attached, and the next get then creates a fresh collection.
                    if (_lOAD_PROFILE_READING != null)
                    {
                        _lOAD_PROFILE_READING.CollectionChanged -= FixupLOAD_PROFILE_READING;
                    }
                    _lOAD_PROFILE_READING = value;
                    if (_lOAD_PROFILE_READING != null)
                    {
                        _lOAD_PROFILE_READING.CollectionChanged += FixupLOAD_PROFILE_READING;
                    }
                    // This raises PropertyChanged but leaves the tracker state as it is; the fixup
                    // records the item changes themselves.
                    OnNavigationPropertyChanged("LOAD_PROFILE_READING");
                }
            }
        }
        private TrackableCollection<LoadProfileReading> _lOAD_PROFILE_READING;

        #endregion

        #region ChangeTracking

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

        protected virtual void OnNavigationPropertyChanged(String propertyName)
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

        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The state-change handler is attached whenever a tracker is created or assigned,
                // and detached from a replaced tracker. Only the current tracker can therefore
                // trigger ClearNavigationProperties.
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
        private ObjectChangeTracker _changeTracker;

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the move to Deleted matters here; the readings are cleared so a deleted date
            // holds none.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            LOAD_PROFILE_READING.Clear();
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
            // The flag is cleared before tracking is turned on, so later collection changes go
            // through the fixup normally.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion

        #region Association Fixup

        private void FixupLOAD_PROFILE_READING(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Items added while the serializer fills the collection are left as read: no
            // back-reference is changed and nothing is recorded.
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (LoadProfileReading item in e.NewItems)
                {
                    // This assignment runs even when tracking is off, so the link is kept on both
                    // sides in either mode.
                    item.LOAD_PROFILE_DATE = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A tracked date pulls each new reading into tracking before recording it,
                        // so both sides of the change are tracked.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LOAD_PROFILE_READING", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (LoadProfileReading item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so a reading
                    // already moved to another date keeps its new parent.
                    if (ReferenceEquals(item.LOAD_PROFILE_DATE, this))
                    {
                        item.LOAD_PROFILE_DATE = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LOAD_PROFILE_READING", item);
                    }
                }
            }
        }

        #endregion
    }
}
