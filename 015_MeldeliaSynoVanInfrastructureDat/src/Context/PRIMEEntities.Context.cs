/*
 * Defines an Entity Framework object context for the PRIMEEntities container. It exposes one
 * ObjectSet per entity set, each created lazily, and adjusts entities as queries materialize them.
 * Every constructor calls Initialize, which turns off proxy creation and subscribes
 * HandleObjectMaterialized to ObjectMaterialized, so the hook is in place before any set is
 * queried. When a materialized entity implements IObjectWithChangeTracker, the handler marks it
 * unchanged, puts back the tracker's enabled flag as it found it, then passes the entity to
 * StoreReferenceKeyValues. The ObjectSet properties share no state with one another: each caches
 * its own set in a private field on first read and returns that same instance for the life of the
 * context.
 */
namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Context
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    using Meldelia.SynoVan.Domain.Core.Entities;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using System.Data.Objects.DataClasses;
    
    /// <summary>
    /// Each instance owns its own cached ObjectSet fields and its own handler subscription. Sets
    /// obtained from one context therefore never reach entities attached to another.
    /// </summary>
    public class PRIMEEntities : ObjectContext
    {
    	/// <summary>
    	/// The "name=" form makes Entity Framework look up a connection string called PRIMEEntities
    	/// in the application configuration rather than parse this text as a connection string
    	/// itself. The parameterless constructor depends on that entry being present.
    	/// </summary>
    	public const string ConnectionString = "name=PRIMEEntities";
    	/// <summary>
    	/// This is the default container name given to every base constructor. The entity set names
    	/// passed to CreateObjectSet below are resolved inside this container, so it must match the
    	/// container name in the model metadata.
    	/// </summary>
    	public const string ContainerName = "PRIMEEntities";
        
        #region Constructors
    
        /// <summary>
        /// Initializes a new PRIMEEntities object using the connection string found in the 'PRIMEEntities' section of the application configuration file.
        /// </summary>
        public PRIMEEntities()
            : base(ConnectionString, ContainerName)
        {
            // Each constructor ends with Initialize. Whichever overload is used, the context has
            // proxies off and the materialization handler attached before it can run a query.
            Initialize();
        }
        
        /// <summary>
        /// Initialize a new PRIMEEntities object.
        /// </summary>
        public PRIMEEntities(string connectionString)
            : base(connectionString, ContainerName)
        {
            // This does the same setup as the default constructor, but the caller supplies the
            // connection string instead of relying on the configuration entry.
            Initialize();
        }
        
        /// <summary>
        /// Initialize a new PRIMEEntities object.
        /// </summary>
        public PRIMEEntities(EntityConnection connection)
            : base(connection, ContainerName)
        {
            // This overload builds the context on an existing EntityConnection. Initialize is
            // still needed here; without it, entities loaded through this overload would skip
            // HandleObjectMaterialized.
            Initialize();
        }
        
        /// <summary>
        /// Shared setup for all three constructors, which must run once per instance. A second call
        /// would subscribe the handler again, and every materialized entity would then be marked
        /// and processed twice.
        /// </summary>
        private void Initialize()
        {
            // With proxy creation off, queries create instances of the entity classes themselves
            // rather than runtime-generated subclasses. The handler therefore receives objects of
            // the declared entity types.
            this.ContextOptions.ProxyCreationEnabled = false;
    		// The handler is subscribed here, once for the whole context, rather than per query.
    		// As a result, every query or load made through any ObjectSet below passes its
    		// entities to HandleObjectMaterialized.
    		ObjectMaterialized += HandleObjectMaterialized;
        }
        
        /// <summary>
        /// Runs for each object that a query or load creates from store data. It is never called
        /// for objects built in code and added to the context. Objects whose type lacks
        /// IObjectWithChangeTracker pass through without any change.
        /// </summary>
        private void HandleObjectMaterialized(object sender, ObjectMaterializedEventArgs e)
        {
            // The as-cast yields null for entity types without the interface. The next check uses
            // that null to skip such objects instead of throwing an InvalidCastException.
            var entity = e.Entity as IObjectWithChangeTracker;
            if (entity != null)
            {
                // MarkAsUnchanged makes the object context think that the entity was retrieved from itself, even
                // though we actually get it from our own code. Oherwise, without this fix, when you create a new
                // object and save it, all of its children and grandchildren will also be saved again (bad)!
                // To avoid this, we temporarily turn off change tracking here when we're marking the entity as unchanged.
                bool state = entity.ChangeTracker.ChangeTrackingEnabled;
                // The flag captured just above is written back in finally. Even if MarkAsUnchanged
                // throws, the tracker ends with the ChangeTrackingEnabled value it had on entry;
                // for example, true before the call is still true afterwards.
                try
                {
                    // The entity reaches this call only through materialization, so it always
                    // comes from store data that the context has just read.
                    entity.MarkAsUnchanged();
                }
                finally
                {
                    // The restore runs whether or not MarkAsUnchanged succeeded. It is what keeps
                    // the captured state and the tracker in step on both paths.
                    entity.ChangeTracker.ChangeTrackingEnabled = state;
                }
                // This call sits after the try/finally, so it runs only when MarkAsUnchanged
                // returned normally. If MarkAsUnchanged throws, the exception leaves the handler
                // after the flag is restored, and this call is skipped.
                this.StoreReferenceKeyValues(entity);
            }
        }
        #endregion
    
        #region ObjectSet Properties
        /// <summary>
        /// Lista de clientes registrados en el sistema
        /// </summary>
        public ObjectSet<Client> CLIENTS
        {
            // The first read calls CreateObjectSet for the CLIENTS set of ContainerName and stores
            // the result. Later reads find the field non-null and return that same ObjectSet, so
            // every query and add through CLIENTS on this context uses one instance.
            get { return  _cLIENTS  ?? (_cLIENTS  = CreateObjectSet<Client>("CLIENTS")); }
        }
        /// <summary>
        /// This field stays null until CLIENTS is first read, and only that getter assigns it. The
        /// same pairing of one getter with one private field holds for every set below.
        /// </summary>
        private ObjectSet<Client> _cLIENTS;
    
        public ObjectSet<DeviceVariable> DeviceVariables1
        {
            // The string is the entity set name as it appears in the model container, including
            // the trailing 1. Renaming the property changes nothing for Entity Framework. Changing
            // this string to a name the container lacks makes the getter fail on first read, not
            // when the context is constructed.
            get { return  _deviceVariables1  ?? (_deviceVariables1  = CreateObjectSet<DeviceVariable>("DeviceVariables1")); }
        }
        private ObjectSet<DeviceVariable> _deviceVariables1;
    
        public ObjectSet<SocketDevices> SocketDevices
        {
            // The property and the entity type are both named SocketDevices. In
            // CreateObjectSet<SocketDevices>, the type-argument position looks up only types, so
            // the name binds to the entity class and not to this property.
            get { return  _socketDevices  ?? (_socketDevices  = CreateObjectSet<SocketDevices>("SocketDevices")); }
        }
        private ObjectSet<SocketDevices> _socketDevices;
    
        public ObjectSet<DeviceType> INSTYPES
        {
            // The property name INSTYPES differs from its element type, DeviceType. Queries
            // through it yield DeviceType objects, and the string passed must name the entity set,
            // not the type.
            get { return  _iNSTYPES  ?? (_iNSTYPES  = CreateObjectSet<DeviceType>("INSTYPES")); }
        }
        private ObjectSet<DeviceType> _iNSTYPES;
    
        public ObjectSet<LastRead> LastReads1
        {
            // A context that never reads LastReads1 never creates this set. The ?? pattern builds
            // each set at most once per context and only on demand, so constructing the context
            // creates no ObjectSet at all.
            get { return  _lastReads1  ?? (_lastReads1  = CreateObjectSet<LastRead>("LastReads1")); }
        }
        private ObjectSet<LastRead> _lastReads1;
    
        public ObjectSet<LoadProfileDate> LoadProfileDates
        {
            get { return  _loadProfileDates  ?? (_loadProfileDates  = CreateObjectSet<LoadProfileDate>("LoadProfileDates")); }
        }
        private ObjectSet<LoadProfileDate> _loadProfileDates;
    
        public ObjectSet<LoadProfileReading> LoadProfileReadings1
        {
            // The element type LoadProfileReading has to be the type the model maps to the
            // LoadProfileReadings1 set. If the type and set disagree, CreateObjectSet fails on
            // first read, just as it does for an unknown set name.
            get { return  _loadProfileReadings1  ?? (_loadProfileReadings1  = CreateObjectSet<LoadProfileReading>("LoadProfileReadings1")); }
        }
        private ObjectSet<LoadProfileReading> _loadProfileReadings1;
    
        public ObjectSet<LoadProfileTime> LoadProfileTimes
        {
            get { return  _loadProfileTimes  ?? (_loadProfileTimes  = CreateObjectSet<LoadProfileTime>("LoadProfileTimes")); }
        }
        private ObjectSet<LoadProfileTime> _loadProfileTimes;
    
        public ObjectSet<ModemString> ModemStrings
        {
            get { return  _modemStrings  ?? (_modemStrings  = CreateObjectSet<ModemString>("ModemStrings")); }
        }
        private ObjectSet<ModemString> _modemStrings;
    
        public ObjectSet<Events> Events1
        {
            // The entity type Events has a plural name while the set adds a 1. Both names must
            // stay as they are in the model for this lookup to succeed.
            get { return  _events1  ?? (_events1  = CreateObjectSet<Events>("Events1")); }
        }
        private ObjectSet<Events> _events1;
    
        public ObjectSet<QualityEffectByEvent> QualityEffectByEvents
        {
            get { return  _qualityEffectByEvents  ?? (_qualityEffectByEvents  = CreateObjectSet<QualityEffectByEvent>("QualityEffectByEvents")); }
        }
        private ObjectSet<QualityEffectByEvent> _qualityEffectByEvents;
    
        public ObjectSet<ReadingDetail> ReadingDetails
        {
            get { return  _readingDetails  ?? (_readingDetails  = CreateObjectSet<ReadingDetail>("ReadingDetails")); }
        }
        private ObjectSet<ReadingDetail> _readingDetails;
    
        public ObjectSet<ReadRegs> READREGS
        {
            // READREGS keeps its upper-case set name; the set name lookup follows the model's
            // spelling and casing, not the element type name ReadRegs.
            get { return  _rEADREGS  ?? (_rEADREGS  = CreateObjectSet<ReadRegs>("READREGS")); }
        }
        private ObjectSet<ReadRegs> _rEADREGS;
    
        public ObjectSet<Register> REGISTERS
        {
            get { return  _rEGISTERS  ?? (_rEGISTERS  = CreateObjectSet<Register>("REGISTERS")); }
        }
        private ObjectSet<Register> _rEGISTERS;
    
        public ObjectSet<Socket> SOCKETS
        {
            get { return  _sOCKETS  ?? (_sOCKETS  = CreateObjectSet<Socket>("SOCKETS")); }
        }
        private ObjectSet<Socket> _sOCKETS;
    
        public ObjectSet<Device> Devices
        {
            // Devices read through this set reach HandleObjectMaterialized the same way as those
            // from any other set here. They are marked unchanged only if Device implements
            // IObjectWithChangeTracker.
            get { return  _devices  ?? (_devices  = CreateObjectSet<Device>("Devices")); }
        }
        private ObjectSet<Device> _devices;
    
        public ObjectSet<DeviceUserDefinedFields> DeviceUserDefinedFields1
        {
            get { return  _deviceUserDefinedFields1  ?? (_deviceUserDefinedFields1  = CreateObjectSet<DeviceUserDefinedFields>("DeviceUserDefinedFields1")); }
        }
        private ObjectSet<DeviceUserDefinedFields> _deviceUserDefinedFields1;
    
        public ObjectSet<UserDefinedCaptions> UserDefinedCaptions
        {
            // This is another property that shares its name with its element type. The generic
            // argument resolves to the type UserDefinedCaptions for the same reason as with
            // SocketDevices.
            get { return  _userDefinedCaptions  ?? (_userDefinedCaptions  = CreateObjectSet<UserDefinedCaptions>("UserDefinedCaptions")); }
        }
        private ObjectSet<UserDefinedCaptions> _userDefinedCaptions;
    
        public ObjectSet<DeviceValidSettings> DeviceValidSettings
        {
            // DeviceValidSettings also shares its name between the property and the element type.
            // The set name string is separate text and is looked up in the container.
            get { return  _deviceValidSettings  ?? (_deviceValidSettings  = CreateObjectSet<DeviceValidSettings>("DeviceValidSettings")); }
        }
        private ObjectSet<DeviceValidSettings> _deviceValidSettings;
    
        public ObjectSet<ConnectionType> ConnectionTypes
        {
            get { return  _connectionTypes  ?? (_connectionTypes  = CreateObjectSet<ConnectionType>("ConnectionTypes")); }
        }
        private ObjectSet<ConnectionType> _connectionTypes;
    
        public ObjectSet<CallSchedule> CallSchedules
        {
            get { return  _callSchedules  ?? (_callSchedules  = CreateObjectSet<CallSchedule>("CallSchedules")); }
        }
        private ObjectSet<CallSchedule> _callSchedules;
    
        public ObjectSet<AlarmImage> AlarmImages
        {
            get { return  _alarmImages  ?? (_alarmImages  = CreateObjectSet<AlarmImage>("AlarmImages")); }
        }
        private ObjectSet<AlarmImage> _alarmImages;
    
        public ObjectSet<AlarmPriority> AlarmPriorities
        {
            get { return  _alarmPriorities  ?? (_alarmPriorities  = CreateObjectSet<AlarmPriority>("AlarmPriorities")); }
        }
        private ObjectSet<AlarmPriority> _alarmPriorities;
    
        public ObjectSet<AlarmState> AlarmStates1
        {
            // The property, backing field and set name all carry the trailing 1. The backing field
            // name only has to match within this getter.
            get { return  _alarmStates1  ?? (_alarmStates1  = CreateObjectSet<AlarmState>("AlarmStates1")); }
        }
        private ObjectSet<AlarmState> _alarmStates1;
    
        public ObjectSet<AlarmType> AlarmTypes
        {
            get { return  _alarmTypes  ?? (_alarmTypes  = CreateObjectSet<AlarmType>("AlarmTypes")); }
        }
        private ObjectSet<AlarmType> _alarmTypes;
    
        public ObjectSet<Condition> Conditions1
        {
            get { return  _conditions1  ?? (_conditions1  = CreateObjectSet<Condition>("Conditions1")); }
        }
        private ObjectSet<Condition> _conditions1;
    
        public ObjectSet<ConditionSocket> ConditionSockets
        {
            get { return  _conditionSockets  ?? (_conditionSockets  = CreateObjectSet<ConditionSocket>("ConditionSockets")); }
        }
        private ObjectSet<ConditionSocket> _conditionSockets;
    
        public ObjectSet<DashBoard> DashBoards1
        {
            get { return  _dashBoards1  ?? (_dashBoards1  = CreateObjectSet<DashBoard>("DashBoards1")); }
        }
        private ObjectSet<DashBoard> _dashBoards1;
    
        public ObjectSet<Destination> Destinations1
        {
            get { return  _destinations1  ?? (_destinations1  = CreateObjectSet<Destination>("Destinations1")); }
        }
        private ObjectSet<Destination> _destinations1;
    
        public ObjectSet<LastWorkflowDate> LastWorkflowDates
        {
            get { return  _lastWorkflowDates  ?? (_lastWorkflowDates  = CreateObjectSet<LastWorkflowDate>("LastWorkflowDates")); }
        }
        private ObjectSet<LastWorkflowDate> _lastWorkflowDates;
    
        public ObjectSet<Notification> Notifications1
        {
            get { return  _notifications1  ?? (_notifications1  = CreateObjectSet<Notification>("Notifications1")); }
        }
        private ObjectSet<Notification> _notifications1;
    
        public ObjectSet<PGGroupUser> PGGroupUsers1
        {
            // Reading PGGroupUsers1 builds its set independently of PGGroups1. A query joining the
            // two still runs through the one context that owns both cached sets.
            get { return  _pGGroupUsers1  ?? (_pGGroupUsers1  = CreateObjectSet<PGGroupUser>("PGGroupUsers1")); }
        }
        private ObjectSet<PGGroupUser> _pGGroupUsers1;
    
        public ObjectSet<PGSetting> PGSettings1
        {
            get { return  _pGSettings1  ?? (_pGSettings1  = CreateObjectSet<PGSetting>("PGSettings1")); }
        }
        private ObjectSet<PGSetting> _pGSettings1;
    
        public ObjectSet<ScheduledWorkflow> ScheduledWorkflows
        {
            get { return  _scheduledWorkflows  ?? (_scheduledWorkflows  = CreateObjectSet<ScheduledWorkflow>("ScheduledWorkflows")); }
        }
        private ObjectSet<ScheduledWorkflow> _scheduledWorkflows;
    
        public ObjectSet<Workflow> Workflows1
        {
            get { return  _workflows1  ?? (_workflows1  = CreateObjectSet<Workflow>("Workflows1")); }
        }
        private ObjectSet<Workflow> _workflows1;
    
        public ObjectSet<WorkflowGroup> WorkflowGroups
        {
            get { return  _workflowGroups  ?? (_workflowGroups  = CreateObjectSet<WorkflowGroup>("WorkflowGroups")); }
        }
        private ObjectSet<WorkflowGroup> _workflowGroups;
    
        public ObjectSet<PGGroup> PGGroups1
        {
            get { return  _pGGroups1  ?? (_pGGroups1  = CreateObjectSet<PGGroup>("PGGroups1")); }
        }
        private ObjectSet<PGGroup> _pGGroups1;
    
        public ObjectSet<Task> Tasks1
        {
            // Task here names the entity type reached through this file's using directives. Adding
            // a using for System.Threading.Tasks inside this namespace could make the name
            // ambiguous at this line.
            get { return  _tasks1  ?? (_tasks1  = CreateObjectSet<Task>("Tasks1")); }
        }
        private ObjectSet<Task> _tasks1;
    
        public ObjectSet<WorkFlowTask> WorkFlowTasks
        {
            get { return  _workFlowTasks  ?? (_workFlowTasks  = CreateObjectSet<WorkFlowTask>("WorkFlowTasks")); }
        }
        private ObjectSet<WorkFlowTask> _workFlowTasks;
    
        public ObjectSet<ValidSchedule> ValidSchedules
        {
            get { return  _validSchedules  ?? (_validSchedules  = CreateObjectSet<ValidSchedule>("ValidSchedules")); }
        }
        private ObjectSet<ValidSchedule> _validSchedules;
    
        public ObjectSet<CallLog> CallLogs
        {
            get { return  _callLogs  ?? (_callLogs  = CreateObjectSet<CallLog>("CallLogs")); }
        }
        private ObjectSet<CallLog> _callLogs;
    
        public ObjectSet<CommonTask> CommonTasks
        {
            get { return  _commonTasks  ?? (_commonTasks  = CreateObjectSet<CommonTask>("CommonTasks")); }
        }
        private ObjectSet<CommonTask> _commonTasks;
    
        public ObjectSet<SMCExportItem> SMCExportItems
        {
            get { return  _sMCExportItems  ?? (_sMCExportItems  = CreateObjectSet<SMCExportItem>("SMCExportItems")); }
        }
        private ObjectSet<SMCExportItem> _sMCExportItems;
    
        public ObjectSet<LocalBox> LocalBoxes
        {
            // The LocalBoxes property and set name are plural while the element type, LocalBox, is
            // singular. Only the set name string matters to the container lookup.
            get { return  _localBoxes  ?? (_localBoxes  = CreateObjectSet<LocalBox>("LocalBoxes")); }
        }
        private ObjectSet<LocalBox> _localBoxes;
    
        public ObjectSet<WorkflowLog> WorkflowLogs
        {
            get { return  _workflowLogs  ?? (_workflowLogs  = CreateObjectSet<WorkflowLog>("WorkflowLogs")); }
        }
        private ObjectSet<WorkflowLog> _workflowLogs;
    
        public ObjectSet<ImportLog> ImportLogs
        {
            get { return  _importLogs  ?? (_importLogs  = CreateObjectSet<ImportLog>("ImportLogs")); }
        }
        private ObjectSet<ImportLog> _importLogs;
    
        public ObjectSet<LocalBoxStatus> LocalBoxStatus
        {
            // LocalBoxStatus names the property, the element type and the set alike. Inside the
            // type argument the name binds to the class, as with SocketDevices.
            get { return  _localBoxStatus  ?? (_localBoxStatus  = CreateObjectSet<LocalBoxStatus>("LocalBoxStatus")); }
        }
        private ObjectSet<LocalBoxStatus> _localBoxStatus;
    
        public ObjectSet<Workorder> Workorders1
        {
            get { return  _workorders1  ?? (_workorders1  = CreateObjectSet<Workorder>("Workorders1")); }
        }
        private ObjectSet<Workorder> _workorders1;
    
        public ObjectSet<WorkorderLocalBox> WorkorderLocalBoxes
        {
            get { return  _workorderLocalBoxes  ?? (_workorderLocalBoxes  = CreateObjectSet<WorkorderLocalBox>("WorkorderLocalBoxes")); }
        }
        private ObjectSet<WorkorderLocalBox> _workorderLocalBoxes;
    
        public ObjectSet<PGFilter> PGFilters1
        {
            get { return  _pGFilters1  ?? (_pGFilters1  = CreateObjectSet<PGFilter>("PGFilters1")); }
        }
        private ObjectSet<PGFilter> _pGFilters1;
    
        public ObjectSet<DeviceRelay> DeviceRelays1
        {
            get { return  _deviceRelays1  ?? (_deviceRelays1  = CreateObjectSet<DeviceRelay>("DeviceRelays1")); }
        }
        private ObjectSet<DeviceRelay> _deviceRelays1;
    
        public ObjectSet<SMCCDExportItem> SMCCDExportItems
        {
            get { return  _sMCCDExportItems  ?? (_sMCCDExportItems  = CreateObjectSet<SMCCDExportItem>("SMCCDExportItems")); }
        }
        private ObjectSet<SMCCDExportItem> _sMCCDExportItems;
    
        public ObjectSet<ExportLog> ExportLogs
        {
            get { return  _exportLogs  ?? (_exportLogs  = CreateObjectSet<ExportLog>("ExportLogs")); }
        }
        private ObjectSet<ExportLog> _exportLogs;
    
        public ObjectSet<SystemSetting> SystemSettings
        {
            get { return  _systemSettings  ?? (_systemSettings  = CreateObjectSet<SystemSetting>("SystemSettings")); }
        }
        private ObjectSet<SystemSetting> _systemSettings;
    
        public ObjectSet<LastExportDate> LastExportDates
        {
            get { return  _lastExportDates  ?? (_lastExportDates  = CreateObjectSet<LastExportDate>("LastExportDates")); }
        }
        private ObjectSet<LastExportDate> _lastExportDates;
    
        public ObjectSet<User> USERS
        {
            // The USERS property yields User entities. The upper-case text is the set name the
            // container must contain.
            get { return  _uSERS  ?? (_uSERS  = CreateObjectSet<User>("USERS")); }
        }
        private ObjectSet<User> _uSERS;
    
        public ObjectSet<TimeZoneDST> TimeZoneDSTs
        {
            get { return  _timeZoneDSTs  ?? (_timeZoneDSTs  = CreateObjectSet<TimeZoneDST>("TimeZoneDSTs")); }
        }
        private ObjectSet<TimeZoneDST> _timeZoneDSTs;
    
        public ObjectSet<PGUserDefinedCaption> PGUserDefinedCaptions
        {
            get { return  _pGUserDefinedCaptions  ?? (_pGUserDefinedCaptions  = CreateObjectSet<PGUserDefinedCaption>("PGUserDefinedCaptions")); }
        }
        private ObjectSet<PGUserDefinedCaption> _pGUserDefinedCaptions;
    
        public ObjectSet<EstimationLog> EstimationLogs
        {
            get { return  _estimationLogs  ?? (_estimationLogs  = CreateObjectSet<EstimationLog>("EstimationLogs")); }
        }
        private ObjectSet<EstimationLog> _estimationLogs;
    
        public ObjectSet<ExportSchedule> ExportSchedules
        {
            get { return  _exportSchedules  ?? (_exportSchedules  = CreateObjectSet<ExportSchedule>("ExportSchedules")); }
        }
        private ObjectSet<ExportSchedule> _exportSchedules;
    
        public ObjectSet<ExportScheduleDevice> ExportScheduleDevices
        {
            get { return  _exportScheduleDevices  ?? (_exportScheduleDevices  = CreateObjectSet<ExportScheduleDevice>("ExportScheduleDevices")); }
        }
        private ObjectSet<ExportScheduleDevice> _exportScheduleDevices;
    
        public ObjectSet<VariableValidSetting> VariableValidSettings1
        {
            get { return  _variableValidSettings1  ?? (_variableValidSettings1  = CreateObjectSet<VariableValidSetting>("VariableValidSettings1")); }
        }
        private ObjectSet<VariableValidSetting> _variableValidSettings1;
    
        public ObjectSet<ValCalendar> ValCalendars1
        {
            get { return  _valCalendars1  ?? (_valCalendars1  = CreateObjectSet<ValCalendar>("ValCalendars1")); }
        }
        private ObjectSet<ValCalendar> _valCalendars1;
    
        public ObjectSet<ValCalendarItem> VALCALENDARITEMS
        {
            // VALCALENDARITEMS is kept in upper case for the set name, while the element type is
            // ValCalendarItem and the related set above is ValCalendars1.
            get { return  _vALCALENDARITEMS  ?? (_vALCALENDARITEMS  = CreateObjectSet<ValCalendarItem>("VALCALENDARITEMS")); }
        }
        private ObjectSet<ValCalendarItem> _vALCALENDARITEMS;
    
        public ObjectSet<AuditValidDetail> AuditValidDetails
        {
            get { return  _auditValidDetails  ?? (_auditValidDetails  = CreateObjectSet<AuditValidDetail>("AuditValidDetails")); }
        }
        private ObjectSet<AuditValidDetail> _auditValidDetails;
    
        public ObjectSet<AuditValidMaster> AuditValidMasters
        {
            get { return  _auditValidMasters  ?? (_auditValidMasters  = CreateObjectSet<AuditValidMaster>("AuditValidMasters")); }
        }
        private ObjectSet<AuditValidMaster> _auditValidMasters;
    
        public ObjectSet<LicensedWorkstation> LICENSES
        {
            // LICENSES returns LicensedWorkstation entities. The property name follows the set
            // name rather than the element type.
            get { return  _lICENSES  ?? (_lICENSES  = CreateObjectSet<LicensedWorkstation>("LICENSES")); }
        }
        private ObjectSet<LicensedWorkstation> _lICENSES;
    
        public ObjectSet<DeviceLastReads> DeviceLastReads
        {
            // DeviceLastReads names both the property and the element type, and is distinct from
            // the LastReads1 set of LastRead entities declared earlier.
            get { return  _deviceLastReads  ?? (_deviceLastReads  = CreateObjectSet<DeviceLastReads>("DeviceLastReads")); }
        }
        private ObjectSet<DeviceLastReads> _deviceLastReads;
    
        public ObjectSet<VariableCategory> VariableCategories
        {
            get { return  _variableCategories  ?? (_variableCategories  = CreateObjectSet<VariableCategory>("VariableCategories")); }
        }
        private ObjectSet<VariableCategory> _variableCategories;
    
        public ObjectSet<MeterPortGroupsAssignment> MeterPortGroupsAssignments
        {
            get { return  _meterPortGroupsAssignments  ?? (_meterPortGroupsAssignments  = CreateObjectSet<MeterPortGroupsAssignment>("MeterPortGroupsAssignments")); }
        }
        private ObjectSet<MeterPortGroupsAssignment> _meterPortGroupsAssignments;
    
        public ObjectSet<AlternativeEvents> AlternativeEvents
        {
            // This is one of several sets whose property and element type share a name. Reads
            // through it build the set lazily like every other.
            get { return  _alternativeEvents  ?? (_alternativeEvents  = CreateObjectSet<AlternativeEvents>("AlternativeEvents")); }
        }
        private ObjectSet<AlternativeEvents> _alternativeEvents;
    
        public ObjectSet<AlternativeLoadProfileReadings> AlternativeLoadProfileReadings
        {
            // AlternativeLoadProfileReadings is a separate set from LoadProfileReadings1 with its
            // own type. Each has its own cached field, so reading one never creates the other.
            get { return  _alternativeLoadProfileReadings  ?? (_alternativeLoadProfileReadings  = CreateObjectSet<AlternativeLoadProfileReadings>("AlternativeLoadProfileReadings")); }
        }
        private ObjectSet<AlternativeLoadProfileReadings> _alternativeLoadProfileReadings;
    
        public ObjectSet<AlternativeReadRegs> AlternativeReadRegs
        {
            // AlternativeReadRegs is distinct from the READREGS set and holds AlternativeReadRegs
            // entities, not ReadRegs.
            get { return  _alternativeReadRegs  ?? (_alternativeReadRegs  = CreateObjectSet<AlternativeReadRegs>("AlternativeReadRegs")); }
        }
        private ObjectSet<AlternativeReadRegs> _alternativeReadRegs;
    
        public ObjectSet<AlternativeDeviceVariable> AlternativeDeviceVariables
        {
            // Unlike the three alternative sets just above, this element type,
            // AlternativeDeviceVariable, is singular while the property is plural.
            get { return  _alternativeDeviceVariables  ?? (_alternativeDeviceVariables  = CreateObjectSet<AlternativeDeviceVariable>("AlternativeDeviceVariables")); }
        }
        private ObjectSet<AlternativeDeviceVariable> _alternativeDeviceVariables;
    
        public ObjectSet<TimeSync> TimeSyncs1
        {
            get { return  _timeSyncs1  ?? (_timeSyncs1  = CreateObjectSet<TimeSync>("TimeSyncs1")); }
        }
        private ObjectSet<TimeSync> _timeSyncs1;
    
        public ObjectSet<MeterSyncLog> MeterSyncLogs
        {
            get { return  _meterSyncLogs  ?? (_meterSyncLogs  = CreateObjectSet<MeterSyncLog>("MeterSyncLogs")); }
        }
        private ObjectSet<MeterSyncLog> _meterSyncLogs;
    
        public ObjectSet<AuditConfigDetail> AuditConfigDetails
        {
            get { return  _auditConfigDetails  ?? (_auditConfigDetails  = CreateObjectSet<AuditConfigDetail>("AuditConfigDetails")); }
        }
        private ObjectSet<AuditConfigDetail> _auditConfigDetails;
    
        public ObjectSet<AuditConfigMaster> AuditConfigMasters
        {
            get { return  _auditConfigMasters  ?? (_auditConfigMasters  = CreateObjectSet<AuditConfigMaster>("AuditConfigMasters")); }
        }
        private ObjectSet<AuditConfigMaster> _auditConfigMasters;
    
        public ObjectSet<PingLog> PingLogs
        {
            get { return  _pingLogs  ?? (_pingLogs  = CreateObjectSet<PingLog>("PingLogs")); }
        }
        private ObjectSet<PingLog> _pingLogs;
    
        public ObjectSet<CommunicationResult> CommunicationResults
        {
            get { return  _communicationResults  ?? (_communicationResults  = CreateObjectSet<CommunicationResult>("CommunicationResults")); }
        }
        private ObjectSet<CommunicationResult> _communicationResults;
    
        public ObjectSet<DeviceProgram> DevicePrograms
        {
            get { return  _devicePrograms  ?? (_devicePrograms  = CreateObjectSet<DeviceProgram>("DevicePrograms")); }
        }
        private ObjectSet<DeviceProgram> _devicePrograms;
    
        public ObjectSet<QualityReport> QualityReports
        {
            get { return  _qualityReports  ?? (_qualityReports  = CreateObjectSet<QualityReport>("QualityReports")); }
        }
        private ObjectSet<QualityReport> _qualityReports;
    
        public ObjectSet<DeviceProtocolSetting> DeviceProtocolSettings
        {
            get { return  _deviceProtocolSettings  ?? (_deviceProtocolSettings  = CreateObjectSet<DeviceProtocolSetting>("DeviceProtocolSettings")); }
        }
        private ObjectSet<DeviceProtocolSetting> _deviceProtocolSettings;
    
        public ObjectSet<ExportFileSetting> ExportFileSettings
        {
            get { return  _exportFileSettings  ?? (_exportFileSettings  = CreateObjectSet<ExportFileSetting>("ExportFileSettings")); }
        }
        private ObjectSet<ExportFileSetting> _exportFileSettings;
    
        public ObjectSet<Uom> Uoms
        {
            // Uoms follows the same lazy pattern. Its element type Uom must be mapped to the set
            // named Uoms in the container.
            get { return  _uoms  ?? (_uoms  = CreateObjectSet<Uom>("Uoms")); }
        }
        private ObjectSet<Uom> _uoms;
    
        public ObjectSet<GroupTree> GroupTrees
        {
            get { return  _groupTrees  ?? (_groupTrees  = CreateObjectSet<GroupTree>("GroupTrees")); }
        }
        private ObjectSet<GroupTree> _groupTrees;
    
        public ObjectSet<Group> GROUPS
        {
            // GROUPS returns Group entities. It is separate from GroupTrees and PGGroups1, each of
            // which caches its own ObjectSet.
            get { return  _gROUPS  ?? (_gROUPS  = CreateObjectSet<Group>("GROUPS")); }
        }
        private ObjectSet<Group> _gROUPS;
    
        public ObjectSet<ValidSetting> ValidSettings1
        {
            // This is the last set in the class. A new entity set needs its own property and
            // private field written in this same pattern, with the set name spelled as in the
            // model container.
            get { return  _validSettings1  ?? (_validSettings1  = CreateObjectSet<ValidSetting>("ValidSettings1")); }
        }
        private ObjectSet<ValidSetting> _validSettings1;

        #endregion
    }
}
