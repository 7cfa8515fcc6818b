/*
 * Self-tracking entity with four plain properties and no key guard, so each one,
 * AuditConfigMasterId included, may change even while the object is tracked. Every setter skips
 * equal values; otherwise it stores the value and calls OnPropertyChanged, which marks the tracker
 * Modified unless the object is Added or Deleted and raises PropertyChanged. Tracking is switched
 * on after deserialization.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// One changed field of an audit entry: its old and new value.
    /// </summary>
    public class AuditConfigDetail : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Unlike a key property, this value has no tracking guard, so a tracked detail can be
        /// moved to another number.
        /// </summary>
        public int AuditConfigMasterId
        {
            get { return _auditConfigMasterId; }
            set
            {
                if (_auditConfigMasterId != value)
                {
                    _auditConfigMasterId = value;
                    OnPropertyChanged("AuditConfigMasterId");
                }
            }
        }
        private int _auditConfigMasterId;

        public string ChangedItem
        {
            get { return _changedItem; }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, is a no-op.
                if (_changedItem != value)
                {
                    _changedItem = value;
                    OnPropertyChanged("ChangedItem");
                }
            }
        }
        private string _changedItem;

        public string OldValue
        {
            get { return _oldValue; }
            set
            {
                if (_oldValue != value)
                {
                    _oldValue = value;
                    OnPropertyChanged("OldValue");
                }
            }
        }
        private string _oldValue;

        public string NewValue
        {
            get { return _newValue; }
            set
            {
                if (_newValue != value)
                {
                    _newValue = value;
                    OnPropertyChanged("NewValue");
                }
            }
        }
        private string _newValue;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Modified is set on every real property change of an Unchanged object; Added and
            // Deleted stay as they are.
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
            // Created lazily; unlike AuditConfigMaster, no state-change handler is attached here.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Tracking starts after deserialization so that filling the properties does not count as
        /// edits.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
