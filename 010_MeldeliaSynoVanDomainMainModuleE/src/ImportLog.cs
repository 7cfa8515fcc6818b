/*
 * Records one import run as a change-tracked entity: the file name and type, device, import, start
 * and end times, TotalSeconds, a pass flag and a message. Every setter writes only on a real
 * change and then calls OnPropertyChanged. That call sets the tracker to Modified unless it is
 * Added or Deleted, and raises PropertyChanged to subscribers. Id is the key and is locked while
 * tracking is on, except in the Added state. The tracker is created on first access, and tracking
 * is enabled once deserialization finishes.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// One line of the import log (IMPORT_LOG): the file, its type, when it was imported and how long
    /// it took, and whether it passed.
    /// </summary>
    public class ImportLog : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // With tracking on, a Modified or Deleted log line rejects a new Id with
                    // InvalidOperationException; an Added one accepts it.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private int _id;

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }
        private string _fileName;

        public string FileType
        {
            get { return _fileType; }
            set
            {
                if (_fileType != value)
                {
                    _fileType = value;
                    OnPropertyChanged("FileType");
                }
            }
        }
        private string _fileType;

        public System.DateTime ImportDate
        {
            get { return _importDate; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind. Assigning the same
                // instant with a different Kind is therefore treated as no change, and the stored
                // Kind is kept.
                if (_importDate != value)
                {
                    _importDate = value;
                    OnPropertyChanged("ImportDate");
                }
            }
        }
        private System.DateTime _importDate;

        public System.DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate != value)
                {
                    _startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }
        private System.DateTime _startDate;

        public System.DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate != value)
                {
                    _endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }
        private System.DateTime _endDate;

        public double TotalSeconds
        {
            get { return _totalSeconds; }
            set
            {
                // For doubles NaN never equals NaN, so assigning NaN over a stored NaN still
                // counts as a change and raises PropertyChanged every time.
                if (_totalSeconds != value)
                {
                    _totalSeconds = value;
                    OnPropertyChanged("TotalSeconds");
                }
            }
        }
        private double _totalSeconds;

        public bool Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private bool _status;

        public string Message
        {
            get { return _message; }
            set
            {
                // String comparison is by value: equal text in a different string instance counts
                // as unchanged, while null and any text differ.
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }
        private string _message;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // A log line that is still Added keeps that state after edits, so filling in its
            // fields does not turn it into Modified.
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
            // First access creates the tracker. A null assignment is allowed, and the next access
            // replaces it with a new one.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            set { _changeTracker = value; }
        }
        private ObjectChangeTracker _changeTracker;

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Turning tracking on here fixes Id for any log line read back, unless it is Added;
            // other fields still just mark it Modified.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion
    }
}
