/*
 * Defines a tracked entity for a device type, keyed by DeviceTypeId, with many descriptive
 * primitive properties and two child collections: REGISTERS1 of Register and SocketDevices.
 * Primitive setters follow one pattern: compare, store, raise PropertyChanged, and mark the
 * tracker Modified unless the entity is Added or Deleted. Each collection is created lazily and
 * wired to a fixup handler. When items are added, the handler sets the child's back reference to
 * this object and records the change on the tracker. When items are removed, it undoes that.
 * Registers also subscribe to this tracker's ObjectStateChanging so that deleting the type
 * cascades to them. During deserialization the fixups are skipped, and afterwards tracking is
 * enabled.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Meldelia.SynoVan.Domain.Core.Entities;
    
    /// <summary>
    /// The KnownType entries let a data-contract serializer resolve the SocketDevices and Register
    /// instances reachable through the navigation collections.
    /// </summary>
    [KnownType(typeof(SocketDevices))]
    [KnownType(typeof(Register))]
    public class DeviceType : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property: once tracking is enabled, it can only change while the entity is in the
        /// Added state, otherwise the setter throws InvalidOperationException. Setting the value it
        /// already has is a no-op, because the equality check comes first.
        /// </summary>
        public string DeviceTypeId
        {
            get { return _deviceTypeId; }
            set
            {
                if (_deviceTypeId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceTypeId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _deviceTypeId = value;
                    OnPropertyChanged("DeviceTypeId");
                }
            }
        }
        private string _deviceTypeId;
    
        /// <summary>
        /// String properties compare with string value equality, so assigning an equal but separate
        /// string instance raises no event and leaves the state unchanged.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        /// <summary>
        /// Nullable comparison is lifted: null to 5 counts as a change and raises the event, while
        /// null to null does not. The same holds for SizePass, ID_PRT and COMMADDR_LENGTH.
        /// </summary>
        public Nullable<short> Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    OnPropertyChanged("Size");
                }
            }
        }
        private Nullable<short> _size;
    
        public string Addreg
        {
            get { return _addreg; }
            set
            {
                if (_addreg != value)
                {
                    _addreg = value;
                    OnPropertyChanged("Addreg");
                }
            }
        }
        private string _addreg;
    
        public Nullable<short> SizePass
        {
            get { return _sizePass; }
            set
            {
                if (_sizePass != value)
                {
                    _sizePass = value;
                    OnPropertyChanged("SizePass");
                }
            }
        }
        private Nullable<short> _sizePass;
    
        public string LoadProfile
        {
            get { return _loadProfile; }
            set
            {
                if (_loadProfile != value)
                {
                    _loadProfile = value;
                    OnPropertyChanged("LoadProfile");
                }
            }
        }
        private string _loadProfile;
    
        public string Registers
        {
            get { return _registers; }
            set
            {
                if (_registers != value)
                {
                    _registers = value;
                    OnPropertyChanged("Registers");
                }
            }
        }
        private string _registers;
    
        public string PqEvents
        {
            get { return _pqEvents; }
            set
            {
                if (_pqEvents != value)
                {
                    _pqEvents = value;
                    OnPropertyChanged("PqEvents");
                }
            }
        }
        private string _pqEvents;
    
        public string TimeSync
        {
            get { return _timeSync; }
            set
            {
                if (_timeSync != value)
                {
                    _timeSync = value;
                    OnPropertyChanged("TimeSync");
                }
            }
        }
        private string _timeSync;
    
        public string DeviceCategory
        {
            get { return _deviceCategory; }
            set
            {
                if (_deviceCategory != value)
                {
                    _deviceCategory = value;
                    OnPropertyChanged("DeviceCategory");
                }
            }
        }
        private string _deviceCategory;
    
        public string SupDemandReset
        {
            get { return _supDemandReset; }
            set
            {
                if (_supDemandReset != value)
                {
                    _supDemandReset = value;
                    OnPropertyChanged("SupDemandReset");
                }
            }
        }
        private string _supDemandReset;
    
        public string IsEnergy
        {
            get { return _isEnergy; }
            set
            {
                if (_isEnergy != value)
                {
                    _isEnergy = value;
                    OnPropertyChanged("IsEnergy");
                }
            }
        }
        private string _isEnergy;
    
        public string DeviceFamily
        {
            get { return _deviceFamily; }
            set
            {
                if (_deviceFamily != value)
                {
                    _deviceFamily = value;
                    OnPropertyChanged("DeviceFamily");
                }
            }
        }
        private string _deviceFamily;
    
        public string CommAddressNeeded
        {
            get { return _commAddressNeeded; }
            set
            {
                if (_commAddressNeeded != value)
                {
                    _commAddressNeeded = value;
                    OnPropertyChanged("CommAddressNeeded");
                }
            }
        }
        private string _commAddressNeeded;
    
        public string CommAddress
        {
            get { return _commAddress; }
            set
            {
                if (_commAddress != value)
                {
                    _commAddress = value;
                    OnPropertyChanged("CommAddress");
                }
            }
        }
        private string _commAddress;
    
        public string ValidIdType
        {
            get { return _validIdType; }
            set
            {
                if (_validIdType != value)
                {
                    _validIdType = value;
                    OnPropertyChanged("ValidIdType");
                }
            }
        }
        private string _validIdType;
    
        public string ValidPasswordType
        {
            get { return _validPasswordType; }
            set
            {
                if (_validPasswordType != value)
                {
                    _validPasswordType = value;
                    OnPropertyChanged("ValidPasswordType");
                }
            }
        }
        private string _validPasswordType;
    
        public string StoresReadings
        {
            get { return _storesReadings; }
            set
            {
                if (_storesReadings != value)
                {
                    _storesReadings = value;
                    OnPropertyChanged("StoresReadings");
                }
            }
        }
        private string _storesReadings;
    
        public string IsCutReconnect
        {
            get { return _isCutReconnect; }
            set
            {
                if (_isCutReconnect != value)
                {
                    _isCutReconnect = value;
                    OnPropertyChanged("IsCutReconnect");
                }
            }
        }
        private string _isCutReconnect;
    
        public short ABILITY_TO_LOGS
        {
            get { return _aBILITY_TO_LOGS; }
            set
            {
                if (_aBILITY_TO_LOGS != value)
                {
                    _aBILITY_TO_LOGS = value;
                    OnPropertyChanged("ABILITY_TO_LOGS");
                }
            }
        }
        private short _aBILITY_TO_LOGS;
    
        public Nullable<int> ID_PRT
        {
            get { return _iD_PRT; }
            set
            {
                if (_iD_PRT != value)
                {
                    _iD_PRT = value;
                    OnPropertyChanged("ID_PRT");
                }
            }
        }
        private Nullable<int> _iD_PRT;
    
        /// <summary>
        /// Non-nullable int, so an entity that is never assigned keeps 0. Setting 0 on such an
        /// entity raises nothing.
        /// </summary>
        public int ID_INS
        {
            get { return _iD_INS; }
            set
            {
                if (_iD_INS != value)
                {
                    _iD_INS = value;
                    OnPropertyChanged("ID_INS");
                }
            }
        }
        private int _iD_INS;
    
        public string DEFAULT_PASSWORD
        {
            get { return _dEFAULT_PASSWORD; }
            set
            {
                if (_dEFAULT_PASSWORD != value)
                {
                    _dEFAULT_PASSWORD = value;
                    OnPropertyChanged("DEFAULT_PASSWORD");
                }
            }
        }
        private string _dEFAULT_PASSWORD;
    
        public string COMMADDR_TYPE
        {
            get { return _cOMMADDR_TYPE; }
            set
            {
                if (_cOMMADDR_TYPE != value)
                {
                    _cOMMADDR_TYPE = value;
                    OnPropertyChanged("COMMADDR_TYPE");
                }
            }
        }
        private string _cOMMADDR_TYPE;
    
        public Nullable<short> COMMADDR_LENGTH
        {
            get { return _cOMMADDR_LENGTH; }
            set
            {
                if (_cOMMADDR_LENGTH != value)
                {
                    _cOMMADDR_LENGTH = value;
                    OnPropertyChanged("COMMADDR_LENGTH");
                }
            }
        }
        private Nullable<short> _cOMMADDR_LENGTH;
    
        public string MODEL
        {
            get { return _mODEL; }
            set
            {
                if (_mODEL != value)
                {
                    _mODEL = value;
                    OnPropertyChanged("MODEL");
                }
            }
        }
        private string _mODEL;
    
        public int ID_DBR
        {
            get { return _iD_DBR; }
            set
            {
                if (_iD_DBR != value)
                {
                    _iD_DBR = value;
                    OnPropertyChanged("ID_DBR");
                }
            }
        }
        private int _iD_DBR;
    
        public string DEVICE_USER_NAME
        {
            get { return _dEVICE_USER_NAME; }
            set
            {
                if (_dEVICE_USER_NAME != value)
                {
                    _dEVICE_USER_NAME = value;
                    OnPropertyChanged("DEVICE_USER_NAME");
                }
            }
        }
        private string _dEVICE_USER_NAME;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// The collection is created on first read with FixupREGISTERS1 attached, so items added
        /// through it are fixed up even if the property was never assigned.
        /// </summary>
        public TrackableCollection<Register> REGISTERS1
        {
            get
            {
                if (_rEGISTERS1 == null)
                {
                    _rEGISTERS1 = new TrackableCollection<Register>();
                    _rEGISTERS1.CollectionChanged += FixupREGISTERS1;
                }
                return _rEGISTERS1;
            }
            set
            {
                // Replacing the collection is allowed only while tracking is disabled. The old
                // collection loses its fixup handler, and each of its items is unsubscribed from
                // cascade delete. The new collection's items are then subscribed. Items already in
                // the assigned collection do not go through FixupREGISTERS1, so their INSTYPE
                // references stay as they were.
                if (!ReferenceEquals(_rEGISTERS1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_rEGISTERS1 != null)
                    {
                        _rEGISTERS1.CollectionChanged -= FixupREGISTERS1;
                        foreach (var item in _rEGISTERS1)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _rEGISTERS1 = value;
                    if (_rEGISTERS1 != null)
                    {
                        _rEGISTERS1.CollectionChanged += FixupREGISTERS1;
                        foreach (var item in _rEGISTERS1)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("REGISTERS1");
                }
            }
        }
        private TrackableCollection<Register> _rEGISTERS1;
    
        public TrackableCollection<SocketDevices> SocketDevices
        {
            get
            {
                if (_socketDevices == null)
                {
                    _socketDevices = new TrackableCollection<SocketDevices>();
                    _socketDevices.CollectionChanged += FixupSocketDevices;
                }
                return _socketDevices;
            }
            // Same replacement rule as REGISTERS1. However, socket devices are never subscribed to
            // cascade delete, so only the CollectionChanged handler moves.
            set
            {
                if (!ReferenceEquals(_socketDevices, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_socketDevices != null)
                    {
                        _socketDevices.CollectionChanged -= FixupSocketDevices;
                    }
                    _socketDevices = value;
                    if (_socketDevices != null)
                    {
                        _socketDevices.CollectionChanged += FixupSocketDevices;
                    }
                    OnNavigationPropertyChanged("SocketDevices");
                }
            }
        }
        private TrackableCollection<SocketDevices> _socketDevices;

        #endregion        
        /// <summary>
        /// Keeps Added and Deleted as they are and turns any other state into Modified, regardless
        /// of ChangeTrackingEnabled, then notifies listeners. Reading ChangeTracker here creates it
        /// if needed.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
                ChangeTracker.State = ObjectState.Modified;

            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Used by the collection setters. It notifies without changing the tracker state, so
        /// swapping a collection does not mark the type Modified.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region INotifyPropertyChanged Implementation
    
        /// <summary>
        /// Explicit implementation: listeners attach through the INotifyPropertyChanged interface,
        /// not a public event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Lazily created. The setter unhooks HandleObjectStateChanging from the previous tracker
        /// before hooking the new one. The cascade-delete handlers of registers stay subscribed to
        /// whichever tracker they were attached to when they were added.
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
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;

                _changeTracker = value;
                if(_changeTracker != null)
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// On a move to Deleted, both child collections are emptied through
        /// ClearNavigationProperties. Other states are ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        /// <summary>
        /// Set only between the serializer's OnDeserializing and OnDeserialized callbacks. The
        /// fixup handlers read it to stay inactive while collections are filled.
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
            IsDeserializing = false;
            // Tracking is enabled only after the whole graph is rebuilt, so population done by the
            // serializer is not recorded as changes.
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Clears through the collections rather than resetting the fields, so the attached fixup
        /// handlers see whatever change notifications the collections raise.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            REGISTERS1.Clear();
            this.SocketDevices.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupREGISTERS1(object sender, NotifyCollectionChangedEventArgs e)
        {
            // While deserializing, the serializer is filling the collection. Back references,
            // tracker records and cascade subscriptions are not applied.
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (Register item in e.NewItems)
                {
                    // Each added register gets INSTYPE pointed at this type. Under tracking, an
                    // untracked register is first put under tracking, then the addition is
                    // recorded under the name "REGISTERS1".
                    item.INSTYPE = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("REGISTERS1", item);
                    }
                    // Subscribed whether tracking is on or off. Once this type's tracker moves to
                    // Deleted, every register added here gets HandleCascadeDelete.
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Register item in e.OldItems)
                {
                    // The back reference is cleared only if it still points here. A register
                    // already reassigned to another DeviceType keeps its new parent.
                    if (ReferenceEquals(item.INSTYPE, this))
                    {
                        item.INSTYPE = null;
                    }
                    // Under tracking, removal records the change and, unless the register is still
                    // Added, marks it deleted. For example, a register loaded as Unchanged and
                    // removed is recorded and marked deleted. A register added and then removed in
                    // the same session is only recorded as removed.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("REGISTERS1", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    // The removed register stops listening, so a later delete of this type no
                    // longer cascades to it.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupREGISTERS1 for socket devices, setting DeviceType as the back reference. It
        /// adds no cascade-delete subscription, and it does not mark removed items deleted.
        /// </summary>
        private void FixupSocketDevices(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (SocketDevices item in e.NewItems)
                {
                    item.DeviceType = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SocketDevices", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (SocketDevices item in e.OldItems)
                {
                    // Clears DeviceType only if it still refers to this object, so an item already
                    // moved to another type keeps its parent.
                    if (ReferenceEquals(item.DeviceType, this))
                    {
                        item.DeviceType = null;
                    }
                    // Under tracking, the removal is only recorded. The removed socket device's
                    // own state is left unchanged.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SocketDevices", item);
                    }
                }
            }
        }

        #endregion
    }
}
