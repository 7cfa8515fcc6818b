/*
 * Holds one protocol parameter row for a device as a self-tracking entity, keyed by DeviceId and
 * ParameterId, and keeps its link to a parent Device consistent from both sides. Each primitive
 * setter raises PropertyChanged through OnPropertyChanged. That call also moves the tracker to
 * Modified unless the state is Added or Deleted. Assigning TOPOLOGY runs FixupTOPOLOGY, which
 * moves this object between the old and new device's DEVICE_PROTOCOL_SETTINGS collections, copies
 * the device's DeviceId into the key and records the original reference. Deserialization sets
 * IsDeserializing so fixups are skipped, then switches tracking on once it finishes.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using Meldelia.SynoVan.Domain.Core.Entities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;

    [KnownType(typeof(Device))]
    public class DeviceProtocolSetting : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property. When the new value differs from the DeviceId of the attached TOPOLOGY, the
        /// reference is dropped so key and navigation never disagree. While IsDeserializing is set,
        /// any reference is left as read.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // For example, a tracked entity in the Unchanged or Modified state throws
                    // here, while an untracked entity or one marked Added may change its key
                    // freely.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    if (!IsDeserializing)
                    {
                        if (TOPOLOGY != null && TOPOLOGY.DeviceId != value)
                        {
                            // Nulling TOPOLOGY runs FixupTOPOLOGY with no current device, so it
                            // does not write DeviceId back and no loop forms.
                            TOPOLOGY = null;
                        }
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;
    
        /// <summary>
        /// Second key property, under the same rule as DeviceId but with no navigation to keep in
        /// step.
        /// </summary>
        public short ParameterId
        {
            get { return _parameterId; }
            set
            {
                if (_parameterId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ParameterId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _parameterId = value;
                    OnPropertyChanged("ParameterId");
                }
            }
        }
        private short _parameterId;
    
        /// <summary>
        /// Ordinary value column with no key rule; a change only notifies listeners and flags the
        /// tracker Modified.
        /// </summary>
        public string ParameterValue
        {
            get { return _parameterValue; }
            set
            {
                if (_parameterValue != value)
                {
                    _parameterValue = value;
                    OnPropertyChanged("ParameterValue");
                }
            }
        }
        private string _parameterValue;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Reference to the owning Device, which is the principal end of the identifying
        /// relationship that supplies DeviceId.
        /// </summary>
        public Device TOPOLOGY
        {
            get { return _tOPOLOGY; }
            set
            {
                if (!ReferenceEquals(_tOPOLOGY, value))
                {
                    // Once the entity is tracked and not Added, a non-null device must carry the
                    // same DeviceId. Setting null is still allowed, which is what
                    // ClearNavigationProperties relies on during delete.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added && value != null)
                    {
                        // This the dependent end of an identifying relationship, so the principal end cannot be changed if it is already set,
                        // otherwise it will result in an orphaned dependent.
                        if (DeviceId != value.DeviceId)
                        {
                            throw new InvalidOperationException("The principal end of an identifying relationship can only be changed when the dependent end is in the Added state.");
                        }
                    }
                    // The previous reference is kept so the fixup can remove this object from the
                    // old device's collection and record it as the original value.
                    var previousValue = _tOPOLOGY;
                    _tOPOLOGY = value;
                    FixupTOPOLOGY(previousValue);
                    // A navigation change only raises PropertyChanged and leaves the state
                    // untouched; the fixup's OriginalValues entry is what marks the change.
                    OnNavigationPropertyChanged("TOPOLOGY");
                }
            }
        }
        private Device _tOPOLOGY;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Shared by every primitive setter. Added and Deleted are kept so a new row stays an
        /// insert and a removed row stays a delete.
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
        /// Navigation changes notify listeners without moving the state to Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Members
    
        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit interface implementation, so listeners must subscribe through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        #endregion
        #region IObjectWithChangeTracker Members
    
        private ObjectChangeTracker _changeTracker;
        /// <summary>
        /// Gets this object's change tracker, creating it on first access.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    // The tracker is created lazily, and the state-change handler is hooked at
                    // creation so delete handling works even if no tracker was assigned.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler moves from the old tracker to the new one, so only the current
                // tracker's state changes reach this object.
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
        /// Handles object state changing events within the change tracker
        /// if the state of the object is actually changed.
        /// </summary>
        /// <param name="sender">The sender parameter is not used.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Entering Deleted detaches TOPOLOGY, which also removes this object from that
            // device's collection.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Whether this object is currently being deserialized from an Xml or Json stream. 
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set before members are read so the setters skip relationship fixup while the graph
            // is only partly built.
            IsDeserializing = true;
        }
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // A freshly deserialized entity starts out tracked, so later changes to its key
            // properties throw unless its state is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        /// <summary>
        /// When hooked to another object's ObjectStateChanging event, passes a transition to
        /// Deleted on to this object.
        /// </summary>
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        protected virtual void ClearNavigationProperties()
        {
            TOPOLOGY = null;
        }
        #region Association Fixup
    
        /// <summary>
        /// Keeps both sides of the TOPOLOGY link in step and records the change for the tracker;
        /// returns at once while deserializing.
        /// </summary>
        private void FixupTOPOLOGY(Device previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.DEVICE_PROTOCOL_SETTINGS.Contains(this))
            {
                previousValue.DEVICE_PROTOCOL_SETTINGS.Remove(this);
            }
            if (TOPOLOGY != null)
            {
                if (!TOPOLOGY.DEVICE_PROTOCOL_SETTINGS.Contains(this))
                {
                    TOPOLOGY.DEVICE_PROTOCOL_SETTINGS.Add(this);
                }
                // When tracked and not Added, the check in the TOPOLOGY setter has already made
                // the ids equal, so this assignment does nothing; otherwise it adopts the device's
                // key.
                DeviceId = TOPOLOGY.DeviceId;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // For example, with an original device A, setting B records A, and setting A again
                // finds the stored original equal to the current value and removes the entry, so a
                // round trip counts as no change.
                if (ChangeTracker.OriginalValues.ContainsKey("TOPOLOGY")
                    && (ChangeTracker.OriginalValues["TOPOLOGY"] == TOPOLOGY))
                {
                    ChangeTracker.OriginalValues.Remove("TOPOLOGY");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TOPOLOGY", previousValue);
                }
                // A device reached through a tracked setting starts tracking too, so the graph is
                // tracked as a unit.
                if (TOPOLOGY != null && !TOPOLOGY.ChangeTracker.ChangeTrackingEnabled)
                {
                    TOPOLOGY.StartTracking();
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
