/*
 * Holds a local box id with change notification and can be deleted along with its owner.
 * HandleCascadeDelete has the signature of the tracker's state-changing event, so when it is
 * subscribed to an owner's tracker it marks this status deleted as the owner moves to Deleted.
 * Tracking is turned on after deserialization.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Status record of a local box. LocalBox.LocalBoxStatuses copies its key into LocalBoxId and
    /// deletes the record with the box.
    /// </summary>
    public class LocalBoxStatus : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public int LocalBoxId
        {
            get { return _localBoxId; }
            set
            {
                // There is no key guard here, so the id can be rewritten in any state. Each real
                // change marks the tracker Modified unless it is Added or Deleted.
                if (_localBoxId != value)
                {
                    _localBoxId = value;
                    OnPropertyChanged("LocalBoxId");
                }
            }
        }
        private int _localBoxId;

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
            // The tracker is created lazily on first use, so property setters never see a null
            // tracker.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Any other new state, such as Modified, is ignored, and the sender is not read.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }

        #endregion
    }
}
