/*
 * Holds a variable category keyed by VariableCategoryId, with the collection CONFIGs of
 * DeviceVariable items. Every addition to or removal from CONFIGs runs FixupCONFIGs, which sets or
 * clears each item's VariableCategory and, while tracking is on, starts tracking new items and
 * records the collection change. A move to Deleted clears CONFIGs. Fixups pause while
 * deserializing.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Category of device variables (VARIABLE_CATEGORY), e.g. a load profile channel name; CONFIGs are
    /// the variables that belong to it.
    /// </summary>
    [KnownType(typeof(DeviceVariable))]
    public class VariableCategory : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public short VariableCategoryId
        {
            get { return _variableCategoryId; }
            set
            {
                if (_variableCategoryId != value)
                {
                    // The key is a short. While tracking is on, only an Added category may change
                    // it, and the check comes before the field is written.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'VariableCategoryId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _variableCategoryId = value;
                    OnPropertyChanged("VariableCategoryId");
                }
            }
        }
        private short _variableCategoryId;

        public string VariableCategoryName
        {
            get { return _variableCategoryName; }
            set
            {
                if (_variableCategoryName != value)
                {
                    _variableCategoryName = value;
                    OnPropertyChanged("VariableCategoryName");
                }
            }
        }
        private string _variableCategoryName;

        public string VariableType
        {
            get { return _variableType; }
            set
            {
                if (_variableType != value)
                {
                    _variableType = value;
                    OnPropertyChanged("VariableType");
                }
            }
        }
        private string _variableType;
        #endregion

        #region Navigation Properties

        public TrackableCollection<DeviceVariable> CONFIGs
        {
            get
            {
                // Created on first read with FixupCONFIGs attached, so items added through the
                // getter are linked to this category even before tracking starts.
                if (_cONFIGs == null)
                {
                    _cONFIGs = new TrackableCollection<DeviceVariable>();
                    _cONFIGs.CollectionChanged += FixupCONFIGs;
                }
                return _cONFIGs;
            }
            set
            {
                if (!ReferenceEquals(_cONFIGs, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off. The
                    // handler moves from the old collection to the new one, but items already in
                    // the assigned collection are not linked, because no CollectionChanged event
                    // is raised for them.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_cONFIGs != null)
                    {
                        _cONFIGs.CollectionChanged -= FixupCONFIGs;
                    }
                    _cONFIGs = value;
                    if (_cONFIGs != null)
                    {
                        _cONFIGs.CollectionChanged += FixupCONFIGs;
                    }
                    OnNavigationPropertyChanged("CONFIGs");
                }
            }
        }
        private TrackableCollection<DeviceVariable> _cONFIGs;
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

        /// <summary>
        /// Runs when this category is about to become Deleted; the removals reach FixupCONFIGs
        /// through the collection's CollectionChanged handler.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            CONFIGs.Clear();
        }

        /// <summary>
        /// Set by the serialization callbacks. While it is true, FixupCONFIGs returns at once, so
        /// restoring the collection does not rewrite item links or record additions.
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
            // Cleared before tracking is enabled, so later collection changes are handled
            // normally.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Association Fixup

        private void FixupCONFIGs(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Returning here keeps restored members from being recorded as new additions.
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (DeviceVariable item in e.NewItems)
                {
                    // Each added item is pointed at this category, whatever category it had
                    // before.
                    item.VariableCategory = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // An untracked item is started first, so both sides are tracked before the
                        // addition is recorded under CONFIGs.
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CONFIGs", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (DeviceVariable item in e.OldItems)
                {
                    // Only an item that still points here is detached. Example: an item moved from
                    // category A to B, then removed from A's CONFIGs, keeps VariableCategory B.
                    if (ReferenceEquals(item.VariableCategory, this))
                    {
                        item.VariableCategory = null;
                    }
                    // Removals are recorded only while tracking is on; otherwise the item is
                    // unlinked and nothing is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CONFIGs", item);
                    }
                }
            }
        }
        #endregion
    }
}
