/*
 * Stores one schedule's file settings under a frozen CommonTaskId key. The settings are kept both
 * as XML text and as a lazily parsed FileSettings object. The text and the object are tied by one
 * rule: while the object is loaded it is the source, and Settings serializes it on every read.
 * Setting Settings discards the object, and FileSettings parses the text again on its next read.
 * All setters report through OnPropertyChanged, which marks the row Modified unless it is Added or
 * Deleted.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// File settings of an export schedule, one row per schedule, keyed by the schedule's
    /// CommonTaskId. The row keeps the FileSettings object as XML in Settings, the column the
    /// generic repository reads and writes.
    /// </summary>
    public class ExportFileSetting : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// Key part: once tracking is enabled, it can change only while the row is Added; otherwise
        /// the setter throws.
        /// </summary>
        public int CommonTaskId
        {
            get { return _commonTaskId; }
            set
            {
                if (_commonTaskId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'CommonTaskId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _commonTaskId = value;
                    OnPropertyChanged("CommonTaskId");
                }
            }
        }
        private int _commonTaskId;

        /// <summary>
        /// While FileSettings holds an object, this gives that object's current XML, so changes
        /// made on it after it was assigned are saved too. Setting the text drops the object; the
        /// next read of FileSettings parses the new text.
        /// </summary>
        public string Settings
        {
            // With no object loaded, this returns the stored text unchanged, which may be null.
            // Otherwise each read builds a new XmlSerializer and serializes the current object.
            // Two reads can therefore differ if the object was edited in between.
            get
            {
                if (_fileSettings == null)
                {
                    return _settings;
                }
                using (StringWriter writer = new StringWriter())
                {
                    new XmlSerializer(typeof(FileSettings)).Serialize(writer, _fileSettings);
                    return writer.ToString();
                }
            }
            set
            {
                // The comparison is against the last text assigned, not against what the getter
                // currently returns.
                if (_settings != value)
                {
                    _settings = value;
                    _fileSettings = null;
                    OnPropertyChanged("Settings");
                }
            }
        }
        private string _settings;

        #endregion

        #region Hand-Entered Code

        public FileSettings FileSettings
        {
            get
            {
                // Parses only when no object is loaded and the text is non-empty, so null or empty
                // text yields null. If the text is not valid FileSettings XML, XmlSerializer
                // throws InvalidOperationException.
                if (_fileSettings == null && !string.IsNullOrEmpty(_settings))
                {
                    using (StringReader reader = new StringReader(_settings))
                    {
                        _fileSettings = (FileSettings)new XmlSerializer(typeof(FileSettings)).Deserialize(reader);
                    }
                }
                return _fileSettings;
            }
            set
            {
                // Only a different instance counts as a change. _settings keeps its old text, and
                // the Settings getter serializes the new object instead.
                if (!ReferenceEquals(_fileSettings, value))
                {
                    _fileSettings = value;
                    OnPropertyChanged("FileSettings");
                }
            }
        }
        private FileSettings _fileSettings;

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

        /// <summary>
        /// No state-change handler is hooked, because this entity has no navigation properties to
        /// clear on delete.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Tracking starts once deserialization ends. From then on, CommonTaskId can change
            // only in the Added state.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        #endregion
    }
}
