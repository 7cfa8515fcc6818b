/*
 * Keeps a device's last reading dates as a change-tracked entity keyed by DeviceId, linked to a
 * single Device whose LastRead points back here. Setters store real changes and call
 * OnPropertyChanged, which marks the tracker Modified unless it is Added or Deleted. Setting
 * Device runs FixupDevice, which unlinks the old device, points the new one back here, copies its
 * key and records the original reference. Setting a different DeviceId drops a mismatched Device.
 * A move to Deleted clears Device through the tracker's ObjectStateChanging hook, and all fixup is
 * skipped while deserializing.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Last reading dates of a device (LASTREAD): load profile (DateTime), registers and events, each
    /// in local and UTC time. Owned one to one by its Device and deleted with it.
    /// </summary>
    [KnownType(typeof(Device))]
    public class LastRead : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Outside deserialization, a Device whose id differs from the new DeviceId is
                    // dropped, so the reference and the key cannot disagree. When FixupDevice
                    // copies Device.DeviceId here, the ids match and the Device stays. While
                    // deserializing, the link is left as restored.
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

        public Nullable<System.DateTime> LastRegisterDatetime
        {
            get { return _lastRegisterDatetime; }
            set
            {
                if (_lastRegisterDatetime != value)
                {
                    _lastRegisterDatetime = value;
                    OnPropertyChanged("LastRegisterDatetime");
                }
            }
        }
        private Nullable<System.DateTime> _lastRegisterDatetime;

        public Nullable<System.DateTime> LastEventDatetime
        {
            get { return _lastEventDatetime; }
            set
            {
                if (_lastEventDatetime != value)
                {
                    _lastEventDatetime = value;
                    OnPropertyChanged("LastEventDatetime");
                }
            }
        }
        private Nullable<System.DateTime> _lastEventDatetime;

        public Nullable<System.DateTime> LastLoadProfileUTCDateTime
        {
            get { return _lastLoadProfileUTCDateTime; }
            set
            {
                if (_lastLoadProfileUTCDateTime != value)
                {
                    _lastLoadProfileUTCDateTime = value;
                    OnPropertyChanged("LastLoadProfileUTCDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _lastLoadProfileUTCDateTime;

        public Nullable<System.DateTime> LastRegisterUTCDateTime
        {
            get { return _lastRegisterUTCDateTime; }
            set
            {
                if (_lastRegisterUTCDateTime != value)
                {
                    _lastRegisterUTCDateTime = value;
                    OnPropertyChanged("LastRegisterUTCDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _lastRegisterUTCDateTime;

        public Nullable<System.DateTime> LastEventUTCDateTime
        {
            get { return _lastEventUTCDateTime; }
            set
            {
                if (_lastEventUTCDateTime != value)
                {
                    _lastEventUTCDateTime = value;
                    OnPropertyChanged("LastEventUTCDateTime");
                }
            }
        }
        private Nullable<System.DateTime> _lastEventUTCDateTime;
        #endregion

        #region Navigation Properties

        public Device Device
        {
            get { return _device; }
            set
            {
                // Assigning the same Device object again does nothing. This also ends any
                // back-and-forth if the other side sets this reference to the current device.
                if (!ReferenceEquals(_device, value))
                {
                    var previousValue = _device;
                    _device = value;
                    FixupDevice(previousValue);
                    // Navigation changes raise PropertyChanged without marking the entity
                    // Modified; a DeviceId change made by the fixup marks it through its own
                    // setter.
                    OnNavigationPropertyChanged("Device");
                }
            }
        }
        private Device _device;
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
                    // Subscribing here makes a move to Deleted on the default tracker reach
                    // ClearNavigationProperties and drop the Device link.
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
            // Going through the setter makes FixupDevice unlink this entity from the device and
            // record the old reference; DeviceId is left as it was.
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
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion

        #region Association Fixup

        private void FixupDevice(Device previousValue)
        {
            // While deserializing, links are restored as stored, so nothing is rewired or recorded
            // here.
            if (IsDeserializing)
            {
                return;
            }

            // The old device is detached only if it still points at this LastRead, so a device
            // that has already moved on to another LastRead is left alone.
            if (previousValue != null && ReferenceEquals(previousValue.LastRead, this))
            {
                previousValue.LastRead = null;
            }

            if (Device != null)
            {
                Device.LastRead = this;
                // Copying the key goes through the DeviceId setter. A tracked LastRead outside the
                // Added state that is given a device with a different id therefore throws
                // InvalidOperationException from the key guard.
                DeviceId = Device.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Worked through: changing Device from A to B passes A to RecordOriginalValue. If
                // the entry for "Device" then holds A, setting Device back to A finds it equal and
                // removes the entry, so the round trip leaves no recorded change.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && ChangeTracker.OriginalValues["Device"] == Device)
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                // Tracking spreads across the link: a newly attached Device that is not tracking
                // yet is started here.
                if (Device != null && !Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    Device.StartTracking();
                }
            }
        }
        #endregion
    }
}
