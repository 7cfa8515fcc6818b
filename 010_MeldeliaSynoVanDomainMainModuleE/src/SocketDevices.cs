/*
 * Records that a device sat on a socket from StartDate, with an optional EndDate, and links the
 * row to its Device, Socket and DeviceType. Each navigation setter runs a fixup that moves this
 * row between the old and new owner's collection, copies the owner's id into the matching id
 * property, and records the previous link in the change tracker. Each id setter does the reverse
 * and drops a navigation property whose id no longer matches. When the tracker moves to Deleted,
 * all three links are cleared. IsDeserializing suppresses fixups until deserialization ends.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Installation of a device on a socket (DEVICE_SOCKET_DATES) from StartDate until EndDate; an open
    /// installation has no EndDate. Deleted with its device or its socket.
    /// </summary>
    [KnownType(typeof(Device))]
    [KnownType(typeof(DeviceType))]
    [KnownType(typeof(Socket))]
    public class SocketDevices : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// SocketId, DeviceId and StartDate together form the key. Once tracking is on and the
        /// state is not Added, changing any of them throws before anything is written.
        /// </summary>
        public string SocketId
        {
            get { return _socketId; }
            set
            {
                if (_socketId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'SocketId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // Keeps the link and the id consistent. Example: Socket has SocketId "S1" and
                    // SocketId is set to "S2", so Socket is nulled first. FixupSocket then removes
                    // this row from the old socket's SocketDevices, and because Socket is now null
                    // it does not copy an id back.
                    if (!IsDeserializing && Socket != null && Socket.SocketId != value)
                    {
                        Socket = null;
                    }
                    _socketId = value;
                    OnPropertyChanged("SocketId");
                }
            }
        }
        private string _socketId;

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // When FixupDevice copies Device.DeviceId into this property, this check fails
                    // because Device already holds the new device. So the link it is part of is
                    // kept, and no recursion occurs.
                    if (!IsDeserializing && Device != null && Device.DeviceId != value)
                    {
                        Device = null;
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public System.DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'StartDate' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }
        private System.DateTime _startDate;

        /// <summary>
        /// Nullable comparison treats null and a date as different and two nulls as equal, so
        /// clearing an already open EndDate raises nothing.
        /// </summary>
        public Nullable<System.DateTime> EndDate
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
        private Nullable<System.DateTime> _endDate;

        public string DeviceTypeId
        {
            get { return _deviceTypeId; }
            set
            {
                if (_deviceTypeId != value)
                {
                    // DeviceTypeId is not a key, so its change is allowed at any time. Its
                    // previous value is recorded before the field changes, which lets the tracker
                    // hold the value it had before the edit.
                    ChangeTracker.RecordOriginalValue("DeviceTypeId", _deviceTypeId);
                    if (!IsDeserializing && DeviceType != null && DeviceType.DeviceTypeId != value)
                    {
                        DeviceType = null;
                    }
                    _deviceTypeId = value;
                    OnPropertyChanged("DeviceTypeId");
                }
            }
        }
        private string _deviceTypeId;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// The field is set before FixupDevice runs, so the fixup sees the new device through
        /// Device and the old one through its argument.
        /// </summary>
        public Device Device
        {
            get { return _device; }
            set
            {
                if (!ReferenceEquals(_device, value))
                {
                    var previousValue = _device;
                    _device = value;
                    FixupDevice(previousValue);
                    OnNavigationPropertyChanged("Device");
                }
            }
        }
        private Device _device;

        public Socket Socket
        {
            get { return _socket; }
            set
            {
                if (!ReferenceEquals(_socket, value))
                {
                    var previousValue = _socket;
                    _socket = value;
                    FixupSocket(previousValue);
                    OnNavigationPropertyChanged("Socket");
                }
            }
        }
        private Socket _socket;

        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set
            {
                if (!ReferenceEquals(_deviceType, value))
                {
                    var previousValue = _deviceType;
                    _deviceType = value;
                    FixupDeviceType(previousValue);
                    OnNavigationPropertyChanged("DeviceType");
                }
            }
        }
        private DeviceType _deviceType;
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
        /// Navigation changes raise PropertyChanged without touching the state. The row becomes
        /// Modified only when the fixup's id assignment actually changes an id.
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
                // Hooked to HandleObjectStateChanging on creation and on every assignment, so a
                // move to Deleted always clears the links of the current tracker.
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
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
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// Each assignment runs its fixup, so the row leaves Device.SocketDevice,
        /// Socket.SocketDevices and DeviceType.SocketDevices. The id properties keep their values,
        /// because fixups copy ids only from a non-null owner.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Device = null;
            Socket = null;
            DeviceType = null;
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // Cleared before tracking starts, so assignments made after this point run fixups and
            // record original values.
            IsDeserializing = false;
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

        #region Association Fixup

        private void FixupDevice(Device previousValue)
        {
            // The serializer restores both ends of each link itself, so collection edits and id
            // copies are skipped while IsDeserializing is set.
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.SocketDevice.Contains(this))
            {
                previousValue.SocketDevice.Remove(this);
            }

            if (Device != null)
            {
                if (!Device.SocketDevice.Contains(this))
                {
                    Device.SocketDevice.Add(this);
                }
                // This goes through the key setter. On a tracked row that is not Added, assigning
                // a Device whose DeviceId differs throws InvalidOperationException there, after
                // _device and the collections have already been updated.
                DeviceId = Device.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Example: Device goes from D1 to D2, so D1 is recorded. Going back from D2 to D1
                // finds D1 stored and equal, so the entry is removed and the link reads as
                // unchanged.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && ChangeTracker.OriginalValues["Device"] == Device)
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                // A linked device that is not yet tracking is started, so edits to it are tracked
                // together with this row.
                if (Device != null && !Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    Device.StartTracking();
                }
            }
        }

        private void FixupSocket(Socket previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.SocketDevices.Contains(this))
            {
                previousValue.SocketDevices.Remove(this);
            }

            if (Socket != null)
            {
                if (!Socket.SocketDevices.Contains(this))
                {
                    Socket.SocketDevices.Add(this);
                }
                // Like DeviceId, SocketId is part of the key, so the same rule applies: a
                // different socket on a tracked row that is not Added makes this assignment throw.
                SocketId = Socket.SocketId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Socket")
                    && ChangeTracker.OriginalValues["Socket"] == Socket)
                {
                    ChangeTracker.OriginalValues.Remove("Socket");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Socket", previousValue);
                }
                if (Socket != null && !Socket.ChangeTracker.ChangeTrackingEnabled)
                {
                    Socket.StartTracking();
                }
            }
        }

        private void FixupDeviceType(DeviceType previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.SocketDevices.Contains(this))
            {
                previousValue.SocketDevices.Remove(this);
            }

            if (DeviceType != null)
            {
                if (!DeviceType.SocketDevices.Contains(this))
                {
                    DeviceType.SocketDevices.Add(this);
                }
                // Because DeviceTypeId is not a key, this copy always succeeds. It records the old
                // id through the DeviceTypeId setter and marks an unchanged row Modified.
                DeviceTypeId = DeviceType.DeviceTypeId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DeviceType")
                    && ChangeTracker.OriginalValues["DeviceType"] == DeviceType)
                {
                    ChangeTracker.OriginalValues.Remove("DeviceType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DeviceType", previousValue);
                }
                if (DeviceType != null && !DeviceType.ChangeTracker.ChangeTrackingEnabled)
                {
                    DeviceType.StartTracking();
                }
            }
        }
        #endregion
    }
}
