/*
 * Holds one workflow record with self-tracking change state. Scalar setters store a new value only
 * when it differs, and then mark the entity Modified through OnPropertyChanged. Reference
 * properties and their key integers keep each other in step: assigning AlarmPriority or AlamrType
 * copies its Id into PriorityId or AlarmTypeId, and assigning a disagreeing key drops the
 * reference. Child collections are created lazily with CollectionChanged handlers that point each
 * added child back at this workflow and report additions and removals to the shared
 * ObjectChangeTracker. While the serializer is populating the object, IsDeserializing suppresses
 * all of this fixup, and tracking is switched on once deserialization completes.
 */
#pragma warning disable 1591

using System;
using Meldelia.SynoVan.Domain.Core.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    /// <summary>
    /// These KnownType attributes let the data-contract serializer resolve the related entity types
    /// reachable through the navigation properties when a Workflow graph is serialized or
    /// deserialized.
    /// </summary>
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.WorkFlowTask))]
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.Notification))]
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.AlarmType))]
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.LastWorkflowDate))]
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.AlarmPriority))]
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.Condition))]
    [System.Runtime.Serialization.KnownType(typeof(Meldelia.SynoVan.Domain.MainModule.Entities.WorkflowGroup))]
    public class Workflow : Meldelia.SynoVan.Domain.Core.Entities.IObjectWithChangeTracker, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// Key property. Once tracking is enabled, it can change only while the state is Added. For
        /// example, a loaded, tracked workflow with Id 5 throws when set to 6, but a newly added
        /// one accepts it. Assigning the current value never throws because the equality check
        /// comes first.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    // An untracked entity may change its key freely. The guard applies only when
                    // ChangeTrackingEnabled is true.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added)
                    {
                        throw new System.InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    // Besides raising PropertyChanged, this moves an Unchanged entity to Modified.
                    // Added and Deleted states are left as they are.
                    OnPropertyChanged("Id");
                }
            }
        }
        private int _id;
    
        /// <summary>
        /// String inequality compares contents, so assigning an equal string is a no-op. Null and
        /// the empty string count as different values, so switching between them is recorded as a
        /// change.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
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
        /// Stored as given. No time-zone or range normalisation is applied before the comparison,
        /// so values that differ only in Kind compare equal and do not count as a change.
        /// </summary>
        public System.DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        /// <summary>
        /// A short flag with no range check. Any short value is accepted and stored as is.
        /// </summary>
        public short IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        private short _isEnabled;
    
        /// <summary>
        /// Key value mirrored by AlarmPriority. FixupAlarmPriority writes it whenever a non-null
        /// AlarmPriority is assigned.
        /// </summary>
        public int PriorityId
        {
            get
            {
                return _priorityId;
            }
            set
            {
                if (_priorityId != value)
                {
                    // The tracker receives the old key before it is overwritten, so an
                    // Unchanged-to-Modified transition can later be compared against the prior
                    // value.
                    ChangeTracker.RecordOriginalValue("PriorityId", _priorityId);
                    // During deserialization the key and the reference arrive in an arbitrary
                    // order. Clearing the reference here could discard one that the serializer
                    // just set, so the consistency check is skipped.
                    if (!IsDeserializing)
                    {
                        // Drops a reference that no longer matches the key. For example, with
                        // AlarmPriority.Id 3, setting PriorityId to 4 nulls AlarmPriority, while
                        // setting it to 3 would not reach this line. Nulling runs
                        // FixupAlarmPriority, which leaves PriorityId alone for a null reference,
                        // so nothing loops.
                        if (AlarmPriority != null && AlarmPriority.Id != value)
                        {
                            AlarmPriority = null;
                        }
                    }
                    // The field is written after the reference is cleared, so FixupAlarmPriority
                    // never observes the new key paired with the stale reference.
                    _priorityId = value;
                    OnPropertyChanged("PriorityId");
                }
            }
        }
        private int _priorityId;
    
        /// <summary>
        /// Plain string value. It takes part only in change notification and Modified marking, with
        /// no key or reference handling.
        /// </summary>
        public string CustomId
        {
            get
            {
                return _customId;
            }
            set
            {
                if (_customId != value)
                {
                    _customId = value;
                    OnPropertyChanged("CustomId");
                }
            }
        }
        private string _customId;
    
        /// <summary>
        /// Another short flag. It is stored without validation, and any change marks the entity
        /// Modified.
        /// </summary>
        public short SendWorkOrder
        {
            get
            {
                return _sendWorkOrder;
            }
            set
            {
                if (_sendWorkOrder != value)
                {
                    _sendWorkOrder = value;
                    OnPropertyChanged("SendWorkOrder");
                }
            }
        }
        private short _sendWorkOrder;
    
        /// <summary>
        /// Kept as free text. Nothing in this class parses or validates the period format.
        /// </summary>
        public string FirstLevelPeriod
        {
            get
            {
                return _firstLevelPeriod;
            }
            set
            {
                if (_firstLevelPeriod != value)
                {
                    _firstLevelPeriod = value;
                    OnPropertyChanged("FirstLevelPeriod");
                }
            }
        }
        private string _firstLevelPeriod;
    
        /// <summary>
        /// Stored as free text like FirstLevelPeriod, with the same notification and Modified
        /// marking.
        /// </summary>
        public string SecondLevelPeriod
        {
            get
            {
                return _secondLevelPeriod;
            }
            set
            {
                if (_secondLevelPeriod != value)
                {
                    _secondLevelPeriod = value;
                    OnPropertyChanged("SecondLevelPeriod");
                }
            }
        }
        private string _secondLevelPeriod;
    
        /// <summary>
        /// Key value paired with the AlamrType reference. It follows the same record-then-reconcile
        /// sequence as PriorityId.
        /// </summary>
        public int AlarmTypeId
        {
            get
            {
                return _alarmTypeId;
            }
            set
            {
                if (_alarmTypeId != value)
                {
                    ChangeTracker.RecordOriginalValue("AlarmTypeId", _alarmTypeId);
                    if (!IsDeserializing)
                    {
                        // A mismatched AlamrType is dropped. For example, AlamrType.Id 7 with
                        // AlarmTypeId set to 9 leaves AlamrType null and AlarmTypeId 9.
                        if (AlamrType != null && AlamrType.Id != value)
                        {
                            AlamrType = null;
                        }
                    }
                    _alarmTypeId = value;
                    OnPropertyChanged("AlarmTypeId");
                }
            }
        }
        private int _alarmTypeId;
    
        /// <summary>
        /// UserDefined01 through UserDefined20 share one pattern. Each is an untyped string slot
        /// that raises its own property name and marks the entity Modified when its contents
        /// change.
        /// </summary>
        public string UserDefined01
        {
            get
            {
                return _userDefined01;
            }
            set
            {
                if (_userDefined01 != value)
                {
                    _userDefined01 = value;
                    OnPropertyChanged("UserDefined01");
                }
            }
        }
        private string _userDefined01;
    
        public string UserDefined02
        {
            get
            {
                return _userDefined02;
            }
            set
            {
                if (_userDefined02 != value)
                {
                    _userDefined02 = value;
                    OnPropertyChanged("UserDefined02");
                }
            }
        }
        private string _userDefined02;
    
        public string UserDefined03
        {
            get
            {
                return _userDefined03;
            }
            set
            {
                if (_userDefined03 != value)
                {
                    _userDefined03 = value;
                    OnPropertyChanged("UserDefined03");
                }
            }
        }
        private string _userDefined03;
    
        public string UserDefined04
        {
            get
            {
                return _userDefined04;
            }
            set
            {
                if (_userDefined04 != value)
                {
                    _userDefined04 = value;
                    OnPropertyChanged("UserDefined04");
                }
            }
        }
        private string _userDefined04;
    
        public string UserDefined05
        {
            get
            {
                return _userDefined05;
            }
            set
            {
                if (_userDefined05 != value)
                {
                    _userDefined05 = value;
                    OnPropertyChanged("UserDefined05");
                }
            }
        }
        private string _userDefined05;
    
        public string UserDefined06
        {
            get
            {
                return _userDefined06;
            }
            set
            {
                if (_userDefined06 != value)
                {
                    _userDefined06 = value;
                    OnPropertyChanged("UserDefined06");
                }
            }
        }
        private string _userDefined06;
    
        public string UserDefined07
        {
            get
            {
                return _userDefined07;
            }
            set
            {
                if (_userDefined07 != value)
                {
                    _userDefined07 = value;
                    OnPropertyChanged("UserDefined07");
                }
            }
        }
        private string _userDefined07;
    
        public string UserDefined08
        {
            get
            {
                return _userDefined08;
            }
            set
            {
                if (_userDefined08 != value)
                {
                    _userDefined08 = value;
                    OnPropertyChanged("UserDefined08");
                }
            }
        }
        private string _userDefined08;
    
        public string UserDefined09
        {
            get
            {
                return _userDefined09;
            }
            set
            {
                if (_userDefined09 != value)
                {
                    _userDefined09 = value;
                    OnPropertyChanged("UserDefined09");
                }
            }
        }
        private string _userDefined09;
    
        public string UserDefined10
        {
            get
            {
                return _userDefined10;
            }
            set
            {
                if (_userDefined10 != value)
                {
                    _userDefined10 = value;
                    OnPropertyChanged("UserDefined10");
                }
            }
        }
        private string _userDefined10;
    
        public string UserDefined11
        {
            get
            {
                return _userDefined11;
            }
            set
            {
                if (_userDefined11 != value)
                {
                    _userDefined11 = value;
                    OnPropertyChanged("UserDefined11");
                }
            }
        }
        private string _userDefined11;
    
        public string UserDefined12
        {
            get
            {
                return _userDefined12;
            }
            set
            {
                if (_userDefined12 != value)
                {
                    _userDefined12 = value;
                    OnPropertyChanged("UserDefined12");
                }
            }
        }
        private string _userDefined12;
    
        public string UserDefined13
        {
            get
            {
                return _userDefined13;
            }
            set
            {
                if (_userDefined13 != value)
                {
                    _userDefined13 = value;
                    OnPropertyChanged("UserDefined13");
                }
            }
        }
        private string _userDefined13;
    
        public string UserDefined14
        {
            get
            {
                return _userDefined14;
            }
            set
            {
                if (_userDefined14 != value)
                {
                    _userDefined14 = value;
                    OnPropertyChanged("UserDefined14");
                }
            }
        }
        private string _userDefined14;
    
        public string UserDefined15
        {
            get
            {
                return _userDefined15;
            }
            set
            {
                if (_userDefined15 != value)
                {
                    _userDefined15 = value;
                    OnPropertyChanged("UserDefined15");
                }
            }
        }
        private string _userDefined15;
    
        public string UserDefined16
        {
            get
            {
                return _userDefined16;
            }
            set
            {
                if (_userDefined16 != value)
                {
                    _userDefined16 = value;
                    OnPropertyChanged("UserDefined16");
                }
            }
        }
        private string _userDefined16;
    
        public string UserDefined17
        {
            get
            {
                return _userDefined17;
            }
            set
            {
                if (_userDefined17 != value)
                {
                    _userDefined17 = value;
                    OnPropertyChanged("UserDefined17");
                }
            }
        }
        private string _userDefined17;
    
        public string UserDefined18
        {
            get
            {
                return _userDefined18;
            }
            set
            {
                if (_userDefined18 != value)
                {
                    _userDefined18 = value;
                    OnPropertyChanged("UserDefined18");
                }
            }
        }
        private string _userDefined18;
    
        public string UserDefined19
        {
            get
            {
                return _userDefined19;
            }
            set
            {
                if (_userDefined19 != value)
                {
                    _userDefined19 = value;
                    OnPropertyChanged("UserDefined19");
                }
            }
        }
        private string _userDefined19;
    
        public string UserDefined20
        {
            get
            {
                return _userDefined20;
            }
            set
            {
                if (_userDefined20 != value)
                {
                    _userDefined20 = value;
                    OnPropertyChanged("UserDefined20");
                }
            }
        }
        private string _userDefined20;
    
        /// <summary>
        /// Short flag with no range check. A change marks the entity Modified like any scalar.
        /// </summary>
        public short IS_ALERT
        {
            get
            {
                return _iS_ALERT;
            }
            set
            {
                if (_iS_ALERT != value)
                {
                    _iS_ALERT = value;
                    OnPropertyChanged("IS_ALERT");
                }
            }
        }
        private short _iS_ALERT;
    
        /// <summary>
        /// Same handling as IS_ALERT. The two flags are stored independently, and nothing here
        /// keeps them consistent with each other.
        /// </summary>
        public short IS_ALARM
        {
            get
            {
                return _iS_ALARM;
            }
            set
            {
                if (_iS_ALARM != value)
                {
                    _iS_ALARM = value;
                    OnPropertyChanged("IS_ALARM");
                }
            }
        }
        private short _iS_ALARM;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Reference to the alarm type. Assigning a different instance captures the old one and
        /// runs FixupAlamrType, which copies the new Id into AlarmTypeId and records the original
        /// reference.
        /// </summary>
        public AlarmType AlamrType
        {
            get
            {
                return _alamrType;
            }
            set
            {
                // The check is by reference, not by value. A different instance with the same Id
                // still counts as a change and goes through fixup.
                if (!ReferenceEquals(_alamrType, value))
                {
                    var previousValue = _alamrType;
                    _alamrType = value;
                    // The field is assigned before the fixup runs, because FixupAlamrType reads
                    // the new reference through the property and receives only the old one as an
                    // argument.
                    FixupAlamrType(previousValue);
                    // This only raises PropertyChanged. The entity becomes Modified only if the
                    // fixup actually changes AlarmTypeId through its scalar setter.
                    OnNavigationPropertyChanged("AlamrType");
                }
            }
        }
        private AlarmType _alamrType;
    
        /// <summary>
        /// Created on first read, so callers never see null. The fixup handler is attached at the
        /// moment of creation, so every later add or remove passes through FixupLastWorkFlowDate.
        /// </summary>
        public Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<LastWorkflowDate> LastWorkFlowDate
        {
            get
            {
                if (_lastWorkFlowDate == null)
                {
                    _lastWorkFlowDate = new Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<LastWorkflowDate>();
                    _lastWorkFlowDate.CollectionChanged += FixupLastWorkFlowDate;
                }
                return _lastWorkFlowDate;
            }
            set
            {
                // Replacement is allowed only while tracking is off. Items already in the assigned
                // collection raise no CollectionChanged for this handler, so they get no key
                // fixup.
                if (!ReferenceEquals(_lastWorkFlowDate, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_lastWorkFlowDate != null)
                    {
                        // The handler is detached from the outgoing collection, so edits to that
                        // collection no longer touch this workflow or its tracker.
                        _lastWorkFlowDate.CollectionChanged -= FixupLastWorkFlowDate;
                    }
                    _lastWorkFlowDate = value;
                    if (_lastWorkFlowDate != null)
                    {
                        // A null assignment is accepted. The next read of the getter then creates
                        // a fresh empty collection.
                        _lastWorkFlowDate.CollectionChanged += FixupLastWorkFlowDate;
                    }
                    OnNavigationPropertyChanged("LastWorkFlowDate");
                }
            }
        }
        private Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<LastWorkflowDate> _lastWorkFlowDate;
    
        /// <summary>
        /// Lazily created like LastWorkFlowDate. Items added through it receive this workflow as
        /// their Workflow reference via FixupNotifications.
        /// </summary>
        public Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<Notification> Notifications
        {
            get
            {
                if (_notifications == null)
                {
                    _notifications = new Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<Notification>();
                    _notifications.CollectionChanged += FixupNotifications;
                }
                return _notifications;
            }
            set
            {
                if (!ReferenceEquals(_notifications, value))
                {
                    // Swapping the whole collection while tracked would bypass per-item add and
                    // remove recording, so it throws instead.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_notifications != null)
                    {
                        _notifications.CollectionChanged -= FixupNotifications;
                    }
                    _notifications = value;
                    if (_notifications != null)
                    {
                        _notifications.CollectionChanged += FixupNotifications;
                    }
                    OnNavigationPropertyChanged("Notifications");
                }
            }
        }
        private Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<Notification> _notifications;
    
        /// <summary>
        /// Child groups, handled by FixupSorkFlowGroups, which sets each added group's Workflow to
        /// this instance.
        /// </summary>
        public Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<WorkflowGroup> SorkFlowGroups
        {
            get
            {
                if (_sorkFlowGroups == null)
                {
                    _sorkFlowGroups = new Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<WorkflowGroup>();
                    _sorkFlowGroups.CollectionChanged += FixupSorkFlowGroups;
                }
                return _sorkFlowGroups;
            }
            set
            {
                if (!ReferenceEquals(_sorkFlowGroups, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_sorkFlowGroups != null)
                    {
                        _sorkFlowGroups.CollectionChanged -= FixupSorkFlowGroups;
                    }
                    _sorkFlowGroups = value;
                    if (_sorkFlowGroups != null)
                    {
                        _sorkFlowGroups.CollectionChanged += FixupSorkFlowGroups;
                    }
                    OnNavigationPropertyChanged("SorkFlowGroups");
                }
            }
        }
        private Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<WorkflowGroup> _sorkFlowGroups;
    
        /// <summary>
        /// Child tasks, lazily created and wired to FixupWorkFlowTasks in the same way as the other
        /// collections.
        /// </summary>
        public Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<WorkFlowTask> WorkFlowTasks
        {
            get
            {
                if (_workFlowTasks == null)
                {
                    _workFlowTasks = new Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<WorkFlowTask>();
                    _workFlowTasks.CollectionChanged += FixupWorkFlowTasks;
                }
                return _workFlowTasks;
            }
            set
            {
                if (!ReferenceEquals(_workFlowTasks, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_workFlowTasks != null)
                    {
                        _workFlowTasks.CollectionChanged -= FixupWorkFlowTasks;
                    }
                    _workFlowTasks = value;
                    if (_workFlowTasks != null)
                    {
                        _workFlowTasks.CollectionChanged += FixupWorkFlowTasks;
                    }
                    OnNavigationPropertyChanged("WorkFlowTasks");
                }
            }
        }
        private Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<WorkFlowTask> _workFlowTasks;
    
        /// <summary>
        /// Reference paired with PriorityId. Assigning a non-null priority copies its Id into
        /// PriorityId through FixupAlarmPriority.
        /// </summary>
        public AlarmPriority AlarmPriority
        {
            get
            {
                return _alarmPriority;
            }
            set
            {
                if (!ReferenceEquals(_alarmPriority, value))
                {
                    // The previous instance is kept so the fixup can record it as the original
                    // reference when tracking is on.
                    var previousValue = _alarmPriority;
                    _alarmPriority = value;
                    FixupAlarmPriority(previousValue);
                    OnNavigationPropertyChanged("AlarmPriority");
                }
            }
        }
        private AlarmPriority _alarmPriority;
    
        /// <summary>
        /// Child conditions. FixupConditions links each added condition back through its WORKFLOW
        /// property.
        /// </summary>
        public Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<Condition> Conditions
        {
            get
            {
                if (_conditions == null)
                {
                    _conditions = new Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<Condition>();
                    _conditions.CollectionChanged += FixupConditions;
                }
                return _conditions;
            }
            set
            {
                if (!ReferenceEquals(_conditions, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_conditions != null)
                    {
                        _conditions.CollectionChanged -= FixupConditions;
                    }
                    _conditions = value;
                    if (_conditions != null)
                    {
                        _conditions.CollectionChanged += FixupConditions;
                    }
                    OnNavigationPropertyChanged("Conditions");
                }
            }
        }
        private Meldelia.SynoVan.Domain.Core.Entities.TrackableCollection<Condition> _conditions;

        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Marks the entity Modified regardless of whether ChangeTrackingEnabled is set; the state
        /// check is the only condition. Added and Deleted are preserved because an insert or delete
        /// already covers the change.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Added && ChangeTracker.State != Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Deleted)
            {
                ChangeTracker.State = Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Modified;
            }
            // The field is copied into no local before invoking. Listeners that unsubscribe on
            // another thread between check and call are not guarded against here.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Navigation changes only notify listeners. Any state change comes from the key setters
        /// that the fixup methods call.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Explicit implementation, so subscribers must attach through an INotifyPropertyChanged
        /// reference. Both add and remove forward to the private event.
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
        private Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// Created on first access, so the tracker is never null when read. The ObjectStateChanging
        /// subscription always follows the current tracker instance.
        /// </summary>
        public Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new Meldelia.SynoVan.Domain.Core.Entities.ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The handler is unhooked from the old tracker first, so a replaced tracker can no
                // longer trigger ClearNavigationProperties on this entity.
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

        /// <summary>
        /// Reacts only to a pending transition to Deleted, detaching every related entity before
        /// the new state takes effect. Other state changes are ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, Meldelia.SynoVan.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            if (e.NewState == Meldelia.SynoVan.Domain.Core.Entities.ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// True only between the serializer's OnDeserializing and OnDeserialized callbacks. Key
        /// setters and every fixup method check it to skip reconciliation while fields are half
        /// populated.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// The serializer calls this before any member is populated, so property setters run
        /// afterwards with fixup suppressed.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Clears the flag and turns tracking on. A deserialized Workflow is therefore tracked from
        /// the start: its Id can no longer change unless it is Added, and its collection properties
        /// can no longer be replaced.
        /// </summary>
        [global::System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// Each collection getter creates an empty collection if none exists, so Clear never meets
        /// null. Nulling the two references runs their fixups, which leave AlarmTypeId and
        /// PriorityId untouched because keys are copied only from non-null references.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            AlamrType = null;
            LastWorkFlowDate.Clear();
            Notifications.Clear();
            SorkFlowGroups.Clear();
            WorkFlowTasks.Clear();
            AlarmPriority = null;
            Conditions.Clear();
        }

        #endregion

        #region Association Fixup
    
        /// <summary>
        /// Skipped during deserialization. Otherwise it copies the key from a non-null reference
        /// and maintains the tracker's original-value entry for AlamrType.
        /// </summary>
        private void FixupAlamrType(AlarmType previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (AlamrType != null)
            {
                AlarmTypeId = AlamrType.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                // If the stored original matches the new reference, the entity has returned to its
                // first value, so the entry is removed. For example, A to B records A, and B back
                // to A removes the entry.
                if (ChangeTracker.OriginalValues.ContainsKey("AlamrType")
                    && (ChangeTracker.OriginalValues["AlamrType"] == AlamrType))
                {
                    ChangeTracker.OriginalValues.Remove("AlamrType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("AlamrType", previousValue);
                }
                // A referenced alarm type that is not yet tracked starts tracking here, so its own
                // later edits are recorded as well.
                if (AlamrType != null && !AlamrType.ChangeTracker.ChangeTrackingEnabled)
                {
                    AlamrType.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupAlamrType for AlarmPriority and PriorityId: key copy, then original-value
        /// bookkeeping only when tracking is enabled.
        /// </summary>
        private void FixupAlarmPriority(AlarmPriority previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (AlarmPriority != null)
            {
                // This goes through the PriorityId setter. Because the new reference's Id equals
                // the value being set, that setter keeps the reference instead of nulling it.
                PriorityId = AlarmPriority.Id;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("AlarmPriority")
                    && (ChangeTracker.OriginalValues["AlarmPriority"] == AlarmPriority))
                {
                    ChangeTracker.OriginalValues.Remove("AlarmPriority");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("AlarmPriority", previousValue);
                }
                if (AlarmPriority != null && !AlarmPriority.ChangeTracker.ChangeTrackingEnabled)
                {
                    AlarmPriority.StartTracking();
                }
            }
        }
    
        /// <summary>
        /// Links children by key rather than by reference. Each added item gets WorkflowId set to
        /// this Id, so adding while Id is 12 gives each item WorkflowId 12, and an item added
        /// before the key is assigned keeps the key value current at that moment.
        /// </summary>
        private void FixupLastWorkFlowDate(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (LastWorkflowDate item in e.NewItems)
                {
                    item.WorkflowId = Id;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            // Untracked items are started before the addition is recorded, so
                            // their later edits are tracked too.
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LastWorkFlowDate", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                // Removed items keep their WorkflowId. Only the removal is reported to the
                // tracker, and only when tracking is enabled.
                foreach (LastWorkflowDate item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LastWorkFlowDate", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Sets each added notification's Workflow to this instance. Any key fixup on the
        /// notification side is left to that entity's own setter.
        /// </summary>
        private void FixupNotifications(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Notification item in e.NewItems)
                {
                    item.Workflow = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Notifications", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Notification item in e.OldItems)
                {
                    // The back-reference is cleared only if it still points here. A notification
                    // already moved to another workflow keeps its new owner.
                    if (ReferenceEquals(item.Workflow, this))
                    {
                        item.Workflow = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Notifications", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same add and remove handling as FixupNotifications, applied to WorkflowGroup items under
        /// the SorkFlowGroups name.
        /// </summary>
        private void FixupSorkFlowGroups(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (WorkflowGroup item in e.NewItems)
                {
                    item.Workflow = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("SorkFlowGroups", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (WorkflowGroup item in e.OldItems)
                {
                    if (ReferenceEquals(item.Workflow, this))
                    {
                        item.Workflow = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("SorkFlowGroups", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern for WorkFlowTask items. Additions and removals are recorded under the
        /// WorkFlowTasks name.
        /// </summary>
        private void FixupWorkFlowTasks(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (WorkFlowTask item in e.NewItems)
                {
                    item.Workflow = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("WorkFlowTasks", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (WorkFlowTask item in e.OldItems)
                {
                    if (ReferenceEquals(item.Workflow, this))
                    {
                        item.Workflow = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("WorkFlowTasks", item);
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern for conditions, using their WORKFLOW property as the back-reference.
        /// </summary>
        private void FixupConditions(object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Condition item in e.NewItems)
                {
                    item.WORKFLOW = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Conditions", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Condition item in e.OldItems)
                {
                    // Clears WORKFLOW only when it still refers to this workflow, which avoids
                    // detaching a condition that was reassigned elsewhere first.
                    if (ReferenceEquals(item.WORKFLOW, this))
                    {
                        item.WORKFLOW = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Conditions", item);
                    }
                }
            }
        }

        #endregion

    }
}
