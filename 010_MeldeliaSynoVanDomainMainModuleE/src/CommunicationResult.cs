/*
 * Records one communication result as a self-tracking entity whose key is TimeStamp, IMEI and
 * Type. Each setter ignores an equal value; otherwise the three key setters first refuse a change
 * while tracking is enabled and the state is not Added, and then every setter stores the field and
 * calls OnPropertyChanged, which marks the lazily created ObjectChangeTracker Modified and raises
 * PropertyChanged. There are no navigation properties, so a switch to Deleted reaches an empty
 * ClearNavigationProperties. Serialization callbacks flag the object while it is being read and
 * switch tracking on once it is complete.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// It carries no KnownType attribute and no navigation property, so its change-tracking members
    /// come down to state handling and notification.
    /// </summary>
    public class CommunicationResult : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// First of three key properties: with tracking enabled and a state other than Added, a
        /// different TimeStamp throws before the field changes, while reassigning the same instant
        /// passes the equality check and does nothing.
        /// </summary>
        public System.DateTime TimeStamp
        {
            get { return _timeStamp; }
            set
            {
                if (_timeStamp != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'TimeStamp' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _timeStamp = value;
                    OnPropertyChanged("TimeStamp");
                }
            }
        }
        private System.DateTime _timeStamp;
    
        /// <summary>
        /// Strings are compared by content, so setting equal text from another source neither
        /// throws nor raises a change; going from null to any text counts as a change and hits the
        /// key guard.
        /// </summary>
        public string IMEI
        {
            get { return _iMEI; }
            set
            {
                if (_iMEI != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IMEI' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _iMEI = value;
                    OnPropertyChanged("IMEI");
                }
            }
        }
        private string _iMEI;
    
        /// <summary>
        /// Also part of the key and guarded the same way; this Type is a plain string, with no enum
        /// mapping in this class.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Type' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }
        private string _type;
    
        /// <summary>
        /// Non-key properties accept a change in any state and only update the tracker through
        /// OnPropertyChanged.
        /// </summary>
        public string Noins
        {
            get { return _noins; }
            set
            {
                if (_noins != value)
                {
                    _noins = value;
					OnPropertyChanged("Noins");
                }
            }
        }
        private string _noins;
    
        public string IPRTU
        {
            get { return _iPRTU; }
            set
            {
                if (_iPRTU != value)
                {
                    _iPRTU = value;
					OnPropertyChanged("IPRTU");
                }
            }
        }
        private string _iPRTU;
    
        /// <summary>
        /// Nullable comparison is lifted: null against null is equal and raises nothing, while null
        /// against 5 or 5 against null counts as a change.
        /// </summary>
        public Nullable<int> PortRTU
        {
            get { return _portRTU; }
            set
            {
                if (_portRTU != value)
                {
                    _portRTU = value;
					OnPropertyChanged("PortRTU");
                }
            }
        }
        private Nullable<int> _portRTU;
    
        public string APN
        {
            get { return _aPN; }
            set
            {
                if (_aPN != value)
                {
                    _aPN = value;
					OnPropertyChanged("APN");
                }
            }
        }
        private string _aPN;
    
        public Nullable<int> SignalLevel
        {
            get { return _signalLevel; }
            set
            {
                if (_signalLevel != value)
                {
                    _signalLevel = value;
					OnPropertyChanged("SignalLevel");
                }
            }
        }
        private Nullable<int> _signalLevel;
    
        /// <summary>
        /// The notification uses the lower-case name "ber", which is what binding code has to
        /// listen for.
        /// </summary>
        public Nullable<int> ber
        {
            get { return _ber; }
            set
            {
                if (_ber != value)
                {
                    _ber = value;
					OnPropertyChanged("ber");
                }
            }
        }
        private Nullable<int> _ber;
    
        public Nullable<int> OutPortRTU
        {
            get { return _outPortRTU; }
            set
            {
                if (_outPortRTU != value)
                {
                    _outPortRTU = value;
					OnPropertyChanged("OutPortRTU");
                }
            }
        }
        private Nullable<int> _outPortRTU;
    
        public string LocationAreaCode
        {
            get { return _locationAreaCode; }
            set
            {
                if (_locationAreaCode != value)
                {
                    _locationAreaCode = value;
					OnPropertyChanged("LocationAreaCode");
                }
            }
        }
        private string _locationAreaCode;
    
        public string CellID
        {
            get { return _cellID; }
            set
            {
                if (_cellID != value)
                {
                    _cellID = value;
					OnPropertyChanged("CellID");
                }
            }
        }
        private string _cellID;
    
        public Nullable<int> Duration
        {
            get { return _duration; }
            set
            {
                if (_duration != value)
                {
                    _duration = value;
					OnPropertyChanged("Duration");
                }
            }
        }
        private Nullable<int> _duration;
    
        public Nullable<int> SendBytes
        {
            get { return _sendBytes; }
            set
            {
                if (_sendBytes != value)
                {
                    _sendBytes = value;
					OnPropertyChanged("SendBytes");
                }
            }
        }
        private Nullable<int> _sendBytes;
    
        public Nullable<int> ReceivedBytes
        {
            get { return _receivedBytes; }
            set
            {
                if (_receivedBytes != value)
                {
                    _receivedBytes = value;
					OnPropertyChanged("ReceivedBytes");
                }
            }
        }
        private Nullable<int> _receivedBytes;
    
        /// <summary>
        /// Battery, GPS and the AC values are kept as raw strings; this class does no parsing or
        /// range check on them.
        /// </summary>
        public string BatteryLevel
        {
            get { return _batteryLevel; }
            set
            {
                if (_batteryLevel != value)
                {
                    _batteryLevel = value;
					OnPropertyChanged("BatteryLevel");
                }
            }
        }
        private string _batteryLevel;
    
        public string GPS_Lat
        {
            get { return _gPS_Lat; }
            set
            {
                if (_gPS_Lat != value)
                {
                    _gPS_Lat = value;
					OnPropertyChanged("GPS_Lat");
                }
            }
        }
        private string _gPS_Lat;
    
        public string GPS_Long
        {
            get { return _gPS_Long; }
            set
            {
                if (_gPS_Long != value)
                {
                    _gPS_Long = value;
					OnPropertyChanged("GPS_Long");
                }
            }
        }
        private string _gPS_Long;
    
        public string ACX
        {
            get { return _aCX; }
            set
            {
                if (_aCX != value)
                {
                    _aCX = value;
					OnPropertyChanged("ACX");
                }
            }
        }
        private string _aCX;
    
        public string ACY
        {
            get { return _aCY; }
            set
            {
                if (_aCY != value)
                {
                    _aCY = value;
					OnPropertyChanged("ACY");
                }
            }
        }
        private string _aCY;
    
        public string ACZ
        {
            get { return _aCZ; }
            set
            {
                if (_aCZ != value)
                {
                    _aCZ = value;
					OnPropertyChanged("ACZ");
                }
            }
        }
        private string _aCZ;

        #endregion

        #region Property Changed
    
        /// <summary>
        /// Unchanged or Modified become Modified, while Added and Deleted stay as they are, so a
        /// pending insert or delete is kept; the method does not look at ChangeTrackingEnabled, and
        /// reading ChangeTracker creates a tracker if none exists.
        /// </summary>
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
        /// Raises the event only, leaving the tracker state as it is, unlike OnPropertyChanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        // This is the implementation of INotifyPropertyChanged
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        /// <summary>
        /// Backing delegate for the explicitly implemented event, so subscribers need an
        /// INotifyPropertyChanged reference; with no subscribers the null checks skip raising.
        /// </summary>
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region ChangeTracking
        
        #region ChangeTracker
    
        /// <summary>
        /// Created on first read and subscribed to HandleObjectStateChanging; replacing it moves
        /// that subscription to the new tracker, and assigning null lets the next read build a
        /// fresh one.
        /// </summary>
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        #endregion
        
        #region ObjectState Management
        
        /// <summary>
        /// A switch to Deleted calls ClearNavigationProperties, which is empty here, so only a
        /// subclass override decides what gets cleared.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Protected, so a subclass can check whether deserialization is in progress; only the two
        /// callbacks below change it.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
        
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Clears the flag and turns tracking on, so after loading, any change to TimeStamp,
            // IMEI or Type throws unless the state is Added.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Empty because this entity holds no references; virtual so a subclass with navigation
        /// properties can null them when the entity is deleted.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion
        #endregion
        
    }
}
