/*
 * Holds one tracked reading of a device variable, keyed by DeviceId, IdVar and DateTime. Every
 * scalar setter ignores an equal value and otherwise goes through OnPropertyChanged, which marks
 * the entity Modified and raises PropertyChanged. The Device link and the device's Events list are
 * kept in step by FixupDevice, which also records the replaced device as an original value. A
 * lazily created ChangeTracker drops the Device link when the entity moves to Deleted. Between the
 * OnDeserializing and OnDeserialized callbacks, fixup is switched off. Tracking is switched on
 * only when deserialization ends.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Event reading of a device variable (from DateTime to EndDate), with the date split into its
    /// parts in local and UTC time. The extended properties carry the power quality data of a wave form
    /// event.
    /// </summary>
    [KnownType(typeof(Device))]
    public class Events : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// First of the three key parts, along with IdVar and DateTime. It must agree with Device,
        /// because FixupDevice copies the attached device's DeviceId into it.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
            set
            {
                if (_deviceId != value)
                {
                    // Once tracking is on, key parts are frozen: in any state other than Added
                    // this throws. An untracked or Added entity may still take a new key.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DeviceId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // If the new id no longer matches the attached device, the device is detached
                    // so the key and the link can't disagree, and FixupDevice also removes this
                    // entity from that device's Events. For example, with device "A" attached,
                    // setting "B" leaves Device null. This step is skipped while deserializing.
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

        /// <summary>
        /// Second key part. It has no navigation property tied to it, so only the frozen-key rule
        /// applies.
        /// </summary>
        public string IdVar
        {
            get { return _idVar; }
            set
            {
                if (_idVar != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'IdVar' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _idVar = value;
                    OnPropertyChanged("IdVar");
                }
            }
        }
        private string _idVar;

        /// <summary>
        /// Third key part. DateTime's != compares ticks only, so a value with the same ticks but a
        /// different Kind counts as no change, and the old Kind stays.
        /// </summary>
        public System.DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'DateTime' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
        private System.DateTime _dateTime;

        /// <summary>
        /// Not part of the key, so it can change while tracked. Nothing here checks it against
        /// DateTime.
        /// </summary>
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

        public double DeltaT
        {
            get { return _deltaT; }
            set
            {
                if (_deltaT != value)
                {
                    _deltaT = value;
                    OnPropertyChanged("DeltaT");
                }
            }
        }
        private double _deltaT;

        /// <summary>
        /// For double, NaN != NaN is true. Assigning NaN over NaN therefore still raises the change
        /// and marks the entity Modified.
        /// </summary>
        public double ReadVal
        {
            get { return _readVal; }
            set
            {
                if (_readVal != value)
                {
                    _readVal = value;
                    OnPropertyChanged("ReadVal");
                }
            }
        }
        private double _readVal;

        public string UoM
        {
            get { return _uoM; }
            set
            {
                if (_uoM != value)
                {
                    _uoM = value;
                    OnPropertyChanged("UoM");
                }
            }
        }
        private string _uoM;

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

        public string StringVal
        {
            get { return _stringVal; }
            set
            {
                if (_stringVal != value)
                {
                    _stringVal = value;
                    OnPropertyChanged("StringVal");
                }
            }
        }
        private string _stringVal;

        public short Category
        {
            get { return _category; }
            set
            {
                if (_category != value)
                {
                    _category = value;
                    OnPropertyChanged("Category");
                }
            }
        }
        private short _category;

        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public int MiliSecond
        {
            get { return _miliSecond; }
            set
            {
                if (_miliSecond != value)
                {
                    _miliSecond = value;
                    OnPropertyChanged("MiliSecond");
                }
            }
        }
        private int _miliSecond;

        public string DateTimeMSec
        {
            get { return _dateTimeMSec; }
            set
            {
                if (_dateTimeMSec != value)
                {
                    _dateTimeMSec = value;
                    OnPropertyChanged("DateTimeMSec");
                }
            }
        }
        private string _dateTimeMSec;

        public string UTCDateTimeMsec
        {
            get { return _uTCDateTimeMsec; }
            set
            {
                if (_uTCDateTimeMsec != value)
                {
                    _uTCDateTimeMsec = value;
                    OnPropertyChanged("UTCDateTimeMsec");
                }
            }
        }
        private string _uTCDateTimeMsec;

        public string AccountNo
        {
            get { return _accountNo; }
            set
            {
                if (_accountNo != value)
                {
                    _accountNo = value;
                    OnPropertyChanged("AccountNo");
                }
            }
        }
        private string _accountNo;

        public string ClientId
        {
            get { return _clientId; }
            set
            {
                if (_clientId != value)
                {
                    _clientId = value;
                    OnPropertyChanged("ClientId");
                }
            }
        }
        private string _clientId;

        /// <summary>
        /// The split date parts are separate stored values. No setter derives them from DateTime,
        /// so they stay as the caller last set them.
        /// </summary>
        public short YearX
        {
            get { return _yearX; }
            set
            {
                if (_yearX != value)
                {
                    _yearX = value;
                    OnPropertyChanged("YearX");
                }
            }
        }
        private short _yearX;

        public short MonX
        {
            get { return _monX; }
            set
            {
                if (_monX != value)
                {
                    _monX = value;
                    OnPropertyChanged("MonX");
                }
            }
        }
        private short _monX;

        public short DayX
        {
            get { return _dayX; }
            set
            {
                if (_dayX != value)
                {
                    _dayX = value;
                    OnPropertyChanged("DayX");
                }
            }
        }
        private short _dayX;

        public short HourX
        {
            get { return _hourX; }
            set
            {
                if (_hourX != value)
                {
                    _hourX = value;
                    OnPropertyChanged("HourX");
                }
            }
        }
        private short _hourX;

        public string TimeShort
        {
            get { return _timeShort; }
            set
            {
                if (_timeShort != value)
                {
                    _timeShort = value;
                    OnPropertyChanged("TimeShort");
                }
            }
        }
        private string _timeShort;

        public string DoW
        {
            get { return _doW; }
            set
            {
                if (_doW != value)
                {
                    _doW = value;
                    OnPropertyChanged("DoW");
                }
            }
        }
        private string _doW;

        /// <summary>
        /// Stored on its own, not computed from DateTime. The UTC parts below are likewise
        /// independent values.
        /// </summary>
        public System.DateTime UTCDateTime
        {
            get { return _uTCDateTime; }
            set
            {
                if (_uTCDateTime != value)
                {
                    _uTCDateTime = value;
                    OnPropertyChanged("UTCDateTime");
                }
            }
        }
        private System.DateTime _uTCDateTime;

        public short UTCYear
        {
            get { return _uTCYear; }
            set
            {
                if (_uTCYear != value)
                {
                    _uTCYear = value;
                    OnPropertyChanged("UTCYear");
                }
            }
        }
        private short _uTCYear;

        public short UTCMon
        {
            get { return _uTCMon; }
            set
            {
                if (_uTCMon != value)
                {
                    _uTCMon = value;
                    OnPropertyChanged("UTCMon");
                }
            }
        }
        private short _uTCMon;

        public short UTCDay
        {
            get { return _uTCDay; }
            set
            {
                if (_uTCDay != value)
                {
                    _uTCDay = value;
                    OnPropertyChanged("UTCDay");
                }
            }
        }
        private short _uTCDay;

        public short UTCHour
        {
            get { return _uTCHour; }
            set
            {
                if (_uTCHour != value)
                {
                    _uTCHour = value;
                    OnPropertyChanged("UTCHour");
                }
            }
        }
        private short _uTCHour;

        public string UTCTimeShort
        {
            get { return _uTCTimeShort; }
            set
            {
                if (_uTCTimeShort != value)
                {
                    _uTCTimeShort = value;
                    OnPropertyChanged("UTCTimeShort");
                }
            }
        }
        private string _uTCTimeShort;

        public string UTCDoW
        {
            get { return _uTCDoW; }
            set
            {
                if (_uTCDoW != value)
                {
                    _uTCDoW = value;
                    OnPropertyChanged("UTCDoW");
                }
            }
        }
        private string _uTCDoW;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// ReferenceEquals makes reassigning the same instance a no-op, which stops fixup from
        /// running again for an unchanged link. A link change raises PropertyChanged but does not
        /// mark the entity Modified; the change is recorded in OriginalValues instead.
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
        #endregion

        #region ChangeTracking

        /// <summary>
        /// Every scalar setter ends here. Added and Deleted stay as they are, and any other state
        /// becomes Modified. This happens even when tracking is off.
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
        /// Only notifies. The state is left alone because FixupDevice records link changes.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Implemented explicitly, so handlers can only be attached through an
        /// INotifyPropertyChanged reference.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created on first use, which is often a key setter's frozen-key check. A new tracker is
        /// hooked at once so deletion clears the links.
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
            // Moves the deletion handler from the old tracker to the new one, so only the current
            // tracker's changes clear links. Null is accepted, and the next read then creates a
            // fresh tracker.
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

        /// <summary>
        /// Only a move to Deleted matters here. Clearing Device also takes this entity out of that
        /// device's Events list through FixupDevice.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            Device = null;
        }

        /// <summary>
        /// True only between the two serialization callbacks below. During that time FixupDevice
        /// and the DeviceId detaching step do nothing.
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
            // The flag is cleared before tracking starts. From then on, a received entity records
            // changes and its key parts are frozen unless it is Added.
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

        /// <summary>
        /// Runs after _device already holds the new value, with the replaced one passed in.
        /// </summary>
        private void FixupDevice(Device previousValue)
        {
            // While deserializing, nothing is rewired or recorded.
            if (IsDeserializing)
            {
                return;
            }

            // Removes this entity only if it is present, so detaching from a device whose list no
            // longer holds it is harmless.
            if (previousValue != null && previousValue.Events.Contains(this))
            {
                previousValue.Events.Remove(this);
            }

            if (Device != null)
            {
                // The Contains check keeps the device's Events list from holding this entity
                // twice.
                if (!Device.Events.Contains(this))
                {
                    Device.Events.Add(this);
                }
                // The key follows the device. The DeviceId setter then sees a matching id, so it
                // does not detach the device again.
                DeviceId = Device.DeviceId;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the link back to the recorded original cancels the record. Otherwise the
                // previous device is passed to RecordOriginalValue. For example, with original A,
                // setting B records A, and setting A again removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("Device")
                    && ChangeTracker.OriginalValues["Device"] == Device)
                {
                    ChangeTracker.OriginalValues.Remove("Device");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Device", previousValue);
                }
                // A newly attached device that is not yet tracked starts tracking as well, so the
                // linked entities are tracked together.
                if (Device != null && !Device.ChangeTracker.ChangeTrackingEnabled)
                {
                    Device.StartTracking();
                }
            }
        }
        #endregion

        #region Extended Properties

        /// <summary>
        /// Not stored: the power quality record (quality.seqnum) of a wave form event.
        /// </summary>
        public decimal QualityId { get; set; }
        /// <summary>
        /// Plain auto properties: setting them raises no change and never marks the entity
        /// Modified. They stay null until assigned.
        /// </summary>
        public List<string> ChannelCodes { get; set; }
        public List<QualityReport> QualityReportReadingsByChannel { get; set; }
        #endregion
    }
}
