/*
 * Builds a fixed set of named Unity dependency-injection containers once and resolves types out of
 * them on demand. A static constructor creates a root container and a child container and stores
 * both in one dictionary that every Resolve call reads. It then fills the root with repository
 * mappings, domain service mappings and a single trace manager instance. Resolve<T>() takes the
 * container name from the application settings and hands off to Resolve<T>(name), which finds that
 * container and has Unity build T. Every repository and service is registered as transient, so
 * each resolution builds fresh objects, while the trace manager is one shared instance.
 */
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Caller;
using Meldelia.SynoVan.Domain.MainModule.Config;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.SystemSettings;
using Meldelia.SynoVan.Domain.MainModule.Valid;
using Meldelia.SynoVan.Domain.MainModule.ValidSettings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.Caller;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.Config;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.CustomRepositories;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.Data.MainModule.Valid;
using Unity;
using Unity.Lifetime;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Meldelia.SynoVan.Infrastructure.CrossCutting.IoC
{
    /// <summary>
    /// Static entry point for obtaining repositories, services and the trace manager; all
    /// registration happens during type initialization, before the first Resolve call can run.
    /// </summary>
    public static class IoCFactory
    {
        /// <summary>
        /// Maps the names "RootContext" and "RealAppContext" to their containers; it is written
        /// only inside InitContainers and only read afterwards.
        /// </summary>
        private static IDictionary<string, IUnityContainer> containersDictionary;

        /// <summary>
        /// Runs once per AppDomain before the first member access; if any registration here throws,
        /// for example while creating the trace manager, the type fails to initialize and every
        /// later Resolve call throws TypeInitializationException.
        /// </summary>
        static IoCFactory()
        {
            InitContainers();
        }

        public static T Resolve<T>()
        {
            // A missing appSettings key yields null, which the check below rejects just like an
            // empty or blank value.
            var defaultContainer = ConfigurationManager.AppSettings["defaultIoCContainer"];
            // IsNullOrWhiteSpace alone already covers null and empty strings, so the IsNullOrEmpty
            // test adds no extra case.
            if (string.IsNullOrEmpty(defaultContainer) || string.IsNullOrWhiteSpace(defaultContainer))
                throw new ArgumentNullException("Default Container not found.");

            // For example, a setting of "RealAppContext" resolves through the child container, and
            // "RootContext" resolves through the root; any other value fails in the overload
            // below.
            return Resolve<T>(defaultContainer);
        }

        public static T Resolve<T>(string containerName)
        {
            // Applies the same blank-name rejection to explicit names, so both overloads fail the
            // same way on null, empty or whitespace input.
            if (string.IsNullOrEmpty(containerName) || string.IsNullOrWhiteSpace(containerName))
                throw new ArgumentNullException("Default Container not found.");

            // Lookup uses the default ordinal, case-sensitive comparer, so "rootcontext" is not
            // found and raises InvalidOperationException.
            if (!containersDictionary.ContainsKey(containerName))
                throw new InvalidOperationException("Container Not Found");

            var container = containersDictionary[containerName];
            // Unity builds the mapped concrete type and fills its constructor parameters from the
            // same container, falling back to parent registrations for a child; an interface with
            // no mapping anywhere in that chain makes Unity throw.
            return container.Resolve<T>();
        }

        private static void InitContainers()
        {
            // A new dictionary replaces any earlier one; this method runs only from the static
            // constructor.
            containersDictionary = new Dictionary<string, IUnityContainer>();
            IUnityContainer rootContainer = new UnityContainer();
            containersDictionary.Add("RootContext", rootContainer);
            // The child is created before the root is configured; this still works because Unity
            // looks up parent registrations at resolve time rather than copying them when the
            // child is made.
            var realContext = rootContainer.CreateChildContainer();
            containersDictionary.Add("RealAppContext", realContext);
            // The root receives all shared registrations, so both named containers can resolve
            // them.
            ConfigureRootContainer(rootContainer);
            // No registrations are added here, so resolving through "RealAppContext" yields
            // exactly what the root would, including the same trace manager instance.
            ConfigureRealContainer(realContext);
        }

        /// <summary>
        /// Registration order among the three groups does not matter, because Unity only wires
        /// dependencies when Resolve is called and all three groups finish before any caller can
        /// resolve.
        /// </summary>
        private static void ConfigureRootContainer(IUnityContainer container)
        {
            RegisterRepositories(container);
            RegisterServices(container);
            RegisterCrossCutting(container);
        }

        private static void RegisterCrossCutting(IUnityContainer container)
        {
            // Creates the trace manager immediately during type initialization, using the trace
            // file name from PSCache and two fixed numeric arguments.
            ITraceManager traceManager = TraceHelper.GetTraceManager(PSCache.TraceFileName, 2000000L, 10);
            // A registered instance is returned as the same object for every ITraceManager
            // resolution from either container, for as long as the container lives.
            container.RegisterInstance<ITraceManager>(traceManager);
        }

        private static void RegisterServices(IUnityContainer container)
        {
            // TransientLifetimeManager creates a new object on each Resolve and for each injection
            // point, so two services that both take the same repository interface each receive
            // their own repository instance.
            container
                .RegisterType<ICommunicationResultService, CommunicationResultService>(new TransientLifetimeManager());
            container
                .RegisterType<ISocketService, SocketService>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceService, DeviceService>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceTypeService, DeviceTypeService>(new TransientLifetimeManager());
            container
                .RegisterType<IConnectionTypeService, ConnectionTypeService>(new TransientLifetimeManager());
            container
                .RegisterType<IReadRegsService, ReadRegsService>(new TransientLifetimeManager());
            container
                .RegisterType<IEventsService, EventsService>(new TransientLifetimeManager());
            // The interface name and implementation name differ here; ILoadProfileService is
            // satisfied by LoadProfileReadingService.
            container
                .RegisterType<ILoadProfileService, LoadProfileReadingService>(new TransientLifetimeManager());
            container
                .RegisterType<IClientService, ClientService>(new TransientLifetimeManager());
            container
                .RegisterType<IReadingDetailService, ReadingDetailService>(new TransientLifetimeManager());
            container
                .RegisterType<ILastReadService, LastReadService>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceVariableService, DeviceVariableService>(new TransientLifetimeManager());
            container
                .RegisterType<ISystemSettingsService, SystemSettingsService>(new TransientLifetimeManager());
            container
                .RegisterType<IUserService, UserService>(new TransientLifetimeManager());
            container
                .RegisterType<ITimeZoneDSTService, TimeZoneDSTService>(new TransientLifetimeManager());
            container
                .RegisterType<ITimeSyncService, TimeSyncService>(new TransientLifetimeManager());
            container
                .RegisterType<IUserDefinedCaptionsService, UserDefinedCaptionsService>(new TransientLifetimeManager());
            container
                .RegisterType<ILicensedWorkstationService, LicensedWorkstationService>(new TransientLifetimeManager());
            container
                .RegisterType<ISocketDevicesService, SocketDevicesService>(new TransientLifetimeManager());
            container
                .RegisterType<ITransactionService, TransactionService>(new TransientLifetimeManager());
            container
                .RegisterType<IVariableCategoryService, VariableCategoryService>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceLastReadService, DeviceLastReadService>(new TransientLifetimeManager());
            container
                .RegisterType<IMeterPortGroupsAssignmentService, MeterPortGroupsAssignmentService>(new TransientLifetimeManager());
            container
                .RegisterType<IMoveDataService, MoveDataService>(new TransientLifetimeManager());
            container
                .RegisterType<IPingLogService, PingLogService>(new TransientLifetimeManager());
            container
                .RegisterType<IQualityReportService, QualityReportService>(new TransientLifetimeManager());

            // The remaining services are registered through grouped helpers; registering an
            // interface already mapped elsewhere without a name replaces the earlier mapping, so
            // the last registration wins.
            RegisterCallerServices(container);
            RegisterImportExportServices(container);
            RegisterValidServices(container);
            RegisterConfigServices(container);
        }

        /// <summary>
        /// Four validation-related service mappings, all transient like the rest.
        /// </summary>
        private static void RegisterValidServices(IUnityContainer container)
        {
            container
                .RegisterType<IValidScheduleService, ValidScheduleService>(new TransientLifetimeManager());
            container
                .RegisterType<IEstimationLogService, EstimationLogService>(new TransientLifetimeManager());
            container
                .RegisterType<IValCalendarService, ValCalendarService>(new TransientLifetimeManager());
            container
                .RegisterType<IValCalendarItemService, ValCalendarItemService>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Holds the single audit configuration service mapping.
        /// </summary>
        private static void RegisterConfigServices(IUnityContainer container)
        {
            container
                .RegisterType<IAuditConfigMasterService, AuditConfigMasterService>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Maps the call schedule and call log services.
        /// </summary>
        private static void RegisterCallerServices(IUnityContainer container)
        {
            container
                .RegisterType<ICallScheduleService, CallScheduleService>(new TransientLifetimeManager());
            container
                .RegisterType<ICallLogService, CallLogService>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Besides the import and export services, this helper also registers unit-of-measure,
        /// group tree, group and valid-setting services, so moving those lines must keep them
        /// registered somewhere.
        /// </summary>
        private static void RegisterImportExportServices(IUnityContainer container)
        {
            container
                .RegisterType<IImportLogService, ImportLogService>(new TransientLifetimeManager());
            container
                .RegisterType<ISMCExportItemService, SMCExportItemService>(new TransientLifetimeManager());
            container
                .RegisterType<IExportScheduleService, ExportScheduleService>(new TransientLifetimeManager());
            container
                .RegisterType<ISMCCDExportItemService, SMCCDExportItemService>(new TransientLifetimeManager());
            container
                .RegisterType<ILastExportDateService, LastExportDateService>(new TransientLifetimeManager());
            container
                .RegisterType<IExportLogService, ExportLogService>(new TransientLifetimeManager());
            container
                .RegisterType<IMeterSyncLogService, MeterSyncLogService>(new TransientLifetimeManager());

            container
                .RegisterType<IUomService, UomService>(new TransientLifetimeManager());
            container
                .RegisterType<IGroupTreeService, GroupTreeService>(new TransientLifetimeManager());

            container
                .RegisterType<IGroupService, GroupService>(new TransientLifetimeManager());
            container
                .RegisterType<IValidSettingService, ValidSettingService>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Data-access mappings for the root container; most interfaces map to CustomRepositories
        /// types, and a few map to plain repository classes such as CommunicationResultRepository
        /// and TransactionRepository.
        /// </summary>
        private static void RegisterRepositories(IUnityContainer container)
        {
            container
                .RegisterType<ICommunicationResultRepository, CommunicationResultRepository>(new TransientLifetimeManager());
            // IDeviceRepository is satisfied by DeviceCustomRepository, so every service that asks
            // for IDeviceRepository receives that class.
            container
                .RegisterType<IDeviceRepository, DeviceCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ISocketRepository, SocketCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceTypeRepository, DeviceTypeCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IConnectionTypeRepository, ConnectionTypeCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IReadRegsRepository, ReadRegsCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IEventsRepository, EventsCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ILoadProfileRepository, LoadProfileReadingCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IClientRepository, ClientCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IReadingDetailRepository, ReadingDetailCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ILastReadRepository, LastReadCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceVariableRepository, DeviceVariableRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ISystemSettingsRepository, SystemSettingsCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IUserRepository, UserCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ITimeZoneDSTRepository, TimeZoneDSTCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ITimeSyncRepository, TimeSyncCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IUserDefinedCaptionsRepository, UserDefinedCaptionsCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ILicensedWorkstationRepository, LicensedWorkstationCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ISocketDevicesRepository, SocketDevicesCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IPingLogRepository, PingLogCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ITransactionRepository, TransactionRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IVariableCategoryRepository, VariableCategoryCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IDeviceLastReadRepository, DeviceLastReadRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IMeterPortGroupsAssignmentRepository, MeterPortGroupsAssignmentCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IMoveDataRepository, MoveDataCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IQualityReportRepository, QualityReportCustomRepository>(new TransientLifetimeManager());

            container
                .RegisterType<IUomRepository, UomCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IGroupTreeRepository, GroupTreeCustomRepository>(new TransientLifetimeManager());
            container
                    .RegisterType<IGroupRepository, GroupCustomRepository>(new TransientLifetimeManager());
            container
                    .RegisterType<IValidSettingRepository, ValidSettingCustomRepository>(new TransientLifetimeManager());
            // The remaining repository groups follow, mirroring how the service helpers are split.
            RegisterCallerRepositories(container);

            RegisterImportExportRepositories(container);
            RegisterValidRepositories(container);
            RegisterConfigRepositories(container);
        }

        /// <summary>
        /// Only the valid-schedule repository is mapped in this group.
        /// </summary>
        private static void RegisterValidRepositories(IUnityContainer container)
        {
            container
                .RegisterType<IValidScheduleRepository, ValidScheduleCustomRepository>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Holds the audit configuration repository mapping used alongside the audit config
        /// service.
        /// </summary>
        private static void RegisterConfigRepositories(IUnityContainer container)
        {
            container
                .RegisterType<IAuditConfigMasterRepository, AuditConfigMasterRepository>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Maps the call schedule and call log repositories.
        /// </summary>
        private static void RegisterCallerRepositories(IUnityContainer container)
        {
            container
                .RegisterType<ICallScheduleRepository, CallScheduleCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ICallLogRepository, CallLogCustomRepository>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Import and export repositories; the two SMC export mappings point to classes in another
        /// namespace.
        /// </summary>
        private static void RegisterImportExportRepositories(IUnityContainer container)
        {
            container
                .RegisterType<IImportLogRepository, ImportLogRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IExportScheduleRepository, ExportScheduleRepository>(new TransientLifetimeManager());
            // The relative name Data.MainModule.PrimeGuard resolves to
            // Meldelia.SynoVan.Infrastructure.Data.MainModule.PrimeGuard by walking outward from
            // this file's namespace, since no using directive imports it.
            container
                .RegisterType<ISMCExportItemRepository, Data.MainModule.PrimeGuard.SMCExportItemCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ISMCCDExportItemRepository, Data.MainModule.PrimeGuard.SMCCDExportItemCustomRepository>(new TransientLifetimeManager());
            container
                .RegisterType<ILastExportDateRepository, LastExportDateRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IExportLogRepository, ExportLogRepository>(new TransientLifetimeManager());
            container
                .RegisterType<IMeterSyncLogRepository, MeterSyncLogRepository>(new TransientLifetimeManager());
        }

        /// <summary>
        /// Receives the child "RealAppContext" container; any mapping added here applies only to
        /// that container and takes precedence over the root's mapping for the same interface when
        /// resolving through it.
        /// </summary>
        private static void ConfigureRealContainer(IUnityContainer container)
        {
        }
    }

}
