/*
 * Holds one validation rule of a device: whether it applies, a low and a high limit, and a flag
 * type, keyed by DeviceId and ValidType. Setting Device adds this rule to the device's
 * DeviceValidSetting collection, removes it from the previous device's, copies the device id into
 * the key and, with tracking on, records the previous device as the original value. Setting
 * DeviceId to another id drops a Device that no longer matches. A move to Deleted clears the link,
 * and HandleCascadeDelete lets the owner's deletion call MarkAsDeleted here.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Validation rule of a whole device (e.g. ValidType 4 with its low and high limits); deleted with
    /// its device.
    /// </summary>
    [KnownType(typeof(Device))]
    public class DeviceValidSettings : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // A tracked rule in Unchanged or Modified throws; one in Added, or with
                    // tracking off, takes the new id.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Example: Device has DeviceId "D1" and the key is set to "D2". Device becomes
                    // null, which removes the rule from D1's DeviceValidSetting, and the key then
                    // takes "D2".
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

        public short ValidType
        {
            get { return _validType; }
            set
            {
                if (_validType != value)
                {
                    // ValidType is the second part of the key, so moving a tracked rule to another
                    // type throws unless the rule is in Added.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ValidType' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _validType = value;
                    OnPropertyChanged("ValidType");
                }
            }
        }
        private short _validType;

        /// <summary>
        /// ApplyValid and FlagType are free strings; no values for them are checked here.
        /// </summary>
        public string ApplyValid
        {
            get { return _applyValid; }
            set
            {
                if (_applyValid != value)
                {
                    _applyValid = value;
                    OnPropertyChanged("ApplyValid");
                }
            }
        }
        private string _applyValid;

        /// <summary>
        /// Double inequality is used, and NaN never equals itself, so assigning NaN raises a change
        /// every time.
        /// </summary>
        public double LowValue
        {
            get { return _lowValue; }
            set
            {
                if (_lowValue != value)
                {
                    _lowValue = value;
                    OnPropertyChanged("LowValue");
                }
            }
        }
        private double _lowValue;

        public double HighValue
        {
            get { return _highValue; }
            set
            {
                if (_highValue != value)
                {
                    _highValue = value;
                    OnPropertyChanged("HighValue");
                }
            }
        }
        private double _highValue;

        public string FlagType
        {
            get { return _flagType; }
            set
            {
                if (_flagType != value)
                {
                    _flagType = value;
                    OnPropertyChanged("FlagType");
                }
            }
        }
        private string _flagType;
        #endregion

        #region Navigation Properties

        public Device Device
        {
            get { return _device; }
            set
            {
                // Compared by reference, not by DeviceId. The field is written first so that
                // FixupDevice reads the new device.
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
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are kept; other states become Modified on any primitive change.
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
            // Lazily created and subscribed. The setter moves the subscription from the old
            // tracker to the new one, so the handler is attached to one tracker at a time.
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

        protected virtual void ClearNavigationProperties()
        {
            // Clearing through the setter runs FixupDevice, which removes the rule from the
            // device's DeviceValidSetting.
            Device = null;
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
            // Clears the flag before enabling tracking, so later link changes run the fixup
            // normally.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Other state changes of the owner are ignored.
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

            // The Contains checks keep the device's DeviceValidSetting from getting the rule
            // twice, and skip a removal when the rule is already gone.
            if (previousValue != null && previousValue.DeviceValidSetting.Contains(this))
            {
                previousValue.DeviceValidSetting.Remove(this);
            }

            if (Device != null)
            {
                if (!Device.DeviceValidSetting.Contains(this))
                {
                    Device.DeviceValidSetting.Add(this);
                }
                // Copies through the DeviceId setter, where the key check applies. The ids then
                // match, so Device is not cleared.
                DeviceId = Device.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: Device changes from A to B, recording A as the original. Changing back
                // to A finds A stored and removes the entry, so no change to Device remains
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
        #endregion
    }
}
