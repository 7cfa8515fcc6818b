/*
 * Saves an imported batch to the database inside one transaction and records statistics for each
 * device. Save loads settings into PSCache and opens the transaction. It then runs SaveDeviceDTO,
 * SaveSocketDTO and SaveCallSchedules, skipping later steps once one fails, and finally commits or
 * rolls back. SaveDeviceDTO inserts new clients and lets MapDevicesAndReadings turn each DTO into
 * a new or cached Device with its readings. It then saves those groups in a fixed order. All state
 * is static: the last-read dictionaries filled during mapping feed the later cleaning and
 * last-read steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Caller;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Domain.MainModule.Valid;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers.Comparers;
using System.Diagnostics;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Global;
using Meldelia.SynoVan.Infrastructure.Data.Core.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Application.Core;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers
{
    /// <summary>
    /// Every member is static and the constructor ignores its argument, so creating an instance
    /// changes nothing. Callers work through the static methods, and all batches processed in one
    /// process share the same fields.
    /// </summary>
    public class ImportedDataSaver
    {
        /// <summary>
        /// Resolved once when the type is first used. The same IDeviceService instance therefore
        /// serves the device lookups in SaveCallSchedules and the device insert in SaveDevices for
        /// every batch in the process.
        /// </summary>
        private static readonly IDeviceService DevicesSaver = IoCFactory.Resolve<IDeviceService>();
        /// <summary>
        /// Only the DeviceCache lookups in MapDevicesAndReadings and AddReadingDetails lock on this
        /// object; the output lists in MapDevicesAndReadings are locked on themselves instead.
        /// </summary>
        protected static object lockObject = new object(); //Created for better read/write syncronization
        /// <summary>
        /// Keyed by device id, it holds the load-profile last-read dates (local and UTC) a device
        /// had before this batch changed them. SetLoadProfileLastReads adds an entry the first time
        /// it sees a device. SaveLastReads reads it and loads the date from the database for
        /// devices still missing. SaveDeviceDTO replaces it with an empty dictionary at the start
        /// of every call.
        /// </summary>
        static Dictionary<string, LastReadDates> lastReadDictionary = new Dictionary<string, LastReadDates>();
        /// <summary>
        /// Register last-read dates of each device as they were before SetRegistersLastReads
        /// advanced them. SaveDeviceDTO passes it with categorizedLastReads to
        /// RegisterMapper.CleanReadings, so the cleaning compares against pre-import dates rather
        /// than the ones this batch just set.
        /// </summary>
        static Dictionary<string, LastReadDates> lastRegisterReadDictionary = new Dictionary<string, LastReadDates>();
        /// <summary>
        /// Event last-read dates per device as they were before SetEventsLastReads moved them
        /// forward; EventMapper.CleanReadings uses them in SaveDeviceDTO for the same reason as the
        /// register dictionary.
        /// </summary>
        static Dictionary<string, LastReadDates> lastEventReadDictionary = new Dictionary<string, LastReadDates>();
        /// <summary>
        /// Per device, a detached copy of its DeviceLastReads entries (date, UTC date, category
        /// id), taken the first time SetRegistersLastReads meets the device. Later changes to the
        /// entity's own entries therefore do not alter what the register cleaning sees.
        /// </summary>
        static Dictionary<string, List<DeviceLastReads>> categorizedLastReads = new Dictionary<string, List<DeviceLastReads>>();
        /// <summary>
        /// Maps a reading detail id to its device id and is filled by AddReadingDetails. Unlike the
        /// last-read dictionaries it is not reset by SaveDeviceDTO, so entries persist from one
        /// batch to the next.
        /// </summary>
        static Dictionary<int, string> readingDetailIdDictionary = new Dictionary<int, string>();
        /// <summary>
        /// Statistics for the device being mapped. Save creates a fresh one, and
        /// MapDevicesAndReadings replaces it at the start of each device and stores it in
        /// ResulByDevice at the end. SetLoadProfileLastReads writes into it, so that helper has to
        /// run inside the device loop.
        /// </summary>
        static PSDeviceResult redignsByDevice;
        /// <summary>
        /// Scratch value holding the newest register or load-profile date found for the current
        /// device; each assignment is read right after it is made.
        /// </summary>
        static LastReadDates lastRead;

        public static event EventHandler OnUpdate;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ImportedDataSaver"/> class.
        /// </summary>
        /// <param name="importedObject">The imported object.</param>
        public ImportedDataSaver(PSImportExportType importedObject)
        {
        }

        /// <summary>
        /// Error text set by SaveRegisters, SaveEvents and SaveMassMemmory when their service
        /// reports failure, and returned by SaveMessage. Nothing in this class clears it, so after
        /// a successful batch it can still hold the text from an earlier failed one.
        /// </summary>
        public static string Msg { get; set; }

        /// <summary>
        /// Gets or sets the result by device.
        /// </summary>
        /// <value>The result by device.</value>
        public static Dictionary<string, PSDeviceResult> ResulByDevice { get; set; }

        /// <summary>
        /// Gets or sets the valid schedule.
        /// </summary>
        /// <value>The valid schedule.</value>
        protected static List<ValidSchedule> ValidSchedules { get; set; }

        /// <summary>
        /// Gets or sets the registers.
        /// </summary>
        /// <value>The registers.</value>
        protected static List<ReadRegs> Registers { get; set; }

        /// <summary>
        /// Gets or sets the events.
        /// </summary>
        /// <value>The events.</value>
        protected static List<Events> Events { get; set; }

        /// <summary>
        /// Gets or sets the load profile.
        /// </summary>
        /// <value>The load profile.</value>
        protected static List<LoadProfileReading> LoadProfile { get; set; }

        /// <summary>
        /// Gets or sets the devices to save.
        /// </summary>
        /// <value>The devices to save.</value>
        protected static List<Device> DevicesToSave { get; set; }

        /// <summary>
        /// Gets or sets the logs to insert.
        /// </summary>
        /// <value>The logs to insert.</value>
        protected static List<ImportLog> LogsToInsert { get; set; }

        protected static List<DeviceVariable> VariablesRegEvent { get; set; }

        /// <summary>
        /// Inserts in Db the objects of the list intialized with de constructor
        /// </summary>
        /// <param name="importedObj">The imported obj.</param>
        /// <param name="type">The type.</param>
        public static bool Save(PSImportExportType importedObj, string type)
        {
            // Returns true only when every attempted step reported success and the transaction was
            // committed. An exception from the steps is caught below and becomes false with a
            // rollback. When a failure matches a known connection error, Save opens a new
            // transaction and calls itself with the same arguments. The result of that inner call
            // then becomes this call's result. The type argument is passed unchanged to device
            // mapping.
            IoCFactory.Resolve<ITraceManager>().TraceInfo(Language.Message_SavingData, Language.Caption_ProcessStart);
            DateTime saveStart = DateTime.Now;
            IVariableCategoryService variableCatService = IoCFactory.Resolve<IVariableCategoryService>();
            ITransactionService transaction = null;
            // Both are replaced for each batch, so ResulByDevice describes only this call.
            // SaveLastReads later indexes it by the device ids that MapDevicesAndReadings added.
            redignsByDevice = new PSDeviceResult();
            ResulByDevice = new Dictionary<string, PSDeviceResult>();
            var success = true;
            // Stage marker reported in the error message of the catch below: 1 covers transaction
            // setup and devices, 2 sockets, 3 call schedules, and 4 the connection-error check and
            // retry.
            var step = 0;
            // Becomes true once the recursive Save has finished. That inner call has already
            // committed or rolled back in its own finally, so this call's finally leaves the
            // transaction alone.
            var retry = false;
            // Runs before the transaction so the PSCache switches and dates are set for every step
            // of this save; it catches its own errors, so a settings problem does not stop the
            // save here.
            LoadSystemSettings();

            try
            {
                try{
                    step = 1;
                    // Blocks until a connection test succeeds, then replaces transaction with a
                    // freshly started one. The finally block calls GeneralCommit or
                    // GeneralRollBack on this same reference.
                    GetTransaction(ref transaction);
                    // Called before any mapping so the service's category dictionary is filled;
                    // after a rollback the finally block calls ReloadDictionary on this same
                    // service instance.
                    variableCatService.LoadDictionary();

                    // A null device list leaves success true, so the socket and schedule steps can
                    // still run.
                    if (importedObj.Devices != null)
                        success = SaveDeviceDTO(importedObj.Devices, type);

                    // With a mobile license, sockets and call schedules are not saved at all and
                    // the socket flag in the statistics is left untouched.
                    if (!ImportSettings.IsMobileLicense)
                    {
                        step = 2;
                        // Set from IMPORT_ENABLE_SOCKET_VALIDATION by LoadSystemSettings. When it
                        // is off, sockets are not saved and enableSocket is recorded as false.
                        // When it is on, sockets are saved only if the list is not null and the
                        // device step succeeded.
                        if (PSCache.EnableSocketValidation)
                        {
                            if (importedObj.Sockets != null)
                            {
                                if (success)
                                {
                                    success = SaveSocketDTO(importedObj.Sockets);
                                    redignsByDevice.enableSocket = true;
                                }
                            }
                        }
                        else
                        {
                            redignsByDevice.enableSocket = false;
                        }

                        step = 3;
                        // Call schedules follow the same rule: they are skipped when the list is
                        // null or an earlier step returned false.
                        if (importedObj.CallSchedules != null)
                            if (success)
                                success = SaveCallSchedules(importedObj.CallSchedules);
                    }

                    step = 4;
                    // Set when the connection error message contains any number from
                    // PSCache.errorConnectionOra as text. This is a substring match, so a list
                    // entry 1234 also matches a message containing 12345.
                    var errConnection = false;
                    if (!string.IsNullOrEmpty(PSConnection.ErrorMessage))
                    {
                        foreach (int errorSqlConnection in PSCache.errorConnectionOra)
                        {
                            if (PSConnection.ErrorMessage.Contains(Convert.ToString(errorSqlConnection)))
                            {
                                errConnection = true;
                                break;
                            }
                        }
                        
                    }
                    

                    // A retry happens in three cases: the save failed and
                    // PSConnection.ErrorNumberOra is one of the listed numbers; the message
                    // contains the PSCache.errorConnectionSql text; or errConnection was set
                    // above. Only the first case depends on success, so the other two rerun the
                    // save even after every step returned true.
                    if (((!success) && PSConnection.ErrorNumberOra != 0 && PSCache.errorConnectionOra.Contains(PSConnection.ErrorNumberOra)) ||
                        (!string.IsNullOrEmpty(PSConnection.ErrorMessage) && PSConnection.ErrorMessage.Contains(PSCache.errorConnectionSql)) ||
                        (errConnection))
                    {
                        // The recursive Save below starts from the top. It reloads settings, calls
                        // GetTransaction again at its own step 1 and reruns every save with the
                        // same importedObj.
                        GetTransaction(ref transaction);

                        success = Save(importedObj, type);
                        retry = true;
                    }
                }
                catch(Exception ex){
                    // The failure is traced as error 4000 with the current step, and success
                    // becomes false so the finally block rolls back. The exception text and stack
                    // trace are also written to the Windows Application event log.
                    IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4000, string.Format(Language.Message_ErrorSavingDataStep, step), ex));
                    success = false;
                    // The event source is registered under the Application log the first time it
                    // is missing; registering a source requires administrative rights.
                    if (!EventLog.SourceExists("WindowsService.ExceptionLog"))
                    {
                        EventLog.CreateEventSource("WindowsService.ExceptionLog", "Application");
                    }

                    using (var Log = new EventLog())
                    {
                        Log.Source = "WindowsService.ExceptionLog";
                        //Write exception information to Event Log
                        String myErrorString = string.Format("Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                        Log.WriteEntry(myErrorString, EventLogEntryType.Error);
                    }
                }
            }
            finally
            {
                // Skipped after a retry, because the recursive call already ended its own
                // transaction. On success the commit comes first and RemoveTMPs runs after it. On
                // failure the rollback is followed by ReloadDictionary, since
                // SetRegistersLastReads may have called AddVariableCategory during the failed
                // attempt.
                if (!retry)
                {
                    if (success)
                    {
                        transaction.GeneralCommit();
                        RemoveTMPs();
                    }
                    else
                    {
                        transaction.GeneralRollBack();
                        variableCatService.ReloadDictionary();
                    }
                }
            }

            // Total time of this call in seconds, including any waits in GetTransaction and any
            // retried save.
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingDataDone, (DateTime.Now - saveStart).TotalSeconds),
                                                            Language.Caption_ProcessEnd);
            return success;
        }

        /// <summary>
        /// Polls PSConnection.TestConnection until it returns true, sleeping 3 seconds between
        /// attempts, so two failed tests delay the transaction by about 6 seconds; the wait has no
        /// upper bound. It then resolves a new ITransactionService, closes all connections and
        /// starts the transaction. The transaction is assigned to the caller's variable through the
        /// ref parameter.
        /// </summary>
        private static void GetTransaction(ref ITransactionService transaction)
        {
            int retry = 0;
            while (!PSConnection.TestConnection())
            {
                retry++;
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format("There are no connections, connection retry number:{0}", retry), "");
                System.Threading.Thread.Sleep(3000);
            }
            transaction = null;
            transaction = IoCFactory.Resolve<ITransactionService>();
            transaction.CloseAllConnections();
            transaction.StartTransaction();
        }
        
        public static string SaveMessage()
        {
            return Msg;
        }

        /// <summary>
        /// Loads the system settings.
        /// </summary>
        protected static void LoadSystemSettings()
        {
            // Reads all system settings and creates the two import switches with value "True" when
            // they are missing, then copies the values into PSCache. A switch is on only for the
            // exact, case-sensitive string "True", so "true" turns it off. If "LOAD PROFILE DAYS
            // BEFORE LAST READ" or "REG EVENT LOWER DATE" is missing, Find returns null. Reading
            // Value then throws and the catch runs.
            try
            {
                var systemSetting = IoCFactory.Resolve<ISystemSettingsService>();
                var settings = systemSetting.GetSystemSettings();
                var usebulk = settings.Find(x => x.ParameterName.Equals("IMPORT_USE_BULK_INSERT"));
                var enableSocketValidation = settings.Find(x => x.ParameterName.Equals("IMPORT_ENABLE_SOCKET_VALIDATION"));
                
                if (usebulk == null)
                {
                    usebulk = new SystemSetting { ParameterName = "IMPORT_USE_BULK_INSERT", Value = "True" };
                    systemSetting.AddSystemSettings(usebulk);
                }
				if (enableSocketValidation == null)
                {
                    enableSocketValidation = new SystemSetting { ParameterName = "IMPORT_ENABLE_SOCKET_VALIDATION", Value = "True" };
                    systemSetting.AddSystemSettings(enableSocketValidation);
                }

                PSCache.UseBulkInserts = usebulk.Value.Equals("True") ? true : false;
                PSCache.EnableSocketValidation = enableSocketValidation.Value.Equals("True") ? true : false;
                // Convert.ToInt16 throws for text that is not a whole number or lies outside
                // -32768 to 32767, which also ends in the catch.
                PSCache.DaysBefore = Convert.ToInt16(settings.Find(s => s.ParameterName.Equals("LOAD PROFILE DAYS BEFORE LAST READ")).Value);
                // The value is read as an OLE Automation date number: days counted from the OLE
                // base date, with the fraction as time of day, so a value ending in .5 means noon.
                // A non-numeric value throws and ends in the catch.
                PSCache.RegEventLowerDate = DateTime.FromOADate(Convert.ToDouble(settings.Find(x=>x.ParameterName.Equals("REG EVENT LOWER DATE")).Value));
            }
            catch
            {
                // Only the bulk-insert switch gets a fallback. Any PSCache value not yet assigned
                // when the exception occurred keeps whatever it held before, possibly from an
                // earlier batch.
                PSCache.UseBulkInserts = true;
            }
        }

        /// <summary>
        /// Saves the registers.
        /// </summary>
        /// <param name="registers">The registers.</param>
        protected static bool SaveRegisters(List<ReadRegs> registers)
        {
            // Null or empty input counts as success without tracing. Otherwise the whole list goes
            // to AddRegisters in one call, and a false result sets Msg before being returned.
            if (registers == null || registers.Count == 0)
                return true;

            var ret = true;
            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingRegisters, registers.Count),
                        Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;
            IReadRegsService serv = IoCFactory.Resolve<IReadRegsService>();

            ret = serv.AddRegisters(registers);
            if (!ret)
                Msg = Language.Message_ErrorStoringRegisters;

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingRegistersDone, (DateTime.Now - start).TotalSeconds), Language.Message_DataSaveEnd);
            return ret;
        }

        /// <summary>
        /// Saves the call schedules.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        private static bool SaveCallSchedules(List<CallScheduleDTO> list)
        {
            // Null or empty input counts as success. A DTO is converted to a CallSchedule only
            // when its DeviceId resolves through DevicesSaver.GetDeviceById, and the device
            // description is copied onto it. Schedules for unknown devices are dropped without a
            // trace. Every path that does not throw returns true, so service errors reach Save
            // only as exceptions.
            if (list == null || list.Count == 0)
                return true;

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingCallSchedules, list.Count),
                                 Language.Caption_ProcessStart);
            DateTime start = DateTime.Now;

            var tempList = new List<CallSchedule>();
            foreach (var item in list)
            {
                var device = DevicesSaver.GetDeviceById(item.DeviceId);
                if (device != null)
                {
                    var c = (CallSchedule)item;
                    c.Description = device.Description;
                    tempList.Add(c);
                }
            }

            ICallScheduleService service = IoCFactory.Resolve<ICallScheduleService>();
            tempList.ForEach(x => { service.AddCallSchedule(x); });

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(
                          string.Format(Language.Message_SavingCallSchedulesDone,
                                        (DateTime.Now - start).TotalSeconds), Language.Caption_ProcessEnd);
            return true;
        }

        /// <summary>
        /// Saves the socket DTO.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        private static bool SaveSocketDTO(List<SocketDTO> list)
        {
            // Save calls this only with a non-null list. Only sockets that SocketCache does not
            // already know are inserted; known sockets are skipped. Sockets with more than one
            // open device assignment are removed and duplicates are dropped with SocketComparer.
            // The rest go to AddSockets in one call. An exception returns false, and the finally
            // block traces the duration in every case.
            if (list.Count == 0) return true;

            // Progress marker included in error 4002 so a failure can be located.
            int step = 0;
            bool ret = true;
            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(Language.Message_SaveSockets,
                        Language.Caption_ProcessStart);

            DateTime start = DateTime.Now;
            try
            {
                step = 1;
                ISocketService serv = IoCFactory.Resolve<ISocketService>();
                step = 2;
                var sockets = new List<Socket>();
                step = 3;
                // SocketCache is built once from the distinct ids of the whole list, empty ones
                // included, and the loop below looks each item up in it.
                var ids = list.Select(s => s.SocketId).Distinct().ToList();
                var socketCache = new SocketCache(IoCFactory.Resolve<ITraceManager>(), ids);
                step = 4;
                foreach (var item in list)
                {
                    // Items with a null or empty SocketId are warned about and skipped.
                    if (string.IsNullOrEmpty(item.SocketId))
                    {
                        IoCFactory.Resolve<ITraceManager>().TraceWarning(Language.Message_ErrorSocketHasNoId);
                        continue;
                    }
                    step = 5;
                    var old = socketCache.GetSocket(item.SocketId);
                    step = 6;
                    if (old == null)
                    {
                        step = 7;
                        // The insertion time is stamped on the DTO before the cast, so it is in
                        // place when the conversion to Socket runs.
                        item.InsertedDateTime = System.DateTime.Now;
                        sockets.Add((Socket)item);
                    }
                }

                IoCFactory.Resolve<ITraceManager>().TraceInfo(Language.Message_RemovingWrongEntries, Language.Caption_ProcessStart);
                // Pairs each new socket that has at least one open SocketDevice (EndDate null)
                // with the number of such open entries. For example, a socket with open entries
                // for two devices gets count 2 and is removed below. A socket with one open entry
                // and any number of closed ones is kept.
                var wrong = sockets.Where(s => s.SocketDevices.Any(d => d.EndDate == null)).Select(s => new { socket = s, count = s.SocketDevices.Count(soc => soc.EndDate == null) }).ToList();
                foreach (var socquante in wrong.ToList())
                {
                    if (socquante.count > 1)
                    {
                        sockets.Remove(socquante.socket);
                        var deviceString = new List<string>();
                        var socdevs = socquante.socket.SocketDevices.ToList(); //only doing this to add to the string bellow in the warning 
                        socdevs.ForEach(x => deviceString.Add(x.DeviceId));
                        // The warning lists every device id of the removed socket, closed
                        // assignments included.
                        IoCFactory.Resolve<ITraceManager>().TraceWarning(string.Format(Language.Message_ErrorSocketHasMultipleEntries, socquante.socket.SocketId, string.Join(",", deviceString)));
                    }
                }
                step = 10;
                // Distinct keeps the first socket of each group SocketComparer treats as equal, so
                // input order decides which copy is saved.
                sockets = sockets.Distinct(new SocketComparer()).ToList();
                step = 11;
                ret = serv.AddSockets(sockets);
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4002, string.Format(Language.Message_ErrorSavingSockets, step), ex));
                return false;
            }
            finally
            {
                IoCFactory.Resolve<ITraceManager>()
                          .TraceInfo(
                              string.Format(Language.Message_SavingSocketsDone, (DateTime.Now - start).TotalSeconds),
                              Language.Caption_ProcessEnd);
            }


            return ret;
        }

        /// <summary>
        /// Copies user-defined fields onto the socket entity by property name through reflection,
        /// then walks the DTO's device assignments from the earliest StartDate. A device not yet on
        /// the socket is added. If the DTO's EndDate equals default(DateTime), the socket's open
        /// assignment is first closed at the new StartDate. For a known device, only a real EndDate
        /// (not null and not default) is copied. Errors are traced as 4003 and not rethrown, so the
        /// socket can be left partly updated.
        /// </summary>
        private static void UpdateSocket(Socket oldSocket, SocketDTO socket)
        {
            int step = 0;
            try
            {
                step = 0;
                if (socket.UserDefinedFields != null)
                {
                    step = 1;
                    foreach (var prop in socket.UserDefinedFields.GetType().GetProperties())
                    {
                        step = 2;
                        var oldprop = oldSocket.GetType().GetProperty(prop.Name);
                        if (oldprop != null)
                        {
                            step = 3;
                            oldprop.SetValue(oldSocket, prop.GetValue(socket.UserDefinedFields, null), null);
                        }
                    }
                }

                step = 4;
                foreach (var socketDevice in socket.Devices.OrderBy(x => x.StartDate))
                {
                    step = 5;
                    var validDev = oldSocket.SocketDevices.ToList().Find(x => x.DeviceId.Equals(socketDevice.Device.DeviceId));
                    step = 6;
                    if (validDev == null)
                    {
                        step = 7;
                        var item = oldSocket.SocketDevices.ToList().Find(x => x.EndDate == null);
                        
                        if (socketDevice.EndDate != null && socketDevice.EndDate.Equals(default(DateTime)) && item != null)
                        {
                            item.EndDate = socketDevice.StartDate;
                        }
                        
                        oldSocket.SocketDevices.Add((SocketDevices)socketDevice);
                    }
                    else
                    {
                        step = 8;
                        if (socketDevice.EndDate != null && !socketDevice.EndDate.Equals(default(DateTime)))
                        {
                            step = 9;
                            validDev.EndDate = socketDevice.EndDate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4003, string.Format(Language.Message_UpdateSocket, step), ex));
            }

        }

        /// <summary>
        /// Saves the device DTO.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        protected static bool SaveDeviceDTO(List<DeviceDTO> devices, string type)
        {
            // Runs the device part of the save in a fixed order: clients, mapping, devices, load
            // profile, registers, events, last reads, per-category last reads, valid schedules and
            // port groups. The first group whose save returns false ends the method with false,
            // leaving later groups unsaved for Save to roll back. Exceptions, including those
            // rethrown by MapDevicesAndReadings, are traced as 4003 and also give false.
            if (devices.Count == 0)
                return true;

            var ret = true;
            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingDevices, devices.Count),
                        Language.Caption_ProcessStart);

            DateTime start = DateTime.Now;
            var registersToSave = new List<ReadRegs>();
            var eventsToSave = new List<Events>();
            var devicesToAdd = new List<Device>();
            var loadProfilesToSave = new List<LoadProfileReadings>();
            var lastReadsToSave = new List<LastRead>();
            var validSchedules = new List<ValidSchedule>();
            var listToSavePortGroups = new List<MeterPortGroupsAssignment>();

            // Reset for every batch so the pre-import dates used by the cleaning steps come only
            // from devices in this batch.
            lastReadDictionary = new Dictionary<string, LastReadDates>();
            lastRegisterReadDictionary = new Dictionary<string, LastReadDates>();
            lastEventReadDictionary = new Dictionary<string, LastReadDates>();
            categorizedLastReads = new Dictionary<string, List<DeviceLastReads>>();

            try
            {
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format("Current Thread : {0}", System.Threading.Thread.CurrentThread.Name));
                // One ClientDTO per distinct client as judged by ClientDTOComparer, so devices
                // sharing a client produce a single insert.
                var clientDTOList = devices.Select(d => d.Client).Distinct(new ClientDTOComparer()).ToList();

                ret = InsertClients(clientDTOList, out var clientsToSave);
                clientDTOList.Clear();

                if (!ret)
                    return ret;

                // MapDevicesAndReadings traces its own exceptions and rethrows them, so a mapping
                // error stops this method and the save fails.
                MapDevicesAndReadings(devices, devicesToAdd, registersToSave, eventsToSave, loadProfilesToSave, lastReadsToSave, validSchedules, type);
                // Devices are saved before any reading group. Its result is checked only after the
                // category mapping below, which therefore runs even when this save failed.
                ret = SaveDevices(devicesToAdd.ToList());

                IoCFactory.Resolve<ITraceManager>().TraceInfo("Mapping registers variable category", "Begin");
                // Each register gets the id of the category whose name matches exactly. If no
                // entry matches, Find returns null, reading its id throws, and the catch below
                // turns the whole call into false.
                registersToSave.ForEach(r => r.VariableCategoryId = VariableCategoryHelper.VariableCategoryDictionary.Find(x => x.VariableCategoryName.Equals(r.VariableCategoryName)).VariableCategoryId);
                
                IoCFactory.Resolve<ITraceManager>().TraceInfo("Mapping registers variable Category", "End");
                if (!ret)
                    return ret;

                if (loadProfilesToSave.Count > 0)
                {
                    // Null entries are filtered out and the per-device readings are merged into
                    // one object with reading detail ids set. Readings whose variable has no
                    // matching reading detail are left out of the result.
                    var loadProfile = AddReadingDetails(loadProfilesToSave.Where(l => l != null).ToList());

                    IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_CleaningLoadProfileReadings, loadProfile.NewReadings.Count), Language.Message_CleanReadingsStart);
                    DateTime cleanStart = DateTime.Now;
                    IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_CleaningLoadProfileReadingsDone,
                                 loadProfile.NewReadings.Count, (DateTime.Now - cleanStart).TotalSeconds), Language.Message_CleanReadingsEnd);

                    ret = SaveLoadProfile(loadProfile);
                    loadProfile.OldReadings.Clear();
                    loadProfile.NewReadings.Clear();

                    if (!ret)
                        return ret;
                }

                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_CleaningRegisterReadings, registersToSave.Count), Language.Message_CleanReadingsStart);
                DateTime cStart = DateTime.Now;
                // Registers are filtered against the pre-import dates in
                // lastRegisterReadDictionary and categorizedLastReads. Duplicates are then removed
                // with ReadregsComparer before saving.
                registersToSave = RegisterMapper.CleanReadings(lastRegisterReadDictionary, categorizedLastReads, registersToSave);
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_CleaningRegisterReadingsDone, registersToSave.Count, (DateTime.Now - cStart).TotalSeconds), Language.Message_CleanReadingsEnd);
                ret = SaveRegisters(registersToSave.Distinct(new ReadregsComparer()).ToList());
                registersToSave.Clear();

                if (!ret)
                    return ret;

                // Events are deduplicated with eventComparer before cleaning, the reverse of the
                // register order, and then filtered against lastEventReadDictionary.
                var distinctevents = eventsToSave.Distinct(new eventComparer()).ToList();
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_CleaningEventReadings, distinctevents.Count), Language.Message_CleanReadingsStart);
                cStart = DateTime.Now;
                distinctevents = EventMapper.CleanReadings(lastEventReadDictionary,distinctevents);
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_CleaningEventReadingsDone, distinctevents.Count, (DateTime.Now - cStart).TotalSeconds), Language.Message_CleanReadingsEnd);
                ret = SaveEvents(distinctevents);
                eventsToSave.Clear();

                if (!ret)
                    return ret;

                // loadProfilesToSave.Count is the number of devices that had new load-profile
                // readings, not the number of readings. SaveLastReads only tests whether it is
                // above zero to decide whether to touch load-profile dates.
                ret = SaveLastReads(lastReadsToSave.ToList(), loadProfilesToSave.Count);
                loadProfilesToSave.Clear();
                lastReadsToSave.Clear();

                if (!ret)
                    return ret;

                // Saves the per-category last reads of all mapped devices; devicesToAdd is cleared
                // only after this succeeds.
                ret = SaveDeviceLastReads(devicesToAdd);
                if (!ret)
                    return ret;
                devicesToAdd.Clear();

                // SaveValidSchedules returns nothing, so it can fail this call only by throwing.
                SaveValidSchedules(validSchedules);
                validSchedules.Clear();
                IoCFactory.Resolve<ITraceManager>().TraceInfo(Language.Message_SaveForDevicesDone);


                // Port group assignments are built from every DTO, including devices without
                // readings. SavePortGroups swallows errors from its service calls, so only an
                // exception while building the list turns ret false here.
                MapsPortGroups(devices, listToSavePortGroups);
                SavePortGroups(listToSavePortGroups);
                IoCFactory.Resolve<ITraceManager>().TraceInfo(Language.Message_SaveForDevicesDone);
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4003, Language.Message_ErrorSavingDevices, ex));
                ret = false;
            }
            finally
            {
                IoCFactory.Resolve<ITraceManager>()
                          .TraceInfo(
                              string.Format(Language.Message_SavingDevicesDone,
                                            (DateTime.Now - start).TotalSeconds), Language.Caption_ProcessEnd);
            }

            return ret;
        }

        /// <summary>
        /// Resolves category ids with one GetVariableCategory call on the entries' VariableCategory
        /// objects, matching by exact name and variable type. An entry with no match makes Find
        /// return null and throws. Otherwise the method returns true, including for null or empty
        /// input.
        /// </summary>
        private static Boolean MapDeviceLastReadVariables(List<DeviceLastReads> deviceLastReads)
        {
            Boolean ret = true;

            if (deviceLastReads == null || deviceLastReads.Count() == 0)
                return ret;

            List<VariableCategory> fromDeviceVarCategories = deviceLastReads.Select(d => d.VariableCategory).ToList();
            var varcategories = IoCFactory.Resolve<IVariableCategoryService>().GetVariableCategory(fromDeviceVarCategories);
            foreach (var devLastRead in deviceLastReads)
                devLastRead.VariableCategoryId = varcategories.Find(v => v.VariableCategoryName == devLastRead.VariableCategory.VariableCategoryName && v.VariableType == devLastRead.VariableCategory.VariableType).VariableCategoryId;

            return ret;
        }

        /// <summary>
        /// Flattens the PortGroups of every device into the given list, copying PortGroupId,
        /// IdModemStr and Noins. A device whose PortGroups is null throws, and duplicates are not
        /// filtered here.
        /// </summary>
        private static void MapsPortGroups(List<DeviceDTO> devices, List<MeterPortGroupsAssignment> portGroups)
        {
            foreach (var device in devices)
            {
                foreach (var item in device.PortGroups)
                {
                    var pGroup = new MeterPortGroupsAssignment()
                    {
                        PortGroupId = item.PortGroupId,
                        IdModemStr = item.IdModemStr,
                        Noins = item.Noins
                    };
                    portGroups.Add(pGroup);
                }
            }
        }


        /// <summary>
        /// Loads all existing assignments and saves only those whose PortGroupId and Noins pair,
        /// trimmed and lower-cased, matches no existing pair. For example, an existing (" PG1",
        /// "abc") blocks a new ("pg1", "ABC "). When the service returns null, nothing is saved.
        /// Duplicates within the batch are not compared with each other. Every exception is
        /// swallowed and the method has no result to report.
        /// </summary>
        private static void SavePortGroups(List<MeterPortGroupsAssignment> portGroups)
        {
            if (portGroups.Count == 0)
                return;

            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingPortGroups, portGroups.Count),
                    Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;

            try
            {
                var serv = IoCFactory.Resolve<IMeterPortGroupsAssignmentService>();
                var currentPortGroups = serv.GetMeterPortGroupsAssignment();

                var portGroupsToSave = new List<MeterPortGroupsAssignment>();
                if (currentPortGroups != null)
                {
                    foreach (var item in portGroups)
                    {
                        if (currentPortGroups.Find(pg => pg.PortGroupId.Trim().ToLower().Equals(item.PortGroupId.Trim().ToLower()) && pg.Noins.Trim().ToLower().Equals(item.Noins.Trim().ToLower())) == null)
                        {
                            portGroupsToSave.Add(item);
                        }
                    }
                    serv.AddPortGroup(portGroupsToSave);
                }
            }
            catch
            {
                //ignored
            }
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingPortGroupsDone, (DateTime.Now - start).TotalSeconds), Language.Message_DataSaveEnd);
        }

        /// <summary>
        /// Collects the DeviceLastReads collection of every mapped device and flattens them.
        /// Duplicates are removed with DeviceLastReadComparer before one AddLastReads call. The
        /// count checked and traced is the number of devices, so any non-empty device list proceeds
        /// even if no device has entries. A device whose collection is null makes AddRange throw.
        /// </summary>
        private static bool SaveDeviceLastReads(List<Device> devicesToAdd)
        {
            var ret = true;
            var deviceLastReads = devicesToAdd.Select(d => d.DeviceLastReads).ToList();

            if (deviceLastReads.Count() == 0)
                return ret;

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingDeviceLastRead, deviceLastReads.Count()),
                          Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;
            var lastReads = new List<DeviceLastReads>();
            var serv = IoCFactory.Resolve<IDeviceLastReadService>();
            deviceLastReads.ForEach(x => { lastReads.AddRange(x); });
            
            ret = serv.AddLastReads(lastReads.Distinct(new SynoVan.Application.ImportExport.Core.Helpers.Comparers.DeviceLastReadComparer()).ToList());
            IoCFactory.Resolve<ITraceManager>().TraceInfo(
                string.Format(Language.Message_SavingDeviceLastReadDone,
                                (DateTime.Now - start).TotalSeconds), Language.Message_DataSaveEnd);
            return ret;
        }

        /// <summary>
        /// Saves the valid schedules.
        /// </summary>
        /// <param name="validSchedules">The valid schedules.</param>
        protected static void SaveValidSchedules(List<ValidSchedule> validSchedules)
        {
            // Loads every existing schedule and inserts only those whose DeviceId, trimmed and
            // lower-cased, matches none of them; an existing "DEV1" blocks a new " dev1".
            // Schedules within the batch are not compared with each other, but
            // MapDevicesAndReadings adds at most one per device DTO.
            if (validSchedules.Count == 0)
                return;

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingValidationSchedules, validSchedules.Count),
                                 Language.Message_DataSaveStart);
            DateTime start = DateTime.Now;
            IValidScheduleService serv = IoCFactory.Resolve<IValidScheduleService>();
            var currentValidSchedules = serv.GetValidSchedules();

            var newValidSchedules = new List<ValidSchedule>();
            for (var i = 0; i < validSchedules.Count; i++)
            {
                var temp = currentValidSchedules.Find(t => (t.DeviceId.Trim().ToLower().Equals(validSchedules[i].DeviceId.Trim().ToLower())));
                if (temp == null)
                    newValidSchedules.Add(validSchedules[i]);
            }

            serv.AddValidSchedules(newValidSchedules);

            IoCFactory.Resolve<ITraceManager>().
                TraceInfo(
                    string.Format(Language.Message_SavingValidationSchedulesDone, (DateTime.Now - start).TotalSeconds),
                    Language.Message_DataSaveEnd);
        }

            /// <summary>
            /// Saves the devices.
            /// </summary>
            /// <param name="devices">The devices.</param>
            public static bool SaveDevices(List<Device> devices)
        {
            // The three summary traces count devices by change-tracking state; devices in another
            // state appear in none of them. All devices, unchanged ones included, go to
            // DevicesSaver.AddDevices in one call.
            if (devices == null || devices.Count == 0)
                return true;

            var ret = true;
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingDevices, devices.Count), Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_NewDevices, devices.Where(d => d.ChangeTracker.State.Equals(ObjectState.Added)).Count()), Language.Caption_Summary);
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_ModifiedDevices, devices.Where(d => d.ChangeTracker.State.Equals(ObjectState.Modified)).Count()), Language.Caption_Summary);
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_UnchangedDevices, devices.Where(d => d.ChangeTracker.State.Equals(ObjectState.Unchanged)).Count()), Language.Caption_Summary);

            ret = DevicesSaver.AddDevices(devices);
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingDevicesDone, (DateTime.Now - start).TotalSeconds),
                Language.Message_DataSaveEnd);
            return ret;
        }

        /// <summary>
        /// Maps the devices and readings.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <param name="registers">The registers.</param>
        /// <param name="validSchedules">The valid schedules.</param>
        private static void MapDevicesAndReadings(List<DeviceDTO> devices,
                                                    List<Device> devicesToAdd,
                                                    List<ReadRegs> registers,
                                                    List<Events> events, 
                                                    List<LoadProfileReadings> LoadProfile,
                                                    List<LastRead> lastReads,
                                                    List<ValidSchedule> validSchedules,
                                                    String type)
        {
            // Walks the DTOs in DeviceId order and fills the caller's lists. Each device becomes
            // the cached entity when the database has it, or else a new entity converted from the
            // DTO. Its readings are split into registers, events and load profile relative to the
            // device's last-read dates, which are advanced as it goes. Statistics for each device
            // go into ResulByDevice. Any exception is traced as 4000 with the step reached and
            // rethrown.
            var step = 0;
            try
            {
                ITraceManager trace = IoCFactory.Resolve<ITraceManager>();
                trace.TraceInfo(Language.Message_ComparingDBandMappedDevices, Language.Caption_ProcessStart);
                DateTime start = DateTime.Now;

                step = 1;
                // Sorting rebinds only the local parameter; the caller's list keeps its order.
                devices = devices.OrderBy(x => x.DeviceId).ToList<DeviceDTO>();
                var deviceCache = new DeviceCache(IoCFactory.Resolve<ITraceManager>(),
                                                  devices.Select(d => d.DeviceId).Distinct().ToList(),
                                                  Settings.ImportSettings.IsMobileLicense);
                step = 2;
                var variablesCategService = IoCFactory.Resolve<IVariableCategoryService>();
                // Past and future reference dates are refreshed once per batch, before any mapper
                // runs.
                DatesHelper.RefreshPastAndFutureDates();

                foreach (var item in devices)
                {
                    step = 3;
                    redignsByDevice = new PSDeviceResult();
                    Device tempDev;
                    lock (lockObject)
                    {
                        tempDev = deviceCache.GetDevice(item.DeviceId);
                    }
                    // A cache miss means the device is new, so the entity is converted from the
                    // DTO.
                    if (tempDev == null) //not in the db
                    {
                        tempDev = (Device)item;
                    }
                    else
                    {
                        step = 4;
                        // With MustUpdate, UpdateDevice copies all fields and reconciles variables
                        // itself. Otherwise only Master and CommAddress are synced, and
                        // UpdateDeviceVariables adds the variables the entity lacks.
                        if (item.MustUpdate)
                            UpdateDevice(tempDev, item);
                        else
                        {
                            if (tempDev.Master != item.MasterId || tempDev.CommAddress != item.CommAddress)
                            {
                                tempDev.Master = item.MasterId;
                                tempDev.CommAddress = item.CommAddress;
                            }
                        }

                        if (!item.MustUpdate)
                            UpdateDeviceVariables(tempDev, item);
                    }

                    step = 5;
                    lock (devicesToAdd)
                    {
                        devicesToAdd.Add(tempDev);
                    }
                    var isValidCurrentDevice = false;
                    // Devices without readings are still saved and get a statistics entry, but no
                    // last-read change and no valid schedule.
                    if (item.Readings != null && item.Readings.Count > 0)
                    {
                        step = 6;
                        #region stats

                        // These counts are taken from the document before any mapper filters
                        // readings out.
                        redignsByDevice.EvenDoc =
                               item.Readings.Where(r => r.VariableType.Equals(PSVarType.Event)).Count();
                        redignsByDevice.RegDoc =
                            item.Readings.Where(r => r.VariableType.Equals(PSVarType.Register)).Count();
                        redignsByDevice.LpDoc =
                            item.Readings.Where(r => r.VariableType.Equals(PSVarType.LoadProfile)).Count();

                        #endregion stats

                        var tempRegisters = RegisterMapper.MapRegisters(item);
                        if (tempRegisters.Count > 0)
                        {
                            step = 61;
                            SetRegistersLastReads(tempDev, tempRegisters, variablesCategService);
                            step = 62;
                            // The newest register by DateTime supplies both the local and the UTC
                            // value recorded as this device's saved register date.
                            lastRead = new LastReadDates(tempRegisters.OrderByDescending(r => r.DateTime).First().DateTime, tempRegisters.OrderByDescending(r => r.DateTime).First().UTCDateTime);

                            #region stats

                            redignsByDevice.LastReadSaveRG = lastRead.LastRead;
                            redignsByDevice.RegSave = tempRegisters.Count();
                            step = 63;
                            lock (registers)
                            {
                                registers.AddRange(tempRegisters);
                            }
                            #endregion stats
                        }

                        step = 7;
                        // Event mapping receives the device's current last event date; Value
                        // throws if that date is null.
                        var tempEvents = EventMapper.MapEvents(item, tempDev.LastRead.LastEventDatetime.Value);
                        if (tempEvents.Count() > 0)
                        {
                            step = 71;

                            #region stats

                            SetEventsLastReads(tempDev, tempEvents);
                            redignsByDevice.EvenSave = tempEvents.Count();
                            step = 72;
                            lock (events)
                            {
                                events.AddRange(tempEvents);
                            }
                            #endregion stats
                        }

                        step = 8;
                        // Mapped with the load-profile date as it was before this batch, because
                        // SetLoadProfileLastReads moves it only after mapping.
                        var tempReading = MassMemmoryMapper.MapLoadProfile(item, tempDev.LastRead.DateTime, tempDev);

                        step = 81;
                        MapDeviceLastReadVariables(tempDev.DeviceLastReads.Where(t => t.VariableCategoryId == 0).ToList());

                        #region stats

                        redignsByDevice.LpNew = tempReading.NewLPReadings.Count;
                        redignsByDevice.LpOld = tempReading.OldLPReadings.Count;

                        step = 82;
                        if (tempReading.NewLPReadings.Count > 0)
                        {
                            SetLoadProfileLastReads(tempDev, tempReading);
                            // Only new load-profile readings earn a schedule; a device with
                            // registers and events but no new load profile gets no ValidSchedule.
                            isValidCurrentDevice = true;
                            step = 83;
                            lock (LoadProfile)
                            {
                                LoadProfile.Add(tempReading);
                                redignsByDevice.LpSave = tempReading.NewLPReadings.Count;
                            }
                        }

                        #endregion stats

                        step = 9;
                        // The LastRead entity is queued only when its change tracker is not
                        // Unchanged, so devices whose dates did not move are not written again.
                        if (!tempDev.LastRead.ChangeTracker.State.Equals(ObjectState.Unchanged))
                            lock (lastReads)
                            {
                                lastReads.Add(tempDev.LastRead);
                            }

                        step = 10;
                        //marca para recalcular, pero solo si es reading
                        if (isValidCurrentDevice)
                        {
                            // Queued with automatic mode, status "Yes", zero tries and constant
                            // from/to dates. SaveValidSchedules later skips it when the device
                            // already has a schedule.
                            var validSchedule = new ValidSchedule
                            {
                                DeviceId = item.DeviceId,
                                InsertionMode = "Automatic",
                                LockingDateTime = DateTime.Now,
                                ProcessStatus = "Yes",
                                ValidateFrom = new DateTime(1900, 1, 1),
                                ValidateTo = new DateTime(1900, 1, 1),
                                ValidTries = 0,
                                ValidType = 0
                            };
                            step = 11;
                            lock (validSchedules)
                            {
                                validSchedules.Add(validSchedule);
                            }
                        }
                    }

                    // Add throws if the same device id occurs twice in the batch, which fails the
                    // whole save.
                    ResulByDevice.Add(item.DeviceId, redignsByDevice);
                }

                trace.TraceInfo(string.Format(Language.Message_ComparingDBandMappedDevicesDone, (DateTime.Now - start).TotalSeconds),
                                Language.Caption_ProcessEnd);
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>()
                          .TraceError(new PSException(4000, string.Format("Error MapDevicesAndReadings in step {0}",  step), ex));
                throw;
            }
        }

        /// <summary>
        /// Updates the register last reads of the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="registers">The registers.</param>
        /// <param name="varCatSvc"> VariableCategory service, used to get a category the hard way in case the Registers dont have them </param>
        private static void SetRegistersLastReads(Device device, List<ReadRegs> registers, IVariableCategoryService varCatSvc)
        {
            try
            {
                // Starts ten years before today, so only category dates after that point can
                // become the device-level register date. With every register older than ten years,
                // the device date is left as it was.
                LastReadDates lastReadConfigDates = new LastReadDates(DateTime.Today.AddYears(-10), DateTime.Today.AddYears(-10));

                // The pre-batch register dates are recorded once per device; Value throws if
                // either date is null.
                if (!lastRegisterReadDictionary.ContainsKey(device.DeviceId))
                    lastRegisterReadDictionary.Add(device.DeviceId, new LastReadDates(device.LastRead.LastRegisterDatetime.Value, device.LastRead.LastRegisterUTCDateTime.Value));
                
                if (!categorizedLastReads.ContainsKey(device.DeviceId))
                {
                    // The copy holds new objects, so the changes made below to the entity's own
                    // entries do not reach the cleaning snapshot.
                    var tempDevLastReads = new List<DeviceLastReads>();
                    device.DeviceLastReads.ToList().ForEach(dlr =>
                    {
                        tempDevLastReads.Add(new DeviceLastReads { LastReadDate = dlr.LastReadDate, VariableCategoryId = dlr.VariableCategoryId, LastReadUTCDate = dlr.LastReadUTCDate });
                    });
                    categorizedLastReads.Add(device.DeviceId, tempDevLastReads);
                }

                // For each distinct category name, the newest register decides the category date.
                // An unknown category is created through the service as a Register-type category.
                foreach (var category in registers.Select(r => r.VariableCategoryName).Distinct().ToList())
                {
                    var lastReadbyCategory = registers.Where(r => r.VariableCategoryName.Equals(category)).OrderByDescending(x => x.DateTime).First();
                    var varCat = varCatSvc.GetVariableCategoryFromDictionary(category);
                    if (varCat == null)
                    {
                        varCat = new VariableCategory { VariableCategoryName = category, VariableType = PSVariableTypeHelper.GetStringFromVarType(PSVarType.Register) };
                        varCatSvc.AddVariableCategory(varCat);
                    }

                    // An existing entry only moves forward: it is updated when the new date is
                    // later and never lowered. A missing entry is added to the device with the
                    // newest register's dates.
                    var dlrEntry = device.DeviceLastReads.Where(x => x.VariableCategoryId == varCat.VariableCategoryId).FirstOrDefault();
                    if (dlrEntry != null)
                    {
                        if (dlrEntry.LastReadDate < lastReadbyCategory.DateTime)
                        {
                            dlrEntry.LastReadDate = lastReadbyCategory.DateTime;
                            dlrEntry.LastReadUTCDate = lastReadbyCategory.UTCDateTime;
                        }
                    }
                    else
                    {
                        dlrEntry = new DeviceLastReads { LastReadDate = lastReadbyCategory.DateTime, LastReadUTCDate = lastReadbyCategory.UTCDateTime, VariableCategoryId = varCat.VariableCategoryId, DeviceId = device.DeviceId };
                        device.DeviceLastReads.Add(dlrEntry);
                    }

                    if (lastReadbyCategory.DateTime > lastReadConfigDates.LastRead)
                    {
                        lastReadConfigDates.LastRead = lastReadbyCategory.DateTime;
                        lastReadConfigDates.UTCLastRead = lastReadbyCategory.UTCDateTime;
                    }
                }

                // The device-level register date becomes the latest category date, but only when
                // that is later. Categories with newest readings at 10:00 and 12:00 and a stored
                // 11:00 give 12:00; a stored 13:00 stays.
                if (device.LastRead.LastRegisterDatetime < lastReadConfigDates.LastRead)
                {
                    device.LastRead.LastRegisterDatetime = lastReadConfigDates.LastRead;
                    device.LastRead.LastRegisterUTCDateTime = lastReadConfigDates.UTCLastRead;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void SetLoadProfileLastReads(Device device, LoadProfileReadings lpreads)
        {
            // Records the pre-batch load-profile dates once per device. It then sets the device
            // date to the newest new reading without comparing it to the stored value, and the
            // same date goes into the statistics.
            if (!lastReadDictionary.ContainsKey(device.DeviceId))
                lastReadDictionary.Add(device.DeviceId, new LastReadDates(device.LastRead.DateTime, device.LastRead.LastLoadProfileUTCDateTime.Value));

            if (lpreads.NewLPReadings.Count > 0)
            {
                lastRead = new LastReadDates(lpreads.NewLPReadings.OrderByDescending(r => r.Reading.DateTime).First().Reading.DateTime, lpreads.NewLPReadings.OrderByDescending(r => r.Reading.DateTime).First().Reading.UTCDateTime);

                device.LastRead.DateTime = lastRead.LastRead;
                device.LastRead.LastLoadProfileUTCDateTime = lastRead.UTCLastRead;
                redignsByDevice.LastReadSaveLP = lastRead.LastRead;
            }
        }

        private static void SetEventsLastReads(Device device, List<Events> eventReadings)
        {
            // Records the pre-batch event dates once per device, then advances the event dates
            // only when the newest event is later than the stored one. The caller passes only
            // non-empty lists, so First finds an element.
            if (!lastEventReadDictionary.ContainsKey(device.DeviceId))
                lastEventReadDictionary.Add(device.DeviceId, new LastReadDates(device.LastRead.LastEventDatetime.Value, device.LastRead.LastEventUTCDateTime.Value));

            if (device.LastRead.LastEventDatetime < eventReadings.OrderByDescending(r => r.DateTime).First().DateTime)
            {
                device.LastRead.LastEventDatetime = eventReadings.OrderByDescending(r => r.DateTime).First().DateTime;
                device.LastRead.LastEventUTCDateTime = eventReadings.OrderByDescending(r => r.DateTime).First().UTCDateTime;
            }
        }

        /// <summary>
        /// Saves the last reads.
        /// </summary>
        /// <param name="lastReads">The last reads.</param>
        /// <returns></returns>
        private static bool SaveLastReads(List<LastRead> lastReads, int totalLpReadings)
        {
            // Adjusts each queued LastRead, then saves them all in one AddLastReads call. When the
            // batch had new load-profile readings, a load-profile date earlier than the recorded
            // pre-batch date is raised to it; a recorded 10:00 and a queued 09:00 give 10:00. An
            // error on one entry is stored in its statistics, and the loop continues.
            if (lastReads == null || lastReads.Count == 0)
                return true;

            var ret = true;
            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingLastRead, lastReads.Count),
                        Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;
            LastRead lops;
            var lastreadService = IoCFactory.Resolve<ILastReadService>();
            var lpService = IoCFactory.Resolve<ILoadProfileService>();
            LastReadDates devicetLast;

            for (var i = 0; i < lastReads.Count; i++)
            {
                try
                {
                    if (totalLpReadings > 0)
                    {
                        //if pending entries in existing lastreads are are older than the ones we are about to save, we change it to the one we are about to save bc it is older anyway
                        if (!lastReadDictionary.TryGetValue(lastReads[i].DeviceId, out devicetLast)) //this is just a straigforward creation of entries in the dictionary
                        {
                            // A device missing from the dictionary gets its dates from the
                            // database through GetDeviceDatetime; Value throws if the UTC date is
                            // null, and the catch below records that.
                            lops = lpService.GetDeviceDatetime(lastReads[i].DeviceId);
                            devicetLast = new LastReadDates(lops.DateTime, lops.LastLoadProfileUTCDateTime.Value);
                            lastReadDictionary.Add(lastReads[i].DeviceId, devicetLast);
                        }

                        if (lastReads[i].DateTime < devicetLast.LastRead && !devicetLast.Equals(DatesHelper.AncientDate))
                        {
                            lastReads[i].DateTime = devicetLast.LastRead;
                        }

                        ResulByDevice[lastReads[i].DeviceId].LastReadLPinDB = lastReads[i].DateTime;
                    }

                    ResulByDevice[lastReads[i].DeviceId].LastReadRGinDB = lastReads[i].LastRegisterDatetime.Value;
                }
                catch (Exception ex)
                {
                    ResulByDevice[lastReads[i].DeviceId].exception = ex.Message;
                }
            }
           
            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_BulkInsertLastReads, lastReads.Count),
                        Language.Message_BulkStart);

            DateTime bulk = DateTime.Now;
            ret = lastreadService.AddLastReads(lastReads);
            IoCFactory.Resolve<ITraceManager>().TraceInfo(
                string.Format(Language.Message_BulkInsertLastReadsDone,
                                (DateTime.Now - bulk).TotalSeconds), Language.Message_BulkEnd);

            IoCFactory.Resolve<ITraceManager>().TraceInfo(
                string.Format(Language.Message_SavingLastReadDone,
                                (DateTime.Now - start).TotalSeconds), Language.Message_DataSaveEnd);
            return ret;
        }

        /// <summary>
        /// Saves the load profile.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        private static bool SaveLoadProfile(LoadProfileReadings list)
        {
            // Null input counts as success. Only NewReadings are saved, after duplicates are
            // removed with LoadProfileReadingComparer, and PSCache.UseBulkInserts is passed on to
            // choose the insert mode. With no new readings the result is true.
            if (list == null)
                return true;

            var ret = true;
            ILoadProfileService lpService = IoCFactory.Resolve<ILoadProfileService>(); ;

            if (list.NewReadings.Count > 0)
            {
                if (ret)
                {
                    var newReadings = list.NewReadings.Distinct(new LoadProfileReadingComparer()).ToList();
                    IoCFactory.Resolve<ITraceManager>()
                              .TraceInfo(string.Format(Language.Message_SavingNewLoadProfile, newReadings.Count),
                                Language.Message_DataSaveStart);
                    DateTime start = DateTime.Now;
                    ret = lpService.AddLoadProfileReadings(newReadings, PSCache.UseBulkInserts);
                    IoCFactory.Resolve<ITraceManager>().
                        TraceInfo(
                            string.Format(Language.Message_SavingNewLoadProfileDone,
                                          (DateTime.Now - start).TotalSeconds), Language.Message_DataSaveEnd);
                }
            }

            return ret;
        }

        /// <summary>
        /// Saves the mass memmory.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        protected static bool SaveMassMemmory(List<LoadProfileReading> list)
        {
            // Saves a flat list of load-profile readings in one call using the bulk setting and
            // sets Msg when the service reports failure; null or empty input counts as success.
            if (list == null || list.Count == 0)
                return true;

            var ret = true;
            ILoadProfileService lpService = IoCFactory.Resolve<ILoadProfileService>();

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingLoadProfile, list.Count),
                                 Language.Message_DataSaveStart);
            DateTime start = DateTime.Now;

            ret = lpService.AddLoadProfileReadings(list, PSCache.UseBulkInserts);

            if (!ret)
                Msg = Language.Message_ErrorSaveLoadProfile;

            IoCFactory.Resolve<ITraceManager>().
                TraceInfo(
                    string.Format(Language.Message_SavingOldLoadProfileDone,
                                  (DateTime.Now - start).TotalSeconds), Language.Message_DataSaveEnd);

            return ret;
        }

        /// <summary>
        /// Adds the reading details.
        /// </summary>
        /// <param name="lp">The lp.</param>
        private static LoadProfileReadings AddReadingDetails(List<LoadProfileReadings> lp)
        {
            // Merges the readings of all devices into one LoadProfileReadings and stamps each with
            // a reading detail id. For each variable name it picks, among the device's details
            // whose IdVar matches case-insensitively after trimming, the highest ReadingDetailId.
            // Details 5 and 9 for one variable give all its readings id 9. Variables without a
            // detail, and devices with none, contribute nothing. Empty input returns null.
            if (lp.Count == 0)
                return null;

            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_AddingReadingDetailToProfile, lp.Count),
                Language.Caption_ProcessStart);
            DateTime start = DateTime.Now;
            var ret = new LoadProfileReadings();
            var devices = new List<string>();
            lp.ForEach(x => { devices.Add(x.DeviceId); });
            devices = devices.Distinct().ToList();

            var cache = new DeviceCache(IoCFactory.Resolve<ITraceManager>(), devices, false);

            foreach (var device in devices)
            {
                List<ReadingDetail> detail;

                lock (lockObject)
                {
                    detail = cache.GetDeviceReadingDetails(device);
                }

                if (detail.Count > 0)
                {
                    var rdlist = lp.Where(x => x.DeviceId.Trim().ToLower().Equals(device.Trim().ToLower())).ToList();
                    foreach (var item in rdlist)
                    {
                        foreach (var variable in item.OldLPReadings.Where(reading => reading.DeviceId.Trim().ToLower().Equals(device.Trim().ToLower())).Select(reading => reading.VariableName).Distinct())
                        {
                            var tempDetail =
                                       detail.Where(r => r.IdVar.Trim().ToLower().Equals(variable.Trim().ToLower())).OrderByDescending(
                                           r => r.ReadingDetailId).FirstOrDefault();
                            if (tempDetail != null)
                            {
                                if (!readingDetailIdDictionary.ContainsKey(tempDetail.ReadingDetailId))
                                    readingDetailIdDictionary.Add(tempDetail.ReadingDetailId, tempDetail.DeviceId);
                                
                                var reads =
                                    item.OldLPReadings.Where(
                                        r => r.DeviceId.Trim().ToLower().Equals(device.Trim().ToLower())
                                            && r.VariableName.Trim().ToLower().Equals(variable.Trim().ToLower())).Select(r => r.Reading);

                                foreach (var reading in reads)
                                {
                                    reading.ReadingDetailId = tempDetail.ReadingDetailId;
                                    lock (ret)
                                    {
                                        ret.OldReadings.Add(reading);
                                    }
                                }
                            }
                        }

                        foreach (var variable in item.NewLPReadings.Where(reading => reading.DeviceId.Trim().ToLower().Equals(device.Trim().ToLower())).Select(reading => reading.VariableName).Distinct())
                        {
                            var tempDetail =
                                       detail.Where(r => r.IdVar.Trim().ToLower().Equals(variable.Trim().ToLower())).OrderByDescending(
                                           r => r.ReadingDetailId).FirstOrDefault();

                            if (tempDetail != null)
                            {
                                if (!readingDetailIdDictionary.ContainsKey(tempDetail.ReadingDetailId))
                                    readingDetailIdDictionary.Add(tempDetail.ReadingDetailId, tempDetail.DeviceId);
                                
                                var reads =
                                    item.NewLPReadings.Where(
                                        r => r.DeviceId.Trim().ToLower().Equals(device.Trim().ToLower())
                                            && r.VariableName.Trim().ToLower().Equals(variable.Trim().ToLower())).Select(r => r.Reading);
                                foreach (var reading in reads)
                                {
                                    reading.ReadingDetailId = tempDetail.ReadingDetailId;
                                    lock (ret)
                                    {
                                        ret.NewReadings.Add(reading);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_AddingReadingDetailToProfileDone,
                                                        (DateTime.Now - start).TotalSeconds),
                                                        Language.Caption_ProcessEnd);
            return ret;
        }

        /// <summary>
        /// clientsToSave stays null for null or empty input. Existing client ids are loaded once.
        /// Each DTO whose ClientId matches none of them, trimmed and lower-cased, is converted, so
        /// an existing "C01" blocks a new " c01". The result is deduplicated with ClientComparer
        /// and saved in one AddClients call. Any exception is traced as 4004 and returns false.
        /// </summary>
        internal static bool InsertClients(List<ClientDTO> clients, out List<Client> clientsToSave)
        {
            clientsToSave = null;
            if (clients == null || clients.Count == 0)
                return true;

            var isOk = true;
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingClients, clients.Count), Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;
            try
            {
                IClientService clientSvc = IoCFactory.Resolve<IClientService>();
                var existingClients = clientSvc.GetExistingClientIds();
                clientsToSave = new List<Client>();

                // A lambda cannot capture an out parameter, so the parallel loop adds to this
                // local alias of the same list.
                var save = clientsToSave;

                // The comparisons run in parallel and the additions are locked, so the order of
                // clientsToSave can differ between runs.
                System.Threading.Tasks.Parallel.ForEach(clients, client =>
                {
                    var tmp = existingClients.Find(x => x.ToLower().Trim().Equals(client.ClientId.ToLower().Trim()));
                    if (string.IsNullOrEmpty(tmp))
                    {
                        lock (save)
                        {
                            save.Add((Client)client);
                        }
                    }
                });

                clientsToSave = clientsToSave.ToList().Distinct(new ClientComparer()).ToList();
                isOk = clientSvc.AddClients(clientsToSave);
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4004, Language.Message_ErrorSavingClients, ex));
                isOk = false;
            }

            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingClientsDone, (DateTime.Now - start).TotalSeconds),
                Language.Message_DataSaveEnd);
            return isOk;
        }

        /// <summary>
        /// Raises OnUpdate with null sender and arguments; the null check skips the call when no
        /// handler is attached.
        /// </summary>
        private static void UpdateProgress()
        {
            if (OnUpdate != null)
                OnUpdate.Invoke(null, null);
        }

        /// <summary>
        /// Saves the events.
        /// </summary>
        /// <param name="events">The events.</param>
        protected static bool SaveEvents(List<Events> events)
        {
            // Empty input counts as success. Otherwise the whole list goes to AddEvents in one
            // call, and a false result sets Msg.
            if (events.Count() == 0)
                return true;

            var ret = true;
            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingEvents, events.Count),
                        Language.Message_DataSaveStart);

            DateTime start = DateTime.Now;
            IEventsService serv = IoCFactory.Resolve<IEventsService>();

            ret = serv.AddEvents(events);
            if (!ret)
                Msg = Language.Message_ErrorStoringEvents;

            IoCFactory.Resolve<ITraceManager>()
                      .TraceInfo(string.Format(Language.Message_SavingEventsDone, (DateTime.Now - start).TotalSeconds),
                        Language.Message_DataSaveEnd);
            return ret;
        }

        /// <summary>
        /// Removes the TMPs.
        /// </summary>
        public static void RemoveTMPs()
        {
            // Save calls this only after GeneralCommit. With a mobile license nothing is removed;
            // otherwise the event service and then the register service remove their TMP items.
            if (!Settings.ImportSettings.IsMobileLicense)
            {
                IEventsService eserv = IoCFactory.Resolve<IEventsService>();
                eserv.RemoveTMPItems();

                IReadRegsService rserv = IoCFactory.Resolve<IReadRegsService>();
                rserv.RemoveTMPItems();
            }
        }

        /// <summary>
        /// Updates the device.
        /// </summary>
        /// <param name="oldDevice">The old device.</param>
        /// <param name="device">The device.</param>
        public static void UpdateDevice(Device oldDevice, SynoVan.Application.ImportExport.Core.DTOs.DeviceDTO device)
        {
            // Copies the DTO's scalar fields onto the entity unconditionally, so null DTO values
            // overwrite stored ones. NoIntervals is the exception: it changes only when above 1,
            // so 0 or 1 keeps the old value. Variables match on trimmed, case-insensitive IdVar
            // plus type. New ones are added, and matched ones take the DTO category when theirs is
            // empty or differs. User-defined fields are copied only when non-null with non-empty
            // text. Errors are traced as 4059 and swallowed.
            try
            {
                oldDevice.AccountNo = device.AccountNo;
                oldDevice.ClientId = device.ClientId;
                oldDevice.CommAddress = device.CommAddress;
                oldDevice.Comments = device.Comments;
                oldDevice.Description = device.Description;
                oldDevice.Email = device.Email;
                oldDevice.InstallationDate = device.InstallationDate;
                oldDevice.Master = device.MasterId;
                oldDevice.STATUS = device.STATUS;
                if (device.NoIntervals > 1)
                    oldDevice.NoIntervals = device.NoIntervals;
                oldDevice.Resolution = device.Resolution;
                oldDevice.SerialNo = device.SerialNo;
                // Location values go through AssignLocationValues with the entity by reference; a
                // null Location throws into the catch.
                device.Location.AssignLocationValues(ref oldDevice);

                if (device.Variables != null)
                {
                    foreach (var variable in device.Variables)
                    {
                        var validVar =
                            oldDevice.DeviceVariables.ToList().Find(
                                v => (v.IdVar.ToLower().Trim().Equals(variable.IdVar.ToLower().Trim())) && (v.VariableType.Equals(variable.VarType)));
                        if (validVar == null)
                        {
                            var dtoVarTemp = (DeviceVariable)variable;
                            oldDevice.DeviceVariables.Add(dtoVarTemp);
                            if (dtoVarTemp.VariableType != PSVarType.LoadProfile) //to avoid issues with  the ChangeTracking
                                dtoVarTemp.ChangeTracker.AcceptChanges();
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(validVar.VariableCategoryName) || !validVar.VariableCategoryName.Equals(variable.VariableCategoryName))
                            {
                                validVar.VariableCategoryName = variable.VariableCategoryName;
                                validVar.VariableCategoryId = variable.VariableCategoryId;
                            }
                        }
                    }
                }

                if (device.UserDefinedFields != null)
                {
                    if (oldDevice.DeviceUserDefinedFields == null)
                        oldDevice.DeviceUserDefinedFields = new DeviceUserDefinedFields();
                    foreach (var prop in device.UserDefinedFields.GetType().GetProperties())
                    {
                        var oldprop = oldDevice.DeviceUserDefinedFields.GetType().GetProperty(prop.Name);
                        if (oldprop != null)
                        {
                            var val = prop.GetValue(device.UserDefinedFields, null);
                            if (val != null && !string.IsNullOrEmpty(val.ToString()))
                            {
                                oldprop.SetValue(oldDevice.DeviceUserDefinedFields, val, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>()
                          .TraceError(new PSException(4059,
                                                      string.Format(Language.Message_ErrorUpdatingDevice,
                                                                    device.DeviceId), ex));
            }
        }

        /// <summary>
        /// Unlike UpdateDevice, this compares IdVar exactly, so "KWH" and "kWh" count as different
        /// variables. RemoveAll changes the DTO's own Variables list. A null list throws, which
        /// MapDevicesAndReadings traces and rethrows.
        /// </summary>
        public static void UpdateDeviceVariables(Device oldDevice, SynoVan.Application.ImportExport.Core.DTOs.DeviceDTO device)
        {
            //to keep only the variables the device does not have yet
            device.Variables.RemoveAll(vardto => oldDevice.DeviceVariables.Any(devvar => devvar.IdVar == vardto.IdVar && devvar.VariableType == vardto.VarType));
            
            foreach (var variable in device.Variables)
            {
                var dtoVarTemp = (DeviceVariable)variable;
                oldDevice.DeviceVariables.Add(dtoVarTemp);
                if (dtoVarTemp.VariableType != PSVarType.LoadProfile) //to avoid issues with  the ChangeTracking
                    dtoVarTemp.ChangeTracker.AcceptChanges();
            }
        }
    }
}
