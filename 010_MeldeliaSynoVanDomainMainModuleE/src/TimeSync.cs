/*
 * Keeps three time synchronisation settings as change-tracked fields. Each setter stores only a
 * value that differs and then calls OnPropertyChanged, which moves the tracker to Modified unless
 * the entity is Added or Deleted, then notifies listeners. The tracker is created on first use,
 * and deserialization turns tracking on once the object is restored.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// System time synchronisation settings copied to devices: whether it is enabled ("Yes") and the
    /// drift bounds.
    /// </summary>
    public class TimeSync : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string TimeSyncEnable
        {
            get { return _timeSyncEnable; }
            set
            {
                // The != test means assigning the current value raises no event and leaves the
                // state alone; for the string it compares by value, so an equal but distinct
                // string counts as unchanged.
                if (_timeSyncEnable != value)
                {
                    _timeSyncEnable = value;
                    OnPropertyChanged("TimeSyncEnable");
                }
            }
        }
        private string _timeSyncEnable;

        public short MinBoundary
        {
            get { return _minBoundary; }
            set
            {
                if (_minBoundary != value)
                {
                    _minBoundary = value;
                    OnPropertyChanged("MinBoundary");
                }
            }
        }
        private short _minBoundary;

        public short MaxBoundary
        {
            get { return _maxBoundary; }
            set
            {
                if (_maxBoundary != value)
                {
                    _maxBoundary = value;
                    OnPropertyChanged("MaxBoundary");
                }
            }
        }
        private short _maxBoundary;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // This test does not read ChangeTrackingEnabled: any state other than Added or Deleted
            // becomes Modified, so an Added entity stays Added and a Deleted one stays Deleted.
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
            // Created on first read, so callers never get null, even after null was assigned
            // through the setter.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Runs after deserialization finishes, so an entity that arrives through serialization
            // comes back with tracking enabled.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
