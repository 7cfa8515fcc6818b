/*
 * Holds a user id, which is the entity key, and a password string, both change tracked. The id
 * cannot change while tracking is on unless the entity is Added. The password can change at any
 * time and marks the entity Modified. Tracking starts once deserialization completes.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// User account (USERS), keyed by its id.
    /// </summary>
    public class User : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // The check runs only when the value really differs, so assigning the current
                    // id to a tracked user does not throw.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private string _id;

        public string Password
        {
            get { return _password; }
            set
            {
                // The password is stored exactly as given, and PropertyChanged reports it by name
                // like any other property.
                if (_password != value)
                {
                    _password = value;
                    OnPropertyChanged("Password");
                }
            }
        }
        private string _password;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Runs after the field is written. A Deleted user stays Deleted and an Added one stays
            // Added, whichever setter is called.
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
