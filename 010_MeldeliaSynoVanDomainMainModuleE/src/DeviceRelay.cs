/*
 * Defines a tracked entity whose key is a DeviceId string and a Channel number, and which also
 * holds a RelayId value. Each property setter raises PropertyChanged and, through
 * OnPropertyChanged, moves the ObjectChangeTracker state to Modified. Key setters refuse changes
 * once tracking is on, unless the entity is still Added. The tracker is created lazily on first
 * access, and the entity listens to its ObjectStateChanging event. Deserialization callbacks
 * switch tracking on after the object is rebuilt. HandleCascadeDelete lets a principal entity's
 * tracker push a Deleted state down to this one.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Meldelia.SynoVan.Domain.Core.Entities;

    public class DeviceRelay : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key part: while tracking is enabled and the state is anything but Added, a real change
        /// throws. For example, with tracking on and State Unchanged, setting "A" to "B" throws.
        /// Assigning the same value is filtered out by the equality check first, so it never throws
        /// and raises no event.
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
        /// Unlike DeviceId and Channel, RelayId is not treated as a key, so it can change in any
        /// tracker state and simply marks the entity Modified.
        /// </summary>
        public int RelayId
        {
            get { return _relayId; }
            set
            {
                if (_relayId != value)
                {
                    _relayId = value;
                    OnPropertyChanged("RelayId");
                }
            }
        }
        private int _relayId;

        #endregion        
        /// <summary>
        /// Added and Deleted states are kept as they are, because a new or removed entity must not
        /// be downgraded to Modified. Every other state becomes Modified here, whether or not
        /// ChangeTrackingEnabled is set. Reading ChangeTracker here creates the tracker if none
        /// exists yet.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
                ChangeTracker.State = ObjectState.Modified;

            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Raises the notification without touching the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Implementation
    
        /// <summary>
        /// Explicit interface implementation: subscribers must cast to INotifyPropertyChanged to
        /// attach.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// The getter creates a tracker on first use and subscribes to it. The setter detaches from
        /// the old tracker before attaching to the new one, so a replaced tracker no longer drives
        /// this entity. Assigning null leaves the field empty, and the next get builds a fresh
        /// tracker.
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
                if(_changeTracker != null)
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;

                _changeTracker = value;
                if(_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a transition to Deleted clears navigation properties; all other state changes
            // pass through.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        // This event handler will process notifications that occur when the principal end is deleted.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Any state other than Deleted on the principal is ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        /// <summary>
        /// True only between the OnDeserializing and OnDeserialized callbacks.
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
            IsDeserializing = false;
            // Objects rebuilt by the serializer come back with tracking switched on, so later
            // edits are recorded.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion
    }
}
