/*
 * Turns standard-format reading DTOs into register, event and load-profile records and writes them
 * to the database inside one general transaction. SaveStandard is the entry point: it resets the
 * static collections, opens a transaction through GetTransaction, and calls ValidReadings to map
 * each device's readings into those collections. Only when at least one record was mapped does it
 * call SaveReadings, which writes each collection in a fixed order and then commits or rolls back.
 * The collections are static and shared across calls, so each call to SaveStandard starts by
 * replacing them. SaveVariablesLP is a separate path that stores load-profile variables per device
 * and commits once at the end.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers.Savers
{
    using Application.Core;
    using Domain.Core.Entities;
    using Domain.MainModule;
    using Domain.MainModule.Entities;
    using Infrastructure.CrossCutting.Globalization.Resources;
    using Infrastructure.CrossCutting.Core.Exceptions;
    using Infrastructure.CrossCutting.IoC;
    using Infrastructure.Data.Core.Custom;
    using Infrastructure.CrossCutting.Global;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using InfrastructureCore = Meldelia.SynoVan.Infrastructure;

    /// <summary>
    /// Saves readings imported in the standard format.
    /// </summary>
    public class StandardDataSaver : ImportedDataSaver
    {
        /// <summary>
        /// Collects the LastRead of every device found during mapping. SaveStandard replaces it,
        /// ValidReadings fills it, and SaveReadings writes it and then clears it.
        /// </summary>
        private static List<LastRead> LastReadsUpdate;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardDataSaver"/> class.
        /// </summary>
        /// <param name="importedObject">The object imported.</param>
        public StandardDataSaver(DTOs.PSImportExportType importedObject)
            : base (importedObject)
        {
        }

        /// <summary>
        /// Saves the standard.
        /// </summary>
        /// <param name="readigns">The readigns.</param>
        /// <param name="importType">Type of import</param>
        /// <returns>
        ///   <c>true</c> if the readings were saved.
        /// </returns>
        public static bool SaveStandard(List<DTOs.ReadingDTO> readigns, string importType)
        {
            // Resets the shared message and reloads settings before any work, so nothing from an
            // earlier import carries over.
            Msg = string.Empty;
            LoadSystemSettings();
            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo("Saving Data...", "Process Start");
            DateTime now = DateTime.Now;
            ITransactionService transaction = null;
            bool result = true;
            try
            {
                // Replaces every shared collection so records mapped by an earlier call are never
                // saved again in this batch.
                ValidSchedules = new List<ValidSchedule>();
                LastReadsUpdate = new List<LastRead>();
                Registers = new List<ReadRegs>();
                Events = new List<Events>();
                LoadProfile = new List<LoadProfileReading>();
                VariablesRegEvent = new List<DeviceVariable>();
                // Closes the current connection, waits until the database answers, then opens the
                // transaction that SaveReadings later commits or rolls back.
                GetTransaction(ref transaction);
                // A mapping failure or an empty mapping rolls back the transaction without saving.
                result = ValidReadings(readigns, importType);
                // An empty or null reading list makes ValidReadings return true while all three
                // lists stay empty, so the result is still false. The same happens when every
                // device is unknown.
                if (!result || (Events.Count == 0 && Registers.Count == 0 && LoadProfile.Count == 0))
                {
                    result = false;
                    transaction.GeneralRollBack();
                }
                else
                {
                    // Reached only when mapping succeeded and at least one register, event or
                    // load-profile reading was mapped.
                    result = SaveReadings(readigns, ref transaction, importType);
                }
            }
            catch (Exception ex)
            {
                // The exception is traced and the result becomes false. Nothing in this handler
                // rolls back the transaction.
                IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceError(new PSException(4000, "Error Saving Data.", ex), string.Empty);
                result = false;
            }
            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Saving Data Done, Time Ellapsed {0}s.", (DateTime.Now - now).TotalSeconds), "Process End");
            return result;
        }

        /// <summary>
        /// Valids the readings.
        /// </summary>
        /// <param name="readings">The readings.</param>
        /// <param name="type">Type of import</param>
        /// <returns></returns>
        protected static bool ValidReadings(List<DTOs.ReadingDTO> readings, string type)
        {
            // Empty input counts as success here. SaveStandard then rejects it because no records
            // were mapped.
            if (readings == null || readings.Count == 0)
            {
                return true;
            }
            bool isOk = true;
            // Records how far processing got, so the error trace at the end can name the stage
            // that threw.
            int step = 0;
            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Saving Readings, {0} items...", readings.Count), "Process Start");
            var deviceService = IoCFactory.Resolve<IDeviceService>();
            try
            {
                List<string> devices;
                step = 1;
                // Readings are grouped by distinct device id, so each device is looked up and
                // mapped once, whatever its number of readings. A reading with a null Device
                // throws here, at step 1.
                devices = readings.Select(r => r.Device.DeviceId).Distinct().ToList();
                // A single cache is built for all the ids up front, then queried device by device
                // in the loop below.
                DeviceCache cache = new DeviceCache(IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>(), devices, false);

                foreach (string deviceId in devices)
                {
                    step = 2;
                    bool isLp = false;
                    Device device = null;
                    // Lookups are serialized on the lock object shared with the base class.
                    lock (ImportedDataSaver.lockObject)
                    {
                        device = cache.GetDevice(deviceId);
                    }
                    // A device that is not in the cache gets a failed ImportLog queued and a
                    // warning traced. Its readings are skipped, and it adds nothing to
                    // LastReadsUpdate.
                    if (device == null)
                    {
                        step = 3;
                        try
                        {
                            var importAppt = new ImportLog()
                            {
                                StartDate = DateTime.Now,
                                EndDate = DateTime.Now,
                                FileType = "Standard",
                                ImportDate = DateTime.Now,
                                Status = false,
                                Message = string.Format("Device : {0}, Not found, Ignoring Readings", deviceId)
                            };
                            lock (ImportedDataSaver.LogsToInsert)
                            {
                                ImportedDataSaver.LogsToInsert.Add(importAppt);
                            }
                            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceWarning(string.Format("Device : {0}, Not found, Ignoring Readings", deviceId), "Meter Not Found");
                        }
                        catch
                        {
                            //ignored
                        }
                        continue;
                    }
                    step = 4;
                    // The time zone is resolved once per device and passed to all three mappers.
                    var deviceTimeZone = GetDeviceTimeZone(device);
                    var deviceRegisters = RegisterMapper.MapRegisters(device, readings.Where(r => r.Device.DeviceId == deviceId && r.VariableType == Domain.MainModule.Entities.PSVarType.Register), deviceTimeZone, type);
                    // A null mapper result skips registers silently. An empty result only traces a
                    // warning, and leaves LastRead and the lists unchanged.
                    if (deviceRegisters != null)
                    {
                        if (deviceRegisters.Count() == 0)
                        {
                            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceWarning(string.Format("Device : {0}, Has no Registers readings to save, LastReadDate :  {1}", deviceId, device.LastRead.LastRegisterDatetime), "No readings");
                        }
                        else
                        {
                            // The newest register is chosen by UTC time, and both the local and
                            // the UTC last-register stamps come from that same record, so the two
                            // stay consistent.
                            var registerLast = deviceRegisters.OrderByDescending(r => r.UTCDateTime).First();
                            device.LastRead.LastRegisterDatetime = registerLast.DateTime;
                            device.LastRead.LastRegisterUTCDateTime = registerLast.UTCDateTime;
                            // Queues the device's Register variables whose change tracker is in
                            // the Added state. SaveReadings stores them before any readings.
                            VariablesRegEvent.AddRange(device.DeviceVariables.Where(x => x.ChangeTracker.State == ObjectState.Added && x.VariableType == Domain.MainModule.Entities.PSVarType.Register));
                            lock (ImportedDataSaver.Registers)
                            {
                                Registers.AddRange(deviceRegisters);
                            }
                        }
                    }
                    step = 5;
                    var deviceEvents = EventMapper.MapEvents(device, readings.Where(r => r.Device.DeviceId == deviceId && r.VariableType == Domain.MainModule.Entities.PSVarType.Event), deviceTimeZone, type);
                    if (deviceEvents != null)
                    {
                        if (deviceEvents.Count() == 0)
                        {
                            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceWarning(string.Format("Device : {0}, Has no Events to save, LastReadDate :  {1}", deviceId, device.LastRead.LastEventDatetime), "No readings");
                        }
                        else
                        {
                            // Events are ordered by their local DateTime, and only the local
                            // last-event stamp is updated.
                            device.LastRead.LastEventDatetime = deviceEvents.OrderByDescending(r => r.DateTime).First().DateTime;
                            VariablesRegEvent.AddRange(device.DeviceVariables.Where(x => x.ChangeTracker.State == ObjectState.Added && x.VariableType == Domain.MainModule.Entities.PSVarType.Event));
                            lock (ImportedDataSaver.Events)
                            {
                                Events.AddRange(deviceEvents);
                            }
                        }
                    }
                    step = 6;
                    var deviceLoadProfile = MassMemmoryMapper.MapMassMemmory(device, readings.Where(r => r.Device.DeviceId == deviceId && r.VariableType == Domain.MainModule.Entities.PSVarType.Massmemory), deviceTimeZone, type);
                    if (deviceLoadProfile != null)
                    {
                        if (deviceLoadProfile.Count() == 0)
                        {
                            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceWarning(string.Format("Device : {0}, Has no LoadProfile readings to save, LastReadDate :  {1}", deviceId, device.LastRead.DateTime), "No readings");
                        }
                        else
                        {
                            // The newest load-profile reading by UTC time sets both the LastRead
                            // stamps. It also marks the device for a validation schedule.
                            var lpLast = deviceLoadProfile.OrderByDescending(r => r.UTCDateTime).First();
                            device.LastRead.DateTime = lpLast.DateTime;
                            device.LastRead.LastLoadProfileUTCDateTime = lpLast.UTCDateTime;
                            isLp = true;
                            lock (ImportedDataSaver.LoadProfile)
                            {
                                LoadProfile.AddRange(deviceLoadProfile);
                            }
                        }
                    }
                    step = 7;
                    // A ValidSchedule is queued only for devices that gained load-profile readings
                    // in this batch. Registers or events alone do not queue one.
                    if (isLp)
                    {
                        var valid = new ValidSchedule()
                        {
                            DeviceId = device.DeviceId,
                            InsertionMode = "Automatic",
                            LockingDateTime = DateTime.Now,
                            ProcessStatus = "Yes",
                            ValidateFrom = new DateTime(1900, 1, 1),
                            ValidateTo = new DateTime(1900, 1, 1),
                            ValidTries = 0,
                            ValidType = 0 //Schedule
                        };
                        lock (ImportedDataSaver.ValidSchedules)
                        {
                            ValidSchedules.Add(valid);
                        }
                    }

                    step = 8;
                    // Every device that was found is added, even one with no new readings, in
                    // which case its LastRead is written back unchanged.
                    lock (LastReadsUpdate)
                    {
                        LastReadsUpdate.Add(device.LastRead);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole loop, and the trace names the stage. Records
                // already added for earlier devices stay in the lists, but SaveStandard rolls back
                // because the result is false.
                IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceError(new PSException(4001, string.Format("Error Valid Readings. step {0}", step), ex), string.Empty);
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Saves the readings.
        /// </summary>
        /// <param name="list">List of objects to save</param>
        /// <param name="transaction">transaction to use</param>
        /// <param name="importType">Type of import</param>
        /// <returns>
        ///   <c>true</c> if the readings were saved.
        /// </returns>
        protected static bool SaveReadings(List<DTOs.ReadingDTO> list, ref ITransactionService transaction, string importType)
        {
            DateTime begin = DateTime.Now;
            if (list == null || list.Count == 0)
            {
                return true;
            }
            bool IsOk = true;

            var step = 0;
            try
            {
                try
                {
                    ///Save Only if new VariablesRegsEvents Added On This Batch
                    if (VariablesRegEvent.Count > 0)
                    {
                        IsOk = IoCFactory.Resolve<IDeviceVariableService>().AddVariableRegEvent(VariablesRegEvent);
                        if (!IsOk)
                        {
                            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Failed variables storage process"), Language.Caption_ProcessEnd);
                            // This early return, like the ones below, still passes through the
                            // finally block, so the general transaction is rolled back.
                            return IsOk;
                        }
                        Infrastructure.Data.Core.Custom.PSConnection.CommitTransaction();
                    }

                    step = 1;
                    // Events and registers are written only for the "Triacta" and "Standard" import types;
                    // for other types (SCADA) they are discarded by Clear.
                    if (importType == "Triacta" || importType == "Standard")
                    {
                        // Distinct with the event comparer drops records that the comparer treats
                        // as equal, keeping the first occurrence of each.
                        IsOk = SaveEvents(Events.Distinct(new eventComparer()).ToList());
                    }
                    // The list is cleared even when its records were not saved, so they cannot
                    // leak into a later call.
                    Events.Clear();
                    if (!IsOk)
                    {
                        return IsOk;
                    }

                    step = 2;
                    if (importType == "Triacta" || importType == "Standard")
                    {
                        IsOk = SaveRegisters(Registers.Distinct(new ReadregsComparer()).ToList());
                    }
                    Registers.Clear();
                    if (!IsOk)
                    {
                        return IsOk;
                    }

                    step = 3;
                    // Load profile is saved for every import type, with duplicates removed by its
                    // own comparer.
                    IsOk = SaveMassMemmory(LoadProfile.Distinct(new LoadProfileReadingComparer()).ToList());
                    LoadProfile.Clear();
                    if (!IsOk)
                    {
                        return IsOk;
                    }

                    step = 4;
                    // The result of this step is not checked before step 5. It only decides commit
                    // or rollback in the finally block.
                    IsOk = SaveLastReads(LastReadsUpdate);
                    LastReadsUpdate.Clear();

                    step = 5;
                    // The result of saving schedules is not assigned, so it has no effect on IsOk.
                    SaveValidSchedules(ValidSchedules);
                    ValidSchedules.Clear();
                }
                catch (Exception ex)
                {
                    IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceError(new PSException(4001, string.Format("Error Saving Readings. step {0}", step), ex), string.Empty);
                    IsOk = false;
                }
            }
            finally
            {
                // Runs after normal completion, after any early return and after the catch, so
                // exactly one of commit or rollback happens once the list is non-empty.
                if (IsOk)
                {
                    transaction.GeneralCommit();
                    IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Saving Readings has finished successful, Time Ellapsed {0}s.", (DateTime.Now - begin).TotalSeconds), "Process End");
                }
                else
                {
                    transaction.GeneralRollBack();
                    IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Failed storage process"), Language.Caption_ProcessEnd);
                }
            }

            return IsOk;
        }

        /// <summary>
        /// Gets the device time zone.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        private static TimeZoneInfo GetDeviceTimeZone(Device device)
        {
            // Normalizes "GMT" to "UTC" and cuts out the offset text. For "(GMT-05:00) Eastern
            // Time", the replaced text has "UTC" at index 1 and ")" at index 10, so Substring(1,
            // 9) gives "UTC-05:00".
            string timeZone = device.TimeZone.Replace("GMT", "UTC");
            // The length IndexOf(")") - 1 fits only when "UTC" sits at index 1. If either "UTC" or
            // ")" is missing, IndexOf returns -1 and Substring throws, which ValidReadings catches
            // at step 4.
            timeZone = timeZone.Substring(timeZone.IndexOf("UTC"), (timeZone.IndexOf(")")) - 1);
            TimeZoneInfo deviceTimeZone = TimeZoneInfo.Local;
            // Takes the first system zone whose display name contains that text. Zones that share
            // an offset resolve to whichever comes first, and the machine's local zone is used
            // when none match.
            foreach (TimeZoneInfo timeZoneInfo in TimeZoneInfo.GetSystemTimeZones())
            {
                if (timeZoneInfo.DisplayName.Contains(timeZone))
                {
                    deviceTimeZone = timeZoneInfo;
                    break;
                }
            }
            return deviceTimeZone;
        }

        /// <summary>
        /// Saves the last reads.
        /// </summary>
        /// <param name="lastReads">The last reads.</param>
        /// <returns></returns>
        private static bool SaveLastReads(List<LastRead> lastReads)
        {
            // An empty or null list succeeds without calling the service.
            if (lastReads == null || lastReads.Count == 0)
            {
                return true;
            }
            bool IsOk = true;
            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Saving LastReads, {0} items...", lastReads.Count), "Data Save Start");
            DateTime start = DateTime.Now;
            // The whole list goes to the service in one call, and its result is returned
            // unchanged.
            IsOk = IoCFactory.Resolve<ILastReadService>().AddLastReads(lastReads);
            IoCFactory.Resolve<InfrastructureCore.CrossCutting.Core.Tracing.ITraceManager>().TraceInfo(string.Format("Saving LastReads Done, Time Ellapsed {0}s.", (DateTime.Now - start).TotalSeconds), "Data Save End");

            return IsOk;
        }

        private static void GetTransaction(ref ITransactionService transaction)
        {
            // Drops the current connection first, so the test below opens a new one.
            PSConnection.CloseActualConnection();
            // Retries every 3 seconds with no limit, so this call blocks until the database
            // answers.
            while (!PSConnection.TestConnection())
            {
                System.Threading.Thread.Sleep(3000); //3s;
            }
            transaction = null;
            // A new transaction service is resolved on each call and started before any mapping
            // begins.
            transaction = IoCFactory.Resolve<ITransactionService>();
            transaction.StartTransaction();
        }

        public static void SaveVariablesLP(List<DTOs.DeviceDTO> listDevices)
        {
            // An empty list does nothing and commits nothing. A null list throws on Count.
            if (listDevices.Count > 0)
            {
                foreach (DTOs.DeviceDTO deviceDTO in listDevices)
                {
                    var deviceService = IoCFactory.Resolve<IDeviceVariableService>();
                    List<DeviceVariable> deviceVariables = new List<DeviceVariable>();
                    // Each variable is cast to DeviceVariable and given the owning device's id
                    // before being stored.
                    foreach (var variable in deviceDTO.Variables)
                    {
                        deviceVariables.Add((DeviceVariable)variable);
                    }
                    deviceVariables.ForEach(x =>
                         {
                             x.DeviceId = deviceDTO.DeviceId;
                         });
                    // Variables are stored device by device, with one service call per device.
                    deviceService.AddVariableLoadProfile(deviceVariables);
                }
                // A single commit after all devices makes the stored variables permanent together.
                Infrastructure.Data.Core.Custom.PSConnection.CommitTransaction();
            }

        }
    }
}
