/*
 * Holds a group identified by Id together with the local boxes in it, and keeps both ends of that
 * link consistent while recording changes. Adding a box to LOCAL_BOX runs FixupLOCAL_BOX, which
 * points the box back at this group and, when tracking is on, records the addition. Removing a box
 * clears that back-reference. Scalar setters report through OnPropertyChanged, which moves the
 * tracker to Modified. The serialization hooks suspend fixup while the object is being read and
 * switch tracking on afterwards, and moving the tracker to Deleted empties LOCAL_BOX.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Group of local boxes; LocalBox.PGGroup keeps PGGroupId and the LOCAL_BOX collection in step.
    /// </summary>
    [KnownType(typeof(LocalBox))]
    public class PGGroup : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Id is the key: once tracking is on, it may change only while the state is Added. An
        /// unchanged value returns early, so assigning the same Id again never throws.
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

        #endregion

        #region Navigation Properties

        public TrackableCollection<LocalBox> LOCAL_BOX
        {
            get
            {
                // Created on first read and wired to FixupLOCAL_BOX, so boxes added through the
                // returned collection get their back-reference without any further call.
                if (_lOCAL_BOX == null)
                {
                    _lOCAL_BOX = new TrackableCollection<LocalBox>();
                    _lOCAL_BOX.CollectionChanged += FixupLOCAL_BOX;
                }
                return _lOCAL_BOX;
            }
            set
            {
                if (!ReferenceEquals(_lOCAL_BOX, value))
                {
                    // The whole collection may be swapped only while tracking is off, because the
                    // swap itself records no additions or removals.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    // The old collection is unhooked so later edits to it no longer change this
                    // group; boxes already in either collection are not fixed up by the swap.
                    if (_lOCAL_BOX != null)
                    {
                        _lOCAL_BOX.CollectionChanged -= FixupLOCAL_BOX;
                    }
                    _lOCAL_BOX = value;
                    if (_lOCAL_BOX != null)
                    {
                        _lOCAL_BOX.CollectionChanged += FixupLOCAL_BOX;
                    }
                    OnNavigationPropertyChanged("LOCAL_BOX");
                }
            }
        }
        private TrackableCollection<LocalBox> _lOCAL_BOX;

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Any scalar change moves an Unchanged or Modified entity to Modified. Added and
            // Deleted are kept as they are, so a new row stays an insert and a deleted row stays a
            // delete.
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
        /// Navigation changes only notify listeners and leave the state alone; the fixup methods
        /// record collection changes themselves.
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
                // Created lazily with HandleObjectStateChanging attached. The setter moves that
                // handler from the old tracker to the new one, so a later deletion still empties
                // LOCAL_BOX.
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
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            LOCAL_BOX.Clear();
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // While this flag is set, FixupLOCAL_BOX returns at once, so filling the collection
            // during deserialization neither rewrites the boxes nor records additions.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking starts only once deserialization has finished, so an entity received this
            // way records the changes made to it afterwards.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion

        #region Association Fixup

        private void FixupLOCAL_BOX(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (LocalBox item in e.NewItems)
                {
                    // The back-reference is set first. When the group tracks, a box that is not
                    // yet tracking is started before its addition is recorded under LOCAL_BOX.
                    item.PGGroup = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LOCAL_BOX", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (LocalBox item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so a box that
                    // has already been moved to another group keeps its new group.
                    if (ReferenceEquals(item.PGGroup, this))
                    {
                        item.PGGroup = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LOCAL_BOX", item);
                    }
                }
            }
        }

        #endregion
    }
}
