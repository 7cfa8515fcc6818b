/*
 * Describes one channel of a device variable, keyed by ReadingDetailId, linked to its Device and
 * owning a collection of load profile readings. Setting Device runs FixupDevice, which moves this
 * detail between the devices' ReadingDetails collections and copies DeviceId. Changing
 * LoadProfileReading runs FixupLoadProfileReading, which sets each reading's back-reference and
 * subscribes its HandleCascadeDelete to this detail's tracker. Through those subscriptions, a
 * Deleted state here deletes every reading, and removing a reading from a tracked collection
 * deletes it as well. Deserialization suspends all fixup and then enables tracking.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Channel of a device variable that load profile readings refer to (READING_DETAIL); its readings
    /// are deleted with it.
    /// </summary>
    [KnownType(typeof(Device))]
    [KnownType(typeof(LoadProfileReading))]
    public class ReadingDetail : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// The only key property: once tracking is on, it can change only in the Added state.
        /// </summary>
        public int ReadingDetailId
        {
            get { return _readingDetailId; }
            set
            {
                if (_readingDetailId != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ReadingDetailId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _readingDetailId = value;
                    OnPropertyChanged("ReadingDetailId");
                }
            }
        }
        private int _readingDetailId;

        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // DeviceId is not part of this key, so instead of throwing, the setter records
                    // the old value before changing it. A DeviceId that no longer matches the
                    // linked Device drops that link.
                    ChangeTracker.RecordOriginalValue("DeviceId", _deviceId);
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

        public System.DateTime InsertDateTime
        {
            get { return _insertDateTime; }
            set
            {
                if (_insertDateTime != value)
                {
                    _insertDateTime = value;
                    OnPropertyChanged("InsertDateTime");
                }
            }
        }
        private System.DateTime _insertDateTime;
        #endregion

        #region Navigation Properties

        public Device Device
        {
            get { return _device; }
            set
            {
                // The new reference is stored first so that FixupDevice receives the previous
                // device and sees the new one. Assigning the same instance again returns early.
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

        public TrackableCollection<LoadProfileReading> LoadProfileReading
        {
            get
            {
                if (_loadProfileReading == null)
                {
                    _loadProfileReading = new TrackableCollection<LoadProfileReading>();
                    _loadProfileReading.CollectionChanged += FixupLoadProfileReading;
                }
                return _loadProfileReading;
            }
            set
            {
                // Replacing the collection is refused while tracking is on. Otherwise, each
                // reading in the old collection stops listening for this detail's deletion and
                // each reading in the new one starts, so only current readings cascade; the
                // readings' own ReadingDetail is not changed here.
                if (!ReferenceEquals(_loadProfileReading, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_loadProfileReading != null)
                    {
                        _loadProfileReading.CollectionChanged -= FixupLoadProfileReading;
                        foreach (LoadProfileReading item in _loadProfileReading)
                        {
                            ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                        }
                    }
                    _loadProfileReading = value;
                    if (_loadProfileReading != null)
                    {
                        _loadProfileReading.CollectionChanged += FixupLoadProfileReading;
                        foreach (LoadProfileReading item in _loadProfileReading)
                        {
                            ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("LoadProfileReading");
                }
            }
        }
        private TrackableCollection<LoadProfileReading> _loadProfileReading;
        #endregion

        #region ChangeTracking

        /// <summary>
        /// A scalar change moves an Unchanged or Modified entity to Modified, while Added and
        /// Deleted are kept.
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

        /// <summary>
        /// Created lazily with HandleObjectStateChanging attached; the setter moves that handler to
        /// a replacement tracker.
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
        /// On deletion, the Device link is dropped and the collection is cleared. Each reading is
        /// also marked deleted through its own HandleCascadeDelete subscription to this tracker.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Device = null;
            LoadProfileReading.Clear();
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
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #endregion

        #region Association Fixup

        /// <summary>
        /// Mirrors the device fixup of ReadRegs: leave the old device's ReadingDetails, join the
        /// new one's and copy its id. Here, though, DeviceId records the id change instead of
        /// rejecting it.
        /// </summary>
        private void FixupDevice(Device previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ReadingDetails.Contains(this))
            {
                previousValue.ReadingDetails.Remove(this);
            }

            if (Device != null)
            {
                if (!Device.ReadingDetails.Contains(this))
                {
                    Device.ReadingDetails.Add(this);
                }
                DeviceId = Device.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Pointing back at the device that was the original undoes the change, so its
                // original entry is removed rather than recorded again.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && ChangeTracker.OriginalValues["Device"] == Device)
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                if (Device != null && !Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    Device.StartTracking();
                }
            }
        }

        private void FixupLoadProfileReading(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (LoadProfileReading item in e.NewItems)
                {
                    // Each new reading is pointed at this detail. Its HandleCascadeDelete is
                    // subscribed whether or not tracking is on, so deleting this detail later also
                    // reaches readings added before tracking began.
                    item.ReadingDetail = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LoadProfileReading", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (LoadProfileReading item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here, so a reading
                    // already moved to another detail keeps it.
                    if (ReferenceEquals(item.ReadingDetail, this))
                    {
                        item.ReadingDetail = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LoadProfileReading", item);
                        // While tracking, a removed reading that is not in the Added state is
                        // marked deleted, and an Added one is only recorded as removed. Worked
                        // case: removing a reading loaded from storage records the removal and
                        // marks that reading Deleted.
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    // The cascade handler is detached, so deleting this detail later no longer
                    // touches a reading that has left the collection.
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }
        #endregion

        #region Extended Properties

        /// <summary>
        /// Not stored: the variable (CONFIG row) of this detail, read along with the readings.
        /// </summary>
        public DeviceVariable Variable { get; set; }
        #endregion
    }
}
