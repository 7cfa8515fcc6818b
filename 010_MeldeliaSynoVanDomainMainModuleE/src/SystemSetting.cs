/*
 * Stores one system setting as a string value under its ParameterName key, raising PropertyChanged
 * and marking the entity Modified when either property really changes. Tracking is switched on
 * after deserialization, and from then on the key is fixed unless the entity is Added.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// System-wide setting (SYSTEM_SETTINGS): a value stored under its parameter name.
    /// </summary>
    public class SystemSetting : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Example: a setting loaded as "A" with tracking on and state Unchanged throws when
        /// renamed to "B". Re-assigning "A" returns quietly, because the equality check comes
        /// first.
        /// </summary>
        public string ParameterName
        {
            get { return _parameterName; }
            set
            {
                if (_parameterName != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ParameterName' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _parameterName = value;
                    OnPropertyChanged("ParameterName");
                }
            }
        }
        private string _parameterName;

        /// <summary>
        /// The value is free text and is never parsed here. Equal text is ignored, so it does not
        /// mark the setting Modified.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
        }
        private string _value;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted are preserved, so editing a new setting before it is saved keeps
            // it an insert.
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
            // Created lazily with no state-change handler, because a setting has no links to clear
            // on delete.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
