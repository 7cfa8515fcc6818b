/*
 * Holds one stored program of a device: its data, a verification code and a program date, keyed by
 * DeviceId and ProgramDateTime. The device link is the TOPOLOGY property. Its fixup moves this
 * entity between devices' DEVICE_CONFIGURATION collections, copies the device id into the key and
 * records the previous device as the original value while tracking is on. Setting DeviceId to
 * another id drops a TOPOLOGY device that no longer matches. A move to Deleted clears the link,
 * and HandleCascadeDelete lets the owner's deletion call MarkAsDeleted here.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Program (configuration) stored for a device (DEVICE_CONFIGURATION, Device.DEVICE_CONFIGURATION);
    /// deleted with its device.
    /// </summary>
    [KnownType(typeof(Device))]
    public class DeviceProgram : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // Keys can change only while tracking is off or the entity is in Added. The id
                    // copy made by FixupTOPOLOGY is subject to the same check.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Skipped during deserialization so that fields arriving in any order do not
                    // break the link. Otherwise TOPOLOGY is set to null, removing this entity from
                    // that device's DEVICE_CONFIGURATION, before the new key is stored.
                    if (!IsDeserializing && TOPOLOGY != null && TOPOLOGY.DeviceId != value)
                    {
                        TOPOLOGY = null;
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public System.DateTime ProgramDateTime
        {
            get { return _programDateTime; }
            set
            {
                if (_programDateTime != value)
                {
                    // Second part of the key: a tracked program that is not in Added cannot move
                    // to another date.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ProgramDateTime' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _programDateTime = value;
                    OnPropertyChanged("ProgramDateTime");
                }
            }
        }
        private System.DateTime _programDateTime;

        public string ProgramData
        {
            get { return _programData; }
            set
            {
                // Ordinary string comparison; setting the same text again raises nothing and
                // leaves the state unchanged.
                if (_programData != value)
                {
                    _programData = value;
                    OnPropertyChanged("ProgramData");
                }
            }
        }
        private string _programData;

        public string VerificationCode
        {
            get { return _verificationCode; }
            set
            {
                if (_verificationCode != value)
                {
                    _verificationCode = value;
                    OnPropertyChanged("VerificationCode");
                }
            }
        }
        private string _verificationCode;

        #endregion

        #region Navigation Properties

        public Device TOPOLOGY
        {
            get { return _tOPOLOGY; }
            set
            {
                // Reference comparison: another Device instance with the same DeviceId still
                // counts as a change and runs the fixup.
                if (!ReferenceEquals(_tOPOLOGY, value))
                {
                    var previousValue = _tOPOLOGY;
                    _tOPOLOGY = value;
                    FixupTOPOLOGY(previousValue);
                    OnNavigationPropertyChanged("TOPOLOGY");
                }
            }
        }
        private Device _tOPOLOGY;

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
            // tracker to the new one, so the handler never listens to two trackers.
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
            // Runs through the TOPOLOGY setter so that the fixup removes this program from the
            // device's DEVICE_CONFIGURATION.
            TOPOLOGY = null;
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
            // Fixups skipped while the flag was set are not replayed; tracking is then always
            // enabled.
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

        private void FixupTOPOLOGY(Device previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Removing from the old device before adding to the new one keeps this program from
            // staying in both collections. The Contains checks avoid a duplicate entry.
            if (previousValue != null && previousValue.DEVICE_CONFIGURATION.Contains(this))
            {
                previousValue.DEVICE_CONFIGURATION.Remove(this);
            }

            if (TOPOLOGY != null)
            {
                if (!TOPOLOGY.DEVICE_CONFIGURATION.Contains(this))
                {
                    TOPOLOGY.DEVICE_CONFIGURATION.Add(this);
                }
                // Example: setting TOPOLOGY to a device with DeviceId "D7" on an Added program
                // gives DeviceId "D7". The DeviceId setter then finds the ids equal and keeps
                // TOPOLOGY.
                DeviceId = TOPOLOGY.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: TOPOLOGY changes from A to B, recording A as the original. Changing
                // back to A finds A stored and drops the entry, so the link reads as unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("TOPOLOGY")
                    && ChangeTracker.OriginalValues["TOPOLOGY"] == TOPOLOGY)
                {
                    ChangeTracker.OriginalValues.Remove("TOPOLOGY");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TOPOLOGY", previousValue);
                }
                // A newly linked device that is not tracking is switched to tracking.
                if (TOPOLOGY != null && !TOPOLOGY.ChangeTracker.ChangeTrackingEnabled)
                {
                    TOPOLOGY.StartTracking();
                }
            }
        }

        #endregion
    }
}
