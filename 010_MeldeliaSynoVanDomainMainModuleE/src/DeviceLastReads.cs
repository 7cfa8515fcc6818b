/*
 * Holds, for one device and one variable category, the date of the last read in local and UTC
 * time, keyed by DeviceId and VariableCategoryId. Each key is tied to a navigation property:
 * setting Device or VariableCategory copies its id into the key, and setting a key to a different
 * id drops a navigation property that no longer matches. FixupDevice also keeps the device's
 * DeviceLastReads collection in step, and both fixups record original values while tracking is on.
 * A move to Deleted clears both links, and HandleCascadeDelete lets an owner's deletion call
 * MarkAsDeleted on this entity.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Last reading date of a device per variable category (DEVICE_LASTREAD), in local and UTC time.
    /// </summary>
    [KnownType(typeof(Device))]
    [KnownType(typeof(VariableCategory))]
    public class DeviceLastReads : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // The key check runs first. On a tracked entity that is not in Added, this
                    // throws even when the change comes from FixupDevice copying the id of a newly
                    // set device.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Example: Device has DeviceId "D1" and the key is set to "D2". Device is set
                    // to null, whose fixup removes this entity from D1's DeviceLastReads, and then
                    // the key takes "D2". When FixupDevice itself copies the id, the ids already
                    // match and Device stays.
                    if (!IsDeserializing && Device != null && Device.DeviceId != value)
                    {
                        Device = null;
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public short VariableCategoryId
        {
            get { return _variableCategoryId; }
            set
            {
                if (_variableCategoryId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'VariableCategoryId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Same rule as for DeviceId: a category whose VariableCategoryId differs from
                    // the new key is dropped. The check is skipped during deserialization, so
                    // fields arriving in any order do not clear links.
                    if (!IsDeserializing && VariableCategory != null && VariableCategory.VariableCategoryId != value)
                    {
                        VariableCategory = null;
                    }
                    _variableCategoryId = value;
                    OnPropertyChanged("VariableCategoryId");
                }
            }
        }
        private short _variableCategoryId;

        public System.DateTime LastReadDate
        {
            get { return _lastReadDate; }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind is
                // not seen as a change.
                if (_lastReadDate != value)
                {
                    _lastReadDate = value;
                    OnPropertyChanged("LastReadDate");
                }
            }
        }
        private System.DateTime _lastReadDate;

        /// <summary>
        /// Stored separately from LastReadDate; nothing here derives one from the other.
        /// </summary>
        public System.DateTime LastReadUTCDate
        {
            get { return _lastReadUTCDate; }
            set
            {
                if (_lastReadUTCDate != value)
                {
                    _lastReadUTCDate = value;
                    OnPropertyChanged("LastReadUTCDate");
                }
            }
        }
        private System.DateTime _lastReadUTCDate;
        #endregion

        #region Navigation Properties

        public Device Device
        {
            get { return _device; }
            set
            {
                // The field is written before the fixup so that FixupDevice sees the new device
                // through the property. Navigation changes raise only PropertyChanged and leave
                // the tracker state alone, though the id copied by the fixup can mark the entity
                // Modified.
                if (!ReferenceEquals(_device, value))
                {
                    var previousValue = _device;
                    _device = value;
                    FixupDevice(previousValue);
                    OnNavigationPropertyChanged("Device");
                }
            }
        }
        private Device _device;

        public VariableCategory VariableCategory
        {
            get { return _variableCategory; }
            set
            {
                if (!ReferenceEquals(_variableCategory, value))
                {
                    var previousValue = _variableCategory;
                    _variableCategory = value;
                    FixupVariableCategory(previousValue);
                    OnNavigationPropertyChanged("VariableCategory");
                }
            }
        }
        private VariableCategory _variableCategory;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept; Unchanged and any other state become Modified on any
            // primitive change.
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

        /// <summary>
        /// Lazily created and subscribed. The setter moves the subscription from the old tracker to
        /// the new one, so the handler is attached to one tracker at a time.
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
        private ObjectChangeTracker _changeTracker;

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Goes through the setters, so each fixup runs: the entity leaves the device's
        /// DeviceLastReads, and the old links are recorded as originals while tracking is on.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Device = null;
            VariableCategory = null;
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
            // Clears the flag before enabling tracking, so later link changes run the fixups
            // normally.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted is passed on; other state changes of the owner are ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion

        #region Association Fixup

        private void FixupDevice(Device previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DeviceLastReads.Contains(this))
            {
                previousValue.DeviceLastReads.Remove(this);
            }

            if (Device != null)
            {
                if (!Device.DeviceLastReads.Contains(this))
                {
                    Device.DeviceLastReads.Add(this);
                }
                // Copying the id goes through the DeviceId setter, where the key check applies.
                // Since the ids now match, that setter does not clear Device again.
                DeviceId = Device.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: Device changes from A to B, recording A as the original. A later change
                // back to A finds A stored and removes the entry, so no change to Device remains
                // recorded.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && ChangeTracker.OriginalValues["Device"] == Device)
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                // A newly linked device that is not tracking is switched to tracking.
                if (Device != null && !Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    Device.StartTracking();
                }
            }
        }

        private void FixupVariableCategory(VariableCategory previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Unlike FixupDevice, no collection on the category side is updated here; only the key
            // is copied.
            if (VariableCategory != null)
            {
                VariableCategoryId = VariableCategory.VariableCategoryId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("VariableCategory")
                    && ChangeTracker.OriginalValues["VariableCategory"] == VariableCategory)
                {
                    ChangeTracker.OriginalValues.Remove("VariableCategory");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("VariableCategory", previousValue);
                }
                // Same original-value and start-tracking steps as FixupDevice, under the key
                // "VariableCategory".
                if (VariableCategory != null && !VariableCategory.ChangeTracker.ChangeTrackingEnabled)
                {
                    VariableCategory.StartTracking();
                }
            }
        }
        #endregion
    }
}
