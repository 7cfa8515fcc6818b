/*
 * Holds a caption for one client field: the field name is the key, plus a source string and the
 * custom text. All three setters store only a value that differs and mark the entity Modified
 * through OnPropertyChanged. Only ClientField is locked against change while tracked and not
 * Added. Tracking is enabled after deserialization.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Caption a user gave to a user defined field (FieldSource "D" for device fields); ClientField
    /// names the field.
    /// </summary>
    public class UserDefinedCaptions : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string ClientField
        {
            get { return _clientField; }
            set
            {
                if (_clientField != value)
                {
                    // Key rule: while tracking is on, only an Added caption may change its
                    // ClientField. Any other tracked caption throws InvalidOperationException
                    // before the field is written.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ClientField' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _clientField = value;
                    OnPropertyChanged("ClientField");
                }
            }
        }
        private string _clientField;

        public string FieldSource
        {
            get { return _fieldSource; }
            set
            {
                // FieldSource is not part of the key, so it may change while tracked, and no list
                // of allowed values is enforced here.
                if (_fieldSource != value)
                {
                    _fieldSource = value;
                    OnPropertyChanged("FieldSource");
                }
            }
        }
        private string _fieldSource;

        public string CustomDescription
        {
            get { return _customDescription; }
            set
            {
                if (_customDescription != value)
                {
                    _customDescription = value;
                    OnPropertyChanged("CustomDescription");
                }
            }
        }
        private string _customDescription;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Example: changing CustomDescription on a loaded caption moves it from any state
            // other than Added or Deleted to Modified, while an Added caption stays Added.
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
            // The getter creates the tracker when none is set, so OnDeserializedMethod and the
            // setters can always dereference it.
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
