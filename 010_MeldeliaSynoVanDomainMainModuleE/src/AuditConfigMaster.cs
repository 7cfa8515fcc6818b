/*
 * Self-tracking audit entry with a guarded key, plain value properties and one child collection.
 * Scalar setters mark the tracker Modified and raise PropertyChanged, while replacing the
 * collection only raises PropertyChanged. FixupAuditConfigDetail listens to the collection: with
 * tracking on, it records additions and removals in the tracker and marks removed details deleted.
 * A handler on the tracker clears the children when the entry itself moves to Deleted.
 * Deserialization sets IsDeserializing so fixup stays silent while the serializer fills the
 * collection, then clears it and enables tracking. Detail is a plain auto-property outside the
 * tracking.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Audit entry of a configuration change: who (UserId), when, what was done to which item; the
    /// changed fields are its AuditConfigDetail rows.
    /// </summary>
    [KnownType(typeof(AuditConfigDetail))]
    public class AuditConfigMaster : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Key property: with tracking on, it can change only while the state is Added.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private int _id;

        /// <summary>
        /// DateTime inequality compares ticks only, so two values with the same ticks but a
        /// different Kind count as equal and do not mark the entry Modified.
        /// </summary>
        public System.DateTime Datetime
        {
            get { return _datetime; }
            set
            {
                if (_datetime != value)
                {
                    _datetime = value;
                    OnPropertyChanged("Datetime");
                }
            }
        }
        private System.DateTime _datetime;

        public string UserId
        {
            get { return _userId; }
            set
            {
                if (_userId != value)
                {
                    _userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }
        private string _userId;

        public string ActionType
        {
            get { return _actionType; }
            set
            {
                if (_actionType != value)
                {
                    _actionType = value;
                    OnPropertyChanged("ActionType");
                }
            }
        }
        private string _actionType;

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

        public string KeyItem
        {
            get { return _keyItem; }
            set
            {
                if (_keyItem != value)
                {
                    _keyItem = value;
                    OnPropertyChanged("KeyItem");
                }
            }
        }
        private string _keyItem;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// The getter creates the collection on first read and hooks the fixup handler, so callers
        /// always get a live, listened-to collection.
        /// </summary>
        public TrackableCollection<AuditConfigDetail> AuditConfigDetail
        {
            get
            {
                if (_auditConfigDetail == null)
                {
                    _auditConfigDetail = new TrackableCollection<AuditConfigDetail>();
                    _auditConfigDetail.CollectionChanged += FixupAuditConfigDetail;
                }
                return _auditConfigDetail;
            }
            set
            {
                // Assigning the same collection instance does nothing.
                if (!ReferenceEquals(_auditConfigDetail, value))
                {
                    // Replacing the collection is allowed only while tracking is off, such as
                    // during deserialization before OnDeserializedMethod runs.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The old collection is unhooked so its later changes no longer reach this
                    // entry's tracker.
                    if (_auditConfigDetail != null)
                    {
                        _auditConfigDetail.CollectionChanged -= FixupAuditConfigDetail;
                    }
                    _auditConfigDetail = value;
                    if (_auditConfigDetail != null)
                    {
                        _auditConfigDetail.CollectionChanged += FixupAuditConfigDetail;
                    }
                    // The navigation notification leaves the tracker state as it is.
                    OnNavigationPropertyChanged("AuditConfigDetail");
                }
            }
        }
        private TrackableCollection<AuditConfigDetail> _auditConfigDetail;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted states survive scalar edits; any other state becomes Modified.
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
        /// Raises PropertyChanged only; a collection swap does not by itself mark the entry
        /// Modified.
        /// </summary>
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
                // A tracker created here gets HandleObjectStateChanging attached, so deletion
                // handling works without any caller wiring.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one. After null is assigned,
                // the next read creates and hooks a fresh tracker.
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
            // Only a change to Deleted clears the details; other state changes leave the
            // collection alone.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            // Reading AuditConfigDetail creates an empty collection if none exists, so Clear never
            // meets null.
            AuditConfigDetail.Clear();
        }

        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before the serializer fills members, so details it adds are not recorded as
            // additions.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared first, then tracking starts, so later collection changes are
            // recorded.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Association Fixup

        /// <summary>
        /// Both branches act only while tracking is enabled; with tracking off, adding or removing
        /// details records nothing.
        /// </summary>
        private void FixupAuditConfigDetail(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (AuditConfigDetail item in e.NewItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A detail whose own tracking is off has StartTracking called on it before
                        // the addition is recorded.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("AuditConfigDetail", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (AuditConfigDetail item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("AuditConfigDetail", item);
                        // A removed detail still in the Added state is dropped without
                        // MarkAsDeleted; any other removed detail is marked deleted.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                }
            }
        }
        #endregion

        #region Extended Properties

        /// <summary>
        /// Not stored: a single detail saved along with this entry.
        /// </summary>
        public AuditConfigDetail Detail { get; set; }
        #endregion
    }
}
