/*
 * Holds one validation setting row as a change-tracked entity, made of four key values (DeviceId,
 * IdVar, Channel, ValidType) plus ApplyValid, StartDeviceReading and FlagType. Every setter
 * ignores an unchanged value. Otherwise it stores the value and calls OnPropertyChanged, which
 * marks the lazily created ChangeTracker Modified and raises PropertyChanged. The key setters
 * first refuse a change while tracking is on and the state is anything but Added. Deserialization
 * switches tracking on, so a deserialized row accepts edits to non-key values but rejects edits to
 * key values.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Validation rule of a device variable channel (CONFIG_VALID_SETTINGS): which validation
    /// (ValidType), whether it applies, and who set it (FlagType).
    /// </summary>
    public class VariableValidSetting : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Example: on a tracked row in any state but Added, setting DeviceId to a different string
        /// throws and the old value is kept, because the check runs before the assignment; setting
        /// the same string does nothing at all.
        /// </summary>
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
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public string IdVar
        {
            get { return _idVar; }
            set
            {
                if (_idVar != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IdVar' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _idVar = value;
                    OnPropertyChanged("IdVar");
                }
            }
        }
        private string _idVar;

        public short Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Channel' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }
        private short _channel;

        /// <summary>
        /// ValidType is guarded like the other key values, so choosing another validation kind on a
        /// tracked, non-Added row throws instead of editing; assigning it before tracking starts or
        /// while the row is Added is allowed.
        /// </summary>
        public short ValidType
        {
            get { return _validType; }
            set
            {
                if (_validType != value)
                {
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
        /// Non-key values have no guard: any change, tracked or not, is stored and moves the
        /// tracker to Modified unless it is Added or Deleted.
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

        public double StartDeviceReading
        {
            get { return _startDeviceReading; }
            set
            {
                // Compared with !=, so NaN never equals the stored value and each assignment of
                // NaN stores it and raises the change again.
                if (_startDeviceReading != value)
                {
                    _startDeviceReading = value;
                    OnPropertyChanged("StartDeviceReading");
                }
            }
        }
        private double _startDeviceReading;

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

        #region ChangeTracking

        /// <summary>
        /// A row still to be inserted stays Added and one marked Deleted stays Deleted; any other
        /// state becomes Modified. Reading ChangeTracker here creates the tracker if none exists
        /// yet.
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
        /// Explicit interface event, so subscribers reach it only through INotifyPropertyChanged;
        /// their handlers are kept in the private _propertyChanged delegate.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        public ObjectChangeTracker ChangeTracker
        {
            // Created on first read, so the getter never returns null; the setter may store null,
            // and the next read then creates a fresh tracker.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Runs after the serializer has filled the fields, so the key guards above take effect
            // only from this point on.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
