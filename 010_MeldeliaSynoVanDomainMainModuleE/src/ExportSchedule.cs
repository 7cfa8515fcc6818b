/*
 * Keeps one export schedule, one-to-one with a CommonTask, and links to its file setting and its
 * device rows. Setting CommonTask makes the task point back to this schedule and copies the task's
 * Id into the key. While a task is attached, the getter returns the task's Id instead of the
 * stored one. Each link change is recorded as an original value once tracking is on. Added or
 * removed devices are recorded as collection changes, and reaching Deleted clears every link.
 * ExportTypeId and DateFilterString are exposed again as an ExportType enum and a DateFilter
 * parsed from XML.
 */
using Meldelia.SynoVan.Domain.Core.Entities;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.IO;
using System.Xml.Serialization;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// Export schedule of a common task (EXPORT_SCHEDULE, keyed by the task id): what kind of export,
    /// the file name, the date filter (kept as XML in DateFilterString), the file settings and the
    /// devices to export.
    /// </summary>
    [KnownType(typeof(CommonTask))]
    [KnownType(typeof(ExportFileSetting))]
    [KnownType(typeof(ExportScheduleDevice))]
    public class ExportSchedule : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// The id of CommonTask while one is set, so a task id given after the task was attached (as
        /// the edit form does) is the one saved.
        /// </summary>
        public int CommonTaskId
        {
            // Example: task 7 is attached, so this returns 7 even if _commonTaskId holds an older
            // value.
            get { return CommonTask != null ? CommonTask.Id : _commonTaskId; }
            set
            {
                if (_commonTaskId != value)
                {
                    // Once tracking is on, the key is frozen unless the schedule is Added;
                    // otherwise this throws.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'CommonTaskId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // With task 7 attached, setting 9 detaches the task. FixupCommonTask then
                    // clears the task's EXPORT_SCHEDULE, and the getter returns 9 from then on.
                    // This step is skipped while deserializing.
                    if (!IsDeserializing && CommonTask != null && CommonTask.Id != value)
                    {
                        CommonTask = null;
                    }
                    _commonTaskId = value;
                    OnPropertyChanged("CommonTaskId");
                }
            }
        }
        private int _commonTaskId;

        /// <summary>
        /// Raw storage for Type below, which casts it.
        /// </summary>
        public int ExportTypeId
        {
            get { return _exportTypeId; }
            set
            {
                if (_exportTypeId != value)
                {
                    _exportTypeId = value;
                    OnPropertyChanged("ExportTypeId");
                }
            }
        }
        private int _exportTypeId;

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

        /// <summary>
        /// Raw XML for DateFilter. Assigning it directly skips the DateFilter serializer.
        /// </summary>
        public string DateFilterString
        {
            get { return _dateFilterString; }
            set
            {
                if (_dateFilterString != value)
                {
                    _dateFilterString = value;
                    OnPropertyChanged("DateFilterString");
                }
            }
        }
        private string _dateFilterString;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// One-to-one link. FixupCommonTask sets the task's EXPORT_SCHEDULE back to this schedule
        /// and copies the task's Id into the key.
        /// </summary>
        public CommonTask CommonTask
        {
            get { return _commonTask; }
            set
            {
                if (!ReferenceEquals(_commonTask, value))
                {
                    var previousValue = _commonTask;
                    _commonTask = value;
                    FixupCommonTask(previousValue);
                    OnNavigationPropertyChanged("CommonTask");
                }
            }
        }
        private CommonTask _commonTask;

        /// <summary>
        /// No back reference or key is set on the file setting. FixupExportFileSetting only records
        /// the change and starts tracking.
        /// </summary>
        public ExportFileSetting ExportFileSetting
        {
            get { return _exportFileSetting; }
            set
            {
                if (!ReferenceEquals(_exportFileSetting, value))
                {
                    var previousValue = _exportFileSetting;
                    _exportFileSetting = value;
                    FixupExportFileSetting(previousValue);
                    OnNavigationPropertyChanged("ExportFileSetting");
                }
            }
        }
        private ExportFileSetting _exportFileSetting;

        /// <summary>
        /// Created on first read with the fixup handler attached, so additions and removals are
        /// recorded from the start.
        /// </summary>
        public TrackableCollection<ExportScheduleDevice> ExportScheduleDevices
        {
            get
            {
                if (_exportScheduleDevices == null)
                {
                    _exportScheduleDevices = new TrackableCollection<ExportScheduleDevice>();
                    _exportScheduleDevices.CollectionChanged += FixupExportScheduleDevices;
                }
                return _exportScheduleDevices;
            }
            set
            {
                if (!ReferenceEquals(_exportScheduleDevices, value))
                {
                    // Replacing the whole collection is allowed only while tracking is off, for
                    // example before OnDeserialized turns it on. The fixup handler moves to the
                    // new collection.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_exportScheduleDevices != null)
                    {
                        _exportScheduleDevices.CollectionChanged -= FixupExportScheduleDevices;
                    }
                    _exportScheduleDevices = value;
                    if (_exportScheduleDevices != null)
                    {
                        _exportScheduleDevices.CollectionChanged += FixupExportScheduleDevices;
                    }
                    OnNavigationPropertyChanged("ExportScheduleDevices");
                }
            }
        }
        private TrackableCollection<ExportScheduleDevice> _exportScheduleDevices;
        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted stay as they are, and any other state becomes Modified. This
            // happens even when tracking is off.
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
        /// Runs when the schedule moves to Deleted. Clearing CommonTask also clears the task's back
        /// reference, and Clear goes through FixupExportScheduleDevices.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            CommonTask = null;
            ExportFileSetting = null;
            ExportScheduleDevices.Clear();
        }

        /// <summary>
        /// True only between the two serialization callbacks. During that time every fixup returns
        /// early, and the CommonTaskId setter does not detach the task.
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
            // The flag is cleared before tracking starts. From then on, the key is frozen and the
            // devices collection can no longer be replaced.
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

        private void FixupCommonTask(CommonTask previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            // The previous task's EXPORT_SCHEDULE is cleared only if it still points to this
            // schedule, so a task already moved to another schedule is left alone.
            if (previousValue != null && ReferenceEquals(previousValue.EXPORT_SCHEDULE, this))
            {
                previousValue.EXPORT_SCHEDULE = null;
            }

            if (CommonTask != null)
            {
                CommonTask.EXPORT_SCHEDULE = this;
                // At this point CommonTask.Id equals the value, so the CommonTaskId setter stores
                // it without detaching the task again.
                CommonTaskId = CommonTask.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // Setting the link back to the recorded original cancels the record. Otherwise the
                // previous task is passed to RecordOriginalValue.
                if (ChangeTracker.OriginalValues.ContainsKey("CommonTask")
                    && ChangeTracker.OriginalValues["CommonTask"] == CommonTask)
                {
                    ChangeTracker.OriginalValues.Remove("CommonTask");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CommonTask", previousValue);
                }
                // An attached task that is not yet tracked starts tracking too.
                if (CommonTask != null && !CommonTask.ChangeTracker.ChangeTrackingEnabled)
                {
                    CommonTask.StartTracking();
                }
            }
        }

        /// <summary>
        /// Only tracking is handled here. The file setting's own CommonTaskId is not set by this
        /// fixup.
        /// </summary>
        private void FixupExportFileSetting(ExportFileSetting previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ExportFileSetting")
                    && ChangeTracker.OriginalValues["ExportFileSetting"] == ExportFileSetting)
                {
                    ChangeTracker.OriginalValues.Remove("ExportFileSetting");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ExportFileSetting", previousValue);
                }
                if (ExportFileSetting != null && !ExportFileSetting.ChangeTracker.ChangeTrackingEnabled)
                {
                    ExportFileSetting.StartTracking();
                }
            }
        }

        private void FixupExportScheduleDevices(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            // Added rows start tracking if needed and are recorded as additions, but only while
            // this schedule is tracked.
            if (e.NewItems != null)
            {
                foreach (ExportScheduleDevice item in e.NewItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ExportScheduleDevices", item);
                    }
                }
            }

            // Only events that carry OldItems are recorded as removals.
            if (e.OldItems != null)
            {
                foreach (ExportScheduleDevice item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ExportScheduleDevices", item);
                    }
                }
            }
        }
        #endregion

        #region Hand-Entered Code

        public ExportType Type
        {
            // The int is cast without checking, so a value outside ExportType passes through
            // unchanged. Setting the type goes through ExportTypeId and marks the schedule
            // Modified.
            get { return (ExportType)this.ExportTypeId; }
            set { this.ExportTypeId = (int)value; }
        }

        /// <summary>
        /// The date range of the export, read from and written to DateFilterString; null when no
        /// filter is stored.
        /// </summary>
        public DateFilter DateFilter
        {
            // Each read parses a new object. Editing the returned filter does not change
            // DateFilterString, so the filter must be assigned back to be saved.
            get
            {
                if (string.IsNullOrEmpty(DateFilterString))
                    return null;
                using (StringReader reader = new StringReader(DateFilterString))
                {
                    return (DateFilter)new XmlSerializer(typeof(DateFilter)).Deserialize(reader);
                }
            }
            set
            {
                // Null clears the stored XML, and reads then return null.
                if (value == null)
                {
                    DateFilterString = null;
                    return;
                }
                using (StringWriter writer = new StringWriter())
                {
                    new XmlSerializer(typeof(DateFilter)).Serialize(writer, value);
                    // A filter that serializes to the same text as before leaves DateFilterString
                    // untouched and raises no change.
                    DateFilterString = writer.ToString();
                }
            }
        }
        #endregion
    }
}
