namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.Specialized;
    using System.Linq;
    using Meldelia.SynoVan.Domain.Core.Entities;

    [KnownType(typeof(LocalBoxStatus))]
    [KnownType(typeof(Workflow))]
    [KnownType(typeof(AlarmState))]
    [KnownType(typeof(PGGroup))]
    [KnownType(typeof(AlarmPriority))]
    [KnownType(typeof(WorkorderLocalBox))]
    public class LocalBox : IObjectWithChangeTracker, INotifyPropertyChanged
    {
        private int _id = default(int);
        private string _description = default(string);
        private DateTime _datetime = default(DateTime);
        private string _dB_ENTITY = default(string);
        private int _pRIORITY = default(int);
        private int _pGGroupId = default(int);
        private string _comments = default(string);
        private string _customId = default(string);
        private string _details = default(string);
        private string _uniqueId = default(string);
        private int? _workflowId = default(int?);
        private int _notificationLevelId = default(int);
        private int _currentStatusId = default(int);
        private string _userDefined01 = default(string);
        private string _userDefined02 = default(string);
        private string _userDefined03 = default(string);
        private string _userDefined04 = default(string);
        private string _userDefined05 = default(string);
        private string _userDefined06 = default(string);
        private string _userDefined07 = default(string);
        private string _userDefined08 = default(string);
        private string _userDefined09 = default(string);
        private string _userDefined10 = default(string);
        private string _userDefined11 = default(string);
        private string _userDefined12 = default(string);
        private string _userDefined13 = default(string);
        private string _userDefined14 = default(string);
        private string _userDefined15 = default(string);
        private string _userDefined16 = default(string);
        private string _userDefined17 = default(string);
        private string _userDefined18 = default(string);
        private string _userDefined19 = default(string);
        private string _userDefined20 = default(string);
        private string _mESSAGE_READINGS = default(string);
        private int _mAINTENANCE = default(int);


        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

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

        public DateTime Datetime
        {
            get { return _datetime; }
            set
            {
                if (_datetime != value)
                {
                    _datetime = value;
                    OnPropertyChanged("Datetime");
                }
            }
        }

        public string DB_ENTITY
        {
            get { return _dB_ENTITY; }
            set
            {
                if (_dB_ENTITY != value)
                {
                    _dB_ENTITY = value;
                    OnPropertyChanged("DB_ENTITY");
                }
            }
        }

        public int PRIORITY
        {
            get { return _pRIORITY; }
            set
            {
                if (_pRIORITY != value)
                {
                    ChangeTracker.RecordOriginalValue("PRIORITY", _pRIORITY);

                    if (!IsDeserializing
                        && AlarmPriority != null
                        && AlarmPriority.Id != value)
                    {
                        AlarmPriority = null;
                    }

                    _pRIORITY = value;
                    OnPropertyChanged("PRIORITY");
                }
            }
        }

        public int PGGroupId
        {
            get { return _pGGroupId; }
            set
            {
                if (_pGGroupId != value)
                {
                    ChangeTracker.RecordOriginalValue("PGGroupId", _pGGroupId);

                    if (!IsDeserializing
                        && PGGroup != null
                        && PGGroup.Id != value)
                    {
                        PGGroup = null;
                    }

                    _pGGroupId = value;
                    OnPropertyChanged("PGGroupId");
                }
            }
        }

        public string Comments
        {
            get { return _comments; }
            set
            {
                if (_comments != value)
                {
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        public string CustomId
        {
            get { return _customId; }
            set
            {
                if (_customId != value)
                {
                    _customId = value;
                    OnPropertyChanged("CustomId");
                }
            }
        }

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

        public string UniqueId
        {
            get { return _uniqueId; }
            set
            {
                if (_uniqueId != value)
                {
                    _uniqueId = value;
                    OnPropertyChanged("UniqueId");
                }
            }
        }

        public int? WorkflowId
        {
            get { return _workflowId; }
            set
            {
                if (_workflowId != value)
                {
                    ChangeTracker.RecordOriginalValue("WorkflowId", _workflowId);

                    if (!IsDeserializing && WorkFlow != null && WorkFlow.Id != value)
                    {
                        WorkFlow = null;
                    }

                    _workflowId = value;
                    OnPropertyChanged("WorkflowId");
                }
            }
        }

        public int NotificationLevelId
        {
            get { return _notificationLevelId; }
            set
            {
                if (_notificationLevelId != value)
                {
                    _notificationLevelId = value;
                    OnPropertyChanged("NotificationLevelId");
                }
            }
        }

        public int CurrentStatusId
        {
            get { return _currentStatusId; }
            set
            {
                if (_currentStatusId != value)
                {
                    ChangeTracker.RecordOriginalValue("CurrentStatusId", _currentStatusId);

                    if (!IsDeserializing
                        && AlarmState != null
                        && AlarmState.Id != value)
                    {
                        AlarmState = null;
                    }

                    _currentStatusId = value;
                    OnPropertyChanged("CurrentStatusId");
                }
            }
        }

        public string UserDefined01
        {
            get { return _userDefined01; }
            set
            {
                if (_userDefined01 != value)
                {
                    _userDefined01 = value;
                    OnPropertyChanged("UserDefined01");
                }
            }
        }

        public string UserDefined02
        {
            get { return _userDefined02; }
            set
            {
                if (_userDefined02 != value)
                {
                    _userDefined02 = value;
                    OnPropertyChanged("UserDefined02");
                }
            }
        }

        public string UserDefined03
        {
            get { return _userDefined03; }
            set
            {
                if (_userDefined03 != value)
                {
                    _userDefined03 = value;
                    OnPropertyChanged("UserDefined03");
                }
            }
        }

        public string UserDefined04
        {
            get { return _userDefined04; }
            set
            {
                if (_userDefined04 != value)
                {
                    _userDefined04 = value;
                    OnPropertyChanged("UserDefined04");
                }
            }
        }

        public string UserDefined05
        {
            get { return _userDefined05; }
            set
            {
                if (_userDefined05 != value)
                {
                    _userDefined05 = value;
                    OnPropertyChanged("UserDefined05");
                }
            }
        }

        public string UserDefined06
        {
            get { return _userDefined06; }
            set
            {
                if (_userDefined06 != value)
                {
                    _userDefined06 = value;
                    OnPropertyChanged("UserDefined06");
                }
            }
        }

        public string UserDefined07
        {
            get { return _userDefined07; }
            set
            {
                if (_userDefined07 != value)
                {
                    _userDefined07 = value;
                    OnPropertyChanged("UserDefined07");
                }
            }
        }

        public string UserDefined08
        {
            get { return _userDefined08; }
            set
            {
                if (_userDefined08 != value)
                {
                    _userDefined08 = value;
                    OnPropertyChanged("UserDefined08");
                }
            }
        }

        public string UserDefined09
        {
            get { return _userDefined09; }
            set
            {
                if (_userDefined09 != value)
                {
                    _userDefined09 = value;
                    OnPropertyChanged("UserDefined09");
                }
            }
        }

        public string UserDefined10
        {
            get { return _userDefined10; }
            set
            {
                if (_userDefined10 != value)
                {
                    _userDefined10 = value;
                    OnPropertyChanged("UserDefined10");
                }
            }
        }

        public string UserDefined11
        {
            get { return _userDefined11; }
            set
            {
                if (_userDefined11 != value)
                {
                    _userDefined11 = value;
                    OnPropertyChanged("UserDefined11");
                }
            }
        }

        public string UserDefined12
        {
            get { return _userDefined12; }
            set
            {
                if (_userDefined12 != value)
                {
                    _userDefined12 = value;
                    OnPropertyChanged("UserDefined12");
                }
            }
        }

        public string UserDefined13
        {
            get { return _userDefined13; }
            set
            {
                if (_userDefined13 != value)
                {
                    _userDefined13 = value;
                    OnPropertyChanged("UserDefined13");
                }
            }
        }

        public string UserDefined14
        {
            get { return _userDefined14; }
            set
            {
                if (_userDefined14 != value)
                {
                    _userDefined14 = value;
                    OnPropertyChanged("UserDefined14");
                }
            }
        }

        public string UserDefined15
        {
            get { return _userDefined15; }
            set
            {
                if (_userDefined15 != value)
                {
                    _userDefined15 = value;
                    OnPropertyChanged("UserDefined15");
                }
            }
        }

        public string UserDefined16
        {
            get { return _userDefined16; }
            set
            {
                if (_userDefined16 != value)
                {
                    _userDefined16 = value;
                    OnPropertyChanged("UserDefined16");
                }
            }
        }

        public string UserDefined17
        {
            get { return _userDefined17; }
            set
            {
                if (_userDefined17 != value)
                {
                    _userDefined17 = value;
                    OnPropertyChanged("UserDefined17");
                }
            }
        }

        public string UserDefined18
        {
            get { return _userDefined18; }
            set
            {
                if (_userDefined18 != value)
                {
                    _userDefined18 = value;
                    OnPropertyChanged("UserDefined18");
                }
            }
        }

        public string UserDefined19
        {
            get { return _userDefined19; }
            set
            {
                if (_userDefined19 != value)
                {
                    _userDefined19 = value;
                    OnPropertyChanged("UserDefined19");
                }
            }
        }

        public string UserDefined20
        {
            get { return _userDefined20; }
            set
            {
                if (_userDefined20 != value)
                {
                    _userDefined20 = value;
                    OnPropertyChanged("UserDefined20");
                }
            }
        }

        public string MESSAGE_READINGS
        {
            get { return _mESSAGE_READINGS; }
            set
            {
                if (_mESSAGE_READINGS != value)
                {
                    _mESSAGE_READINGS = value;
                    OnPropertyChanged("MESSAGE_READINGS");
                }
            }
        }

        public int MAINTENANCE
        {
            get { return _mAINTENANCE; }
            set
            {
                if (_mAINTENANCE != value)
                {
                    _mAINTENANCE = value;
                    OnPropertyChanged("MAINTENANCE");
                }
            }
        }

        public PGGroup PGGroup
        {
            get { return _pGGroup; }
            set
            {
                if (!ReferenceEquals(_pGGroup, value))
                {
                    var previousValue = _pGGroup;
                    _pGGroup = value;
                    FixupPGGroup(previousValue);
                    OnNavigationPropertyChanged("PGGroup");
                }
            }
        }
        private PGGroup _pGGroup;

        public Workflow WorkFlow
        {
            get { return _workFlow; }
            set
            {
                if (!ReferenceEquals(_workFlow, value))
                {
                    var previousValue = _workFlow;
                    _workFlow = value;
                    FixupWorkFlow(previousValue);
                    OnNavigationPropertyChanged("WorkFlow");
                }
            }
        }
        private Workflow _workFlow;

        public AlarmPriority AlarmPriority
        {
            get { return _alarmPriority; }
            set
            {
                if (!ReferenceEquals(_alarmPriority, value))
                {
                    var previousValue = _alarmPriority;
                    _alarmPriority = value;
                    FixupAlarmPriority(previousValue);
                    OnNavigationPropertyChanged("AlarmPriority");
                }
            }
        }
        private AlarmPriority _alarmPriority;

        public AlarmState AlarmState
        {
            get { return _alarmState; }
            set
            {
                if (!ReferenceEquals(_alarmState, value))
                {
                    var previousValue = _alarmState;
                    _alarmState = value;
                    FixupAlarmState(previousValue);
                    OnNavigationPropertyChanged("AlarmState");
                }
            }
        }
        private AlarmState _alarmState;

        public TrackableCollection<LocalBoxStatus> LocalBoxStatuses
        {
            get
            {
                if (_localBoxStatuses == null)
                {
                    _localBoxStatuses = new TrackableCollection<LocalBoxStatus>();
                    _localBoxStatuses.CollectionChanged += FixupLocalBoxStatuses;
                }
                return _localBoxStatuses;
            }
            set
            {
                if (!ReferenceEquals(_localBoxStatuses, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_localBoxStatuses != null)
                    {
                        _localBoxStatuses.CollectionChanged -= FixupLocalBoxStatuses;
                        foreach (var localBoxStatu in _localBoxStatuses)
                        {
                            ChangeTracker.ObjectStateChanging -= localBoxStatu.HandleCascadeDelete;
                        }
                    }
                    _localBoxStatuses = value;
                    if (_localBoxStatuses != null)
                    {
                        _localBoxStatuses.CollectionChanged += FixupLocalBoxStatuses;
                        foreach (var localBoxStatus in _localBoxStatuses)
                        {
                            ChangeTracker.ObjectStateChanging += localBoxStatus.HandleCascadeDelete;
                        }
                    }
                    OnNavigationPropertyChanged("LocalBoxStatuses");
                }
            }
        }
        private TrackableCollection<LocalBoxStatus> _localBoxStatuses;

        public TrackableCollection<WorkorderLocalBox> WORKORDER_VS_LOCAL_BOX
        {
            get
            {
                if (_wORKORDER_VS_LOCAL_BOX == null)
                {
                    _wORKORDER_VS_LOCAL_BOX = new TrackableCollection<WorkorderLocalBox>();
                    _wORKORDER_VS_LOCAL_BOX.CollectionChanged += FixupWORKORDER_VS_LOCAL_BOX;
                }
                return _wORKORDER_VS_LOCAL_BOX;
            }
            set
            {
                if (!ReferenceEquals(_wORKORDER_VS_LOCAL_BOX, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    if (_wORKORDER_VS_LOCAL_BOX != null)
                    {
                        _wORKORDER_VS_LOCAL_BOX.CollectionChanged -= FixupWORKORDER_VS_LOCAL_BOX;
                    }
                    _wORKORDER_VS_LOCAL_BOX = value;
                    if (_wORKORDER_VS_LOCAL_BOX != null)
                    {
                        _wORKORDER_VS_LOCAL_BOX.CollectionChanged += FixupWORKORDER_VS_LOCAL_BOX;
                    }
                    OnNavigationPropertyChanged("WORKORDER_VS_LOCAL_BOX");
                }
            }
        }
        private TrackableCollection<WorkorderLocalBox> _wORKORDER_VS_LOCAL_BOX;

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
        private ObjectChangeTracker _changeTracker;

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

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion

        #region Association Fixup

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

        protected bool IsDeserializing { get; private set; }

        protected virtual void ClearNavigationProperties()
        {
            PGGroup = null;
            WorkFlow = null;
            AlarmPriority = null;
            AlarmState = null;
            LocalBoxStatuses.Clear();
            WORKORDER_VS_LOCAL_BOX.Clear();
        }

        private void FixupPGGroup(PGGroup previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.LOCAL_BOX.Contains(this))
            {
                previousValue.LOCAL_BOX.Remove(this);
            }

            if (this.PGGroup != null)
            {
                if (!this.PGGroup.LOCAL_BOX.Contains(this))
                {
                    this.PGGroup.LOCAL_BOX.Add(this);
                }
                PGGroupId = this.PGGroup.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("PGGroup")
                    && ChangeTracker.OriginalValues["PGGroup"] == this.PGGroup)
                {
                    ChangeTracker.OriginalValues.Remove("PGGroup");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("PGGroup", previousValue);
                }
                if (this.PGGroup != null && !this.PGGroup.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.PGGroup.StartTracking();
                }
            }
        }

        private void FixupWorkFlow(Workflow previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (WorkFlow != null)
            {
                WorkflowId = WorkFlow.Id;
            }
            else if (!skipKeys)
            {
                WorkflowId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("WorkFlow")
                    && ChangeTracker.OriginalValues["WorkFlow"] == WorkFlow)
                {
                    ChangeTracker.OriginalValues.Remove("WorkFlow");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("WorkFlow", previousValue);
                }
                if (WorkFlow != null && !WorkFlow.ChangeTracker.ChangeTrackingEnabled)
                {
                    WorkFlow.StartTracking();
                }
            }
        }

        private void FixupAlarmPriority(AlarmPriority previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (this.AlarmPriority != null)
            {
                PRIORITY = this.AlarmPriority.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("AlarmPriority")
                    && ChangeTracker.OriginalValues["AlarmPriority"] == this.AlarmPriority)
                {
                    ChangeTracker.OriginalValues.Remove("AlarmPriority");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("AlarmPriority", previousValue);
                }
                if (this.AlarmPriority != null && !this.AlarmPriority.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.AlarmPriority.StartTracking();
                }
            }
        }

        private void FixupAlarmState(AlarmState previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (this.AlarmState != null)
            {
                CurrentStatusId = this.AlarmState.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("AlarmState")
                    && ChangeTracker.OriginalValues["AlarmState"] == this.AlarmState)
                {
                    ChangeTracker.OriginalValues.Remove("AlarmState");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("AlarmState", previousValue);
                }
                if (this.AlarmState != null && !this.AlarmState.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.AlarmState.StartTracking();
                }
            }
        }

        private void FixupLocalBoxStatuses(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (LocalBoxStatus item in e.NewItems)
                {
                    item.LocalBoxId = this.Id;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("LocalBoxStatuses", item);
                    }
                    ChangeTracker.ObjectStateChanging += item.HandleCascadeDelete;
                }
            }

            if (e.OldItems != null)
            {
                foreach (LocalBoxStatus item in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("LocalBoxStatuses", item);
                        if (item.ChangeTracker.State != ObjectState.Added)
                        {
                            item.MarkAsDeleted();
                        }
                    }
                    ChangeTracker.ObjectStateChanging -= item.HandleCascadeDelete;
                }
            }
        }

        private void FixupWORKORDER_VS_LOCAL_BOX(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (WorkorderLocalBox item in e.NewItems)
                {
                    item.LocalBox = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("WORKORDER_VS_LOCAL_BOX", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (WorkorderLocalBox item in e.OldItems)
                {
                    if (ReferenceEquals(item.LocalBox, this))
                    {
                        item.LocalBox = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("WORKORDER_VS_LOCAL_BOX", item);
                    }
                }
            }
        }

        #endregion
    }
}
