/*
 * Holds one log row under an integer key, with text fields, an import timestamp and three creation
 * flags; each setter raises change notification only on a real change. The Id is locked once
 * tracking is on unless the entity is Added, while the other fields may change in any state. Each
 * accepted change marks the lazily created tracker Modified, keeping Added and Deleted, and then
 * raises PropertyChanged for listeners attached through the interface. Tracking is switched on
 * when deserialization completes.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// One line of the MeterSync import log: what the file asked for a socket, device and customer,
    /// what was created, and the result.
    /// </summary>
    public class MeterSyncLog : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        public int Id
        {
            get { return _id; }
            set
            {
                // Zero is the field's default, so setting Id to 0 on a new log raises nothing.
                if (_id != value)
                {
                    // Example: a log received through deserialization has tracking on, so setting
                    // its Id throws unless its tracker state is Added. The same assignment on a
                    // log built in code without tracking succeeds.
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

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // String fields compare by value, so assigning an equal string, or null over null,
                // does nothing.
                if (_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }
        private string _fileName;

        public System.DateTime ImportDate
        {
            get { return _importDate; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and raises no event.
                if (_importDate != value)
                {
                    _importDate = value;
                    OnPropertyChanged("ImportDate");
                }
            }
        }
        private System.DateTime _importDate;

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                // DeviceId, Socket and CustomerId are plain strings here, not links to other
                // entities, so setting them changes nothing else.
                if (_deviceId != value)
                {
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public string Socket
        {
            get { return _socket; }
            set
            {
                if (_socket != value)
                {
                    _socket = value;
                    OnPropertyChanged("Socket");
                }
            }
        }
        private string _socket;

        public string CustomerId
        {
            get { return _customerId; }
            set
            {
                if (_customerId != value)
                {
                    _customerId = value;
                    OnPropertyChanged("CustomerId");
                }
            }
        }
        private string _customerId;

        public string Instype
        {
            get { return _instype; }
            set
            {
                if (_instype != value)
                {
                    _instype = value;
                    OnPropertyChanged("Instype");
                }
            }
        }
        private string _instype;

        public string Operation
        {
            get { return _operation; }
            set
            {
                if (_operation != value)
                {
                    _operation = value;
                    OnPropertyChanged("Operation");
                }
            }
        }
        private string _operation;

        public bool IsCustomerCreated
        {
            get { return _isCustomerCreated; }
            set
            {
                // All three flags follow the same rule: only a switch between true and false marks
                // the tracker and raises PropertyChanged.
                if (_isCustomerCreated != value)
                {
                    _isCustomerCreated = value;
                    OnPropertyChanged("IsCustomerCreated");
                }
            }
        }
        private bool _isCustomerCreated;

        public bool IsDeviceCreated
        {
            get { return _isDeviceCreated; }
            set
            {
                if (_isDeviceCreated != value)
                {
                    _isDeviceCreated = value;
                    OnPropertyChanged("IsDeviceCreated");
                }
            }
        }
        private bool _isDeviceCreated;

        public bool IsSocketCreated
        {
            get { return _isSocketCreated; }
            set
            {
                if (_isSocketCreated != value)
                {
                    _isSocketCreated = value;
                    OnPropertyChanged("IsSocketCreated");
                }
            }
        }
        private bool _isSocketCreated;

        public string Result
        {
            get { return _result; }
            set
            {
                // Result and Details accept any string, null included, with no length or format
                // check here.
                if (_result != value)
                {
                    _result = value;
                    OnPropertyChanged("Result");
                }
            }
        }
        private string _result;

        public string Details
        {
            get { return _details; }
            set
            {
                if (_details != value)
                {
                    _details = value;
                    OnPropertyChanged("Details");
                }
            }
        }
        private string _details;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // The state is updated whether or not ChangeTrackingEnabled is set, so changes made
            // before tracking starts can still move the state to Modified.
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
            // The event is implemented explicitly, so handlers can attach only through an
            // INotifyPropertyChanged reference.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        public ObjectChangeTracker ChangeTracker
        {
            // The tracker is created on first access and cached; assigning null makes the next
            // read create a fresh tracker.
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
