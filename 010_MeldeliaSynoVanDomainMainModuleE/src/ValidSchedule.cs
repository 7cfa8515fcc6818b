/*
 * Holds one scheduled validation run for a device: a foreign key DeviceId and a navigation
 * property TOPOLOGY that points to the Device. Setting TOPOLOGY runs FixupTOPOLOGY, which moves
 * this entity between the devices' AUTOMATIC_VALID_SCHEDULE collections, copies the device key
 * into DeviceId and records the original reference. When the tracker moves to Deleted, TOPOLOGY is
 * cleared, and HandleCascadeDelete lets a device's deletion mark this entity deleted. Relationship
 * upkeep is suspended while deserializing.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Pending validation run of a device (AUTOMATIC_VALID_SCHEDULE); deleted with its device.
    /// </summary>
    [KnownType(typeof(Device))]
    public class ValidSchedule : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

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
                    // Keeps key and reference consistent: a device whose DeviceId differs from the
                    // new key is dropped, and setting TOPOLOGY to null also removes this schedule
                    // from that device's collection. This is skipped while deserializing, so
                    // restoring members does not drop the restored device.
                    if (!IsDeserializing && TOPOLOGY != null && TOPOLOGY.DeviceId != value)
                    {
                        TOPOLOGY = null;
                    }
                    _deviceId = value;
                    OnPropertyChanged("DeviceId");
                }
            }
        }
        private string _deviceId;

        public string InsertionMode
        {
            get { return _insertionMode; }
            set
            {
                if (_insertionMode != value)
                {
                    _insertionMode = value;
                    OnPropertyChanged("InsertionMode");
                }
            }
        }
        private string _insertionMode;

        /// <summary>
        /// LockingDateTime, ValidateFrom and ValidateTo are non-nullable, so an unset value reads
        /// as DateTime.MinValue, and nothing here checks that ValidateFrom comes before ValidateTo.
        /// </summary>
        public System.DateTime LockingDateTime
        {
            get { return _lockingDateTime; }
            set
            {
                if (_lockingDateTime != value)
                {
                    _lockingDateTime = value;
                    OnPropertyChanged("LockingDateTime");
                }
            }
        }
        private System.DateTime _lockingDateTime;

        public string ProcessStatus
        {
            get { return _processStatus; }
            set
            {
                if (_processStatus != value)
                {
                    _processStatus = value;
                    OnPropertyChanged("ProcessStatus");
                }
            }
        }
        private string _processStatus;

        public System.DateTime ValidateFrom
        {
            get { return _validateFrom; }
            set
            {
                if (_validateFrom != value)
                {
                    _validateFrom = value;
                    OnPropertyChanged("ValidateFrom");
                }
            }
        }
        private System.DateTime _validateFrom;

        public System.DateTime ValidateTo
        {
            get { return _validateTo; }
            set
            {
                if (_validateTo != value)
                {
                    _validateTo = value;
                    OnPropertyChanged("ValidateTo");
                }
            }
        }
        private System.DateTime _validateTo;

        public int ValidTries
        {
            get { return _validTries; }
            set
            {
                if (_validTries != value)
                {
                    _validTries = value;
                    OnPropertyChanged("ValidTries");
                }
            }
        }
        private int _validTries;

        public short ValidType
        {
            get { return _validType; }
            set
            {
                if (_validType != value)
                {
                    _validType = value;
                    OnPropertyChanged("ValidType");
                }
            }
        }
        private short _validType;
        #endregion

        #region Navigation Properties

        public Device TOPOLOGY
        {
            get { return _tOPOLOGY; }
            set
            {
                // A reference comparison, so a different Device instance with the same key still
                // counts as a change and runs FixupTOPOLOGY.
                if (!ReferenceEquals(_tOPOLOGY, value))
                {
                    var previousValue = _tOPOLOGY;
                    _tOPOLOGY = value;
                    // FixupTOPOLOGY runs after the field is written, because it reads TOPOLOGY for
                    // the new device and uses previousValue for the old one.
                    FixupTOPOLOGY(previousValue);
                    OnNavigationPropertyChanged("TOPOLOGY");
                }
            }
        }
        private Device _tOPOLOGY;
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
        /// Raises PropertyChanged without touching the state. A change of reference alone does not
        /// mark the entity Modified, but the DeviceId that FixupTOPOLOGY copies does.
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
                // The handler is attached to each new or assigned tracker and removed from the one
                // it replaces, so only the current tracker's move to Deleted clears TOPOLOGY.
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
            // On a move to Deleted, TOPOLOGY becomes null, which takes this schedule out of the
            // device's collection; DeviceId keeps its value.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            TOPOLOGY = null;
        }

        /// <summary>
        /// True between OnDeserializing and OnDeserialized. During that time the DeviceId
        /// consistency check and FixupTOPOLOGY do nothing.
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
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        // Hooked by the owning entity's fixup: deleting the owner deletes this entity too.
        internal void HandleCascadeDelete(object sender, ObjectStateChangingEventArgs e)
        {
            // Only the owner's move to Deleted is passed on; other state changes of the device are
            // ignored.
            if (e.NewState == ObjectState.Deleted)
            {
                this.MarkAsDeleted();
            }
        }
        #endregion

        #region Association Fixup

        private void FixupTOPOLOGY(Device previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The Contains checks keep the collection updates idempotent: running FixupTOPOLOGY
            // again for the same pair leaves at most one entry for this schedule in each
            // collection.
            if (previousValue != null && previousValue.AUTOMATIC_VALID_SCHEDULE.Contains(this))
            {
                previousValue.AUTOMATIC_VALID_SCHEDULE.Remove(this);
            }

            if (TOPOLOGY != null)
            {
                if (!TOPOLOGY.AUTOMATIC_VALID_SCHEDULE.Contains(this))
                {
                    TOPOLOGY.AUTOMATIC_VALID_SCHEDULE.Add(this);
                }
                // The DeviceId setter sees that the key matches TOPOLOGY, so it does not clear the
                // reference being copied from. If tracking is on and this entity is not Added, a
                // device with a different key makes that setter throw.
                DeviceId = TOPOLOGY.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If TOPOLOGY returns to the recorded original, the entry is removed because
                // nothing has changed; otherwise previousValue is recorded. Example: original A,
                // then setting B records A, then setting A again finds A recorded and removes the
                // entry.
                if (ChangeTracker.OriginalValues.ContainsKey("TOPOLOGY")
                    && ChangeTracker.OriginalValues["TOPOLOGY"] == TOPOLOGY)
                {
                    ChangeTracker.OriginalValues.Remove("TOPOLOGY");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TOPOLOGY", previousValue);
                }
                // A newly attached device that is not yet tracked is started, so both ends of the
                // relation are tracked together.
                if (TOPOLOGY != null && !TOPOLOGY.ChangeTracker.ChangeTrackingEnabled)
                {
                    TOPOLOGY.StartTracking();
                }
            }
        }
        #endregion
    }
}
