/*
 * Holds a device connection type: a string key and an integer code, with the code also exposed as
 * the PSConnectionType enum through ConnType. Setters raise PropertyChanged and mark the entity
 * Modified. The key may change only while tracking is off or the entity is in Added. There are no
 * navigation properties, so the change tracker needs no state handler.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Connection type of a device, keyed by the id devices store.
    /// </summary>
    public class ConnectionType : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string ConnectionTypeId
        {
            get { return _connectionTypeId; }
            set
            {
                if (_connectionTypeId != value)
                {
                    // Example: a tracked entity in Unchanged or Modified throws here; a new entity
                    // in Added, or one with tracking off, accepts the new key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ConnectionTypeId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _connectionTypeId = value;
                    OnPropertyChanged("ConnectionTypeId");
                }
            }
        }
        private string _connectionTypeId;

        public int ConnTypeId
        {
            get { return _connTypeId; }
            set
            {
                if (_connTypeId != value)
                {
                    _connTypeId = value;
                    OnPropertyChanged("ConnTypeId");
                }
            }
        }
        private int _connTypeId;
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

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        public ObjectChangeTracker ChangeTracker
        {
            // Created lazily on first read. Unlike the linked entities, no handler is subscribed,
            // since there is nothing to clear on deletion.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Deserialized instances always come back with tracking enabled.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Hand-Entered Code

        /// <summary>
        /// Plain casts in both directions. ConnType writes through ConnTypeId, so it raises the
        /// same change notification, and an integer with no matching enum member is cast without
        /// error.
        /// </summary>
        public PSConnectionType ConnType
        {
            get { return (PSConnectionType)this.ConnTypeId; }
            set { this.ConnTypeId = (int)value; }
        }
        #endregion
    }
}
