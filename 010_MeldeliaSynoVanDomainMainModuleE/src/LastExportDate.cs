/*
 * Records the last export as a change-tracked entity, keyed by both DeviceId and ExportTypeString,
 * with IdVar, Channel, ExportDate and an optional StartExport. Setters write only real changes and
 * call OnPropertyChanged, which marks the tracker Modified unless it is Added or Deleted, and
 * raises PropertyChanged. Whether created lazily or assigned, the tracker is wired to
 * HandleObjectStateChanging, so a move to Deleted runs ClearNavigationProperties. IsDeserializing
 * brackets deserialization, and tracking turns on when it ends. The Type property maps the stored
 * string to and from the ExportType enum.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Last export of a device per export type (LAST_EXPORT): ExportTypeString holds the ExportType
    /// name. Deleted with its device.
    /// </summary>
    public class LastExportDate : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // Both key parts share this guard: with tracking on and the state not Added,
                    // changing DeviceId or ExportTypeString throws.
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

        public string ExportTypeString
        {
            get { return _exportTypeString; }
            set
            {
                if (_exportTypeString != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ExportTypeString' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _exportTypeString = value;
                    OnPropertyChanged("ExportTypeString");
                }
            }
        }
        private string _exportTypeString;

        public string IdVar
        {
            get { return _idVar; }
            set
            {
                if (_idVar != value)
                {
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
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }
        private short _channel;

        public System.DateTime ExportDate
        {
            get { return _exportDate; }
            set
            {
                if (_exportDate != value)
                {
                    _exportDate = value;
                    OnPropertyChanged("ExportDate");
                }
            }
        }
        private System.DateTime _exportDate;

        public Nullable<System.DateTime> StartExport
        {
            get { return _startExport; }
            set
            {
                // Nullable comparison treats two nulls as equal and null as unequal to any date.
                // Clearing a StartExport that holds a date is therefore a change, but clearing one
                // that is already null is not.
                if (_startExport != value)
                {
                    _startExport = value;
                    OnPropertyChanged("StartExport");
                }
            }
        }
        private Nullable<System.DateTime> _startExport;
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

        /// <summary>
        /// Unlike OnPropertyChanged, this raises the event without touching the tracker state.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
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
            get
            {
                // Subscribing at creation means even the default tracker forwards state changes to
                // HandleObjectStateChanging.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // Unhooking the outgoing tracker first stops a replaced tracker from still calling
                // into this entity. A null value leaves the entity unhooked until the getter
                // creates a new tracker.
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted triggers clearing; other state changes pass through
            // untouched.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// This type has no navigation properties, so nothing is cleared. The method is protected
        /// virtual, so a derived type can override it.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // The flag is set before the serializer restores members and cleared afterwards, so
            // derived code can tell restoration apart from ordinary assignment.
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            // From here on, a key change throws unless the state is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion

        #region Hand-Entered Code

        public ExportType Type
        {
            // This Enum.Parse overload is case sensitive. It throws ArgumentNullException when
            // ExportTypeString is null and ArgumentException when the string names no ExportType
            // member.
            get { return (ExportType)Enum.Parse(typeof(ExportType), this.ExportTypeString); }
            // For a named member, ToString gives its name, so reading Type after a set returns the
            // same member. The write goes through ExportTypeString and so hits the key guard: on a
            // tracked entity outside Added, setting Type to a different member throws.
            set { this.ExportTypeString = value.ToString(); }
        }
        #endregion
    }
}
