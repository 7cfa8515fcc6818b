/*
 * Holds one record of packets sent, received and lost, minimum, maximum and average values, a
 * status and two addresses, all as a self-tracking entity. Each setter ignores unchanged values
 * and then calls OnPropertyChanged. That call moves the ObjectChangeTracker to Modified unless the
 * entity is Added or Deleted, and it raises PropertyChanged. The TOPOLOGY reference and the
 * DeviceId key are kept in step. Setting TOPOLOGY runs FixupTOPOLOGY, which moves this entry
 * between devices' PING_LOG collections and copies the key. Setting DeviceId to a key that differs
 * from the attached device's drops TOPOLOGY. During deserialization the fixup is suspended, and
 * tracking is switched on only when deserialization ends.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using global::Meldelia.SynoVan.Domain.Core.Entities;

    #region Primitive Properties
    /// <summary>
    /// Lets the data contract serializer accept Device instances reached through the TOPOLOGY
    /// reference.
    /// </summary>
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.Device))]
    
    public class PingLog : global::System.ComponentModel.INotifyPropertyChanged, Meldelia.SynoVan.Domain.Core.Entities.IObjectWithChangeTracker
    {
        private string _deviceId;

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // The old key goes to RecordOriginalValue before any other step, while the
                    // field still holds it.
                    ChangeTracker.RecordOriginalValue("DeviceId", _deviceId);
                    if (!IsDeserializing)
                    {
                        // A key that no longer matches the attached device detaches it. Setting
                        // TOPOLOGY to null runs FixupTOPOLOGY, which takes this entry out of that
                        // device's PING_LOG. Example: TOPOLOGY.DeviceId is "A" and "B" is
                        // assigned, so TOPOLOGY becomes null before _deviceId becomes "B". When
                        // FixupTOPOLOGY itself copies the key, the key already equals
                        // TOPOLOGY.DeviceId, so the reference stays.
                        if (TOPOLOGY != null && TOPOLOGY.DeviceId != value)
                        {
                            TOPOLOGY = null;
                        }
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _workStationAddress;

        public string WorkStationAddress
        {
            get { return _workStationAddress; }
            set
            {
                if (_workStationAddress != value)
                {
                    _workStationAddress = value;
                    OnPropertyChanged("WorkStationAddress");
                }
            }
        }
        private string _hostAddress;

        public string HostAddress
        {
            get { return _hostAddress; }
            set
            {
                if (_hostAddress != value)
                {
                    _hostAddress = value;
                    OnPropertyChanged("HostAddress");
                }
            }
        }
        private System.DateTime _dateTime;

        public System.DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
        /// <summary>
        /// The packet counts and the minimum, maximum and average are held as short, so each must
        /// lie between -32768 and 32767.
        /// </summary>
        private short _packetSent;

        public short PacketSent
        {
            get { return _packetSent; }
            set
            {
                if (_packetSent != value)
                {
                    _packetSent = value;
                    OnPropertyChanged("PacketSent");
                }
            }
        }
        private short _packetRecived;

        public short PacketRecived
        {
            get { return _packetRecived; }
            set
            {
                if (_packetRecived != value)
                {
                    _packetRecived = value;
                    OnPropertyChanged("PacketRecived");
                }
            }
        }
        private short _packetLost;

        public short PacketLost
        {
            get { return _packetLost; }
            set
            {
                if (_packetLost != value)
                {
                    _packetLost = value;
                    OnPropertyChanged("PacketLost");
                }
            }
        }
        private short _minimum;

        public short Minimum
        {
            get { return _minimum; }
            set
            {
                if (_minimum != value)
                {
                    _minimum = value;
                    OnPropertyChanged("Minimum");
                }
            }
        }
        private short _maximum;

        public short Maximum
        {
            get { return _maximum; }
            set
            {
                if (_maximum != value)
                {
                    _maximum = value;
                    OnPropertyChanged("Maximum");
                }
            }
        }
        private short _average;

        public short Average
        {
            get { return _average; }
            set
            {
                if (_average != value)
                {
                    _average = value;
                    OnPropertyChanged("Average");
                }
            }
        }
        private decimal _pingLogId;

        public decimal PingLogId
        {
            get { return _pingLogId; }
            set
            {
                if (_pingLogId != value)
                {
                    // PingLogId is part of the key. Once tracking is on, it can change only while
                    // the entity is Added. In any other state the setter throws before the field
                    // is touched. An untracked entity accepts any value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added)
                        throw new global::System.InvalidOperationException("The property 'PingLogId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
        
                    _pingLogId = value;
                    OnPropertyChanged("PingLogId");
                }
            }
        }
        private string _pingStatus;

        public string PingStatus
        {
            get { return _pingStatus; }
            set
            {
                if (_pingStatus != value)
                {
                    _pingStatus = value;
                    OnPropertyChanged("PingStatus");
                }
            }
        }

        #endregion

        #region Navigation Properties

        private Device _tOPOLOGY;

        public Device TOPOLOGY
        {
            get { return _tOPOLOGY; }
            set
            {
                // The comparison is by reference, so assigning the same Device again does nothing.
                // A distinct Device instance still runs the fixup, even if it has the same
                // DeviceId.
                if (!global::System.Object.ReferenceEquals(_tOPOLOGY, value))
                {
                    // The previous device is kept so FixupTOPOLOGY can remove this entry from its
                    // PING_LOG after the field already holds the new one.
                    var previousValue = _tOPOLOGY;
                    _tOPOLOGY = value;
                    FixupTOPOLOGY(previousValue);
                    // A change of reference alone does not change State here. State reaches
                    // Modified through the DeviceId setter that the fixup calls when the key
                    // differs.
                    OnNavigationPropertyChanged("TOPOLOGY");
                }
            }
        }

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Added and Deleted are left as they are, so a new or removed entity is not turned
            // into Modified. Any other state becomes Modified on each scalar change.
            if (ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added && ChangeTracker.State != global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Deleted)
            {
                ChangeTracker.State = global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Raises the event without touching State. It is used only for the TOPOLOGY reference.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Handlers can subscribe only through INotifyPropertyChanged. They are stored in the
        /// private _propertyChanged delegate, which both raise methods invoke.
        /// </summary>
        event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event global::System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        private global::Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker _changeTracker;

        public global::Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
        {
            get
            {
                // The tracker is created on first access and hooked to HandleObjectStateChanging,
                // so reading ChangeTracker never returns null.
                if (_changeTracker == null)
                {
                    _changeTracker = new global::Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked first, so a replaced tracker no longer clears this
                // entity's reference when its state changes. Assigning null leaves no tracker, and
                // the next read creates a new one.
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

        private void HandleObjectStateChanging(object sender, global::Meldelia.SynoVan.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            // When the state is about to become Deleted, TOPOLOGY is cleared, and that takes this
            // entry out of its device's PING_LOG.
            if (e.NewState == global::Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [global::System.Runtime.Serialization.OnDeserializingAttribute]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            // While this flag is set, the DeviceId setter skips its TOPOLOGY check and
            // FixupTOPOLOGY returns at once.
            IsDeserializing = true;
        }
    
        [global::System.Runtime.Serialization.OnDeserializedAttribute]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Tracking is switched on last, after every member has been read. From then on,
            // PingLogId rejects changes unless the entity is Added.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            TOPOLOGY = null;
        }

        #endregion

        #region Association Fixup
    
        private void FixupTOPOLOGY(Device previousValue)
        {
            // During deserialization the graph is left as read, with no collection change, key
            // copy or original-value record.
            if (IsDeserializing)
            {
                return;
            }
        
            if (previousValue != null && previousValue.PING_LOG.Contains(this))
            {
                previousValue.PING_LOG.Remove(this);
            }
        
            // The new device gets this entry in its PING_LOG once, and DeviceId is copied from it.
            // The DeviceId setter then sees a matching TOPOLOGY and keeps the reference.
            if (TOPOLOGY != null)
            {
                if (!TOPOLOGY.PING_LOG.Contains(this))
                {
                    TOPOLOGY.PING_LOG.Add(this);
                }
                if (DeviceId != TOPOLOGY.DeviceId)
                {
                    DeviceId = TOPOLOGY.DeviceId;
                }
            }
        
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original for TOPOLOGY is the very device just assigned, the
                // reference is back where tracking began, so that entry is dropped. Otherwise the
                // previous device is passed to RecordOriginalValue.
                if (ChangeTracker.OriginalValues.ContainsKey("TOPOLOGY")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TOPOLOGY"], TOPOLOGY))
                {
                    ChangeTracker.OriginalValues.Remove("TOPOLOGY");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TOPOLOGY", previousValue);
                }
                // A newly attached device that is not yet tracking is started, so it tracks
                // whenever this entry does.
                if (TOPOLOGY != null && !TOPOLOGY.ChangeTracker.ChangeTrackingEnabled)
                {
                    TOPOLOGY.StartTracking();
                }
            }
        }

        #endregion

    }
}
