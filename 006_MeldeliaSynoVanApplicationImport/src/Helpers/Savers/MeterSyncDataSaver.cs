/*
 * Writes one Meter Sync import to the database inside one transaction. Customers and devices go
 * first, then sockets with their device links, then the collected audit records, and finally the
 * per-line import log. Save is the only public method; it resets two static lists, the audit
 * records and the caller's log lines, which every helper below adds to or edits, so the helpers
 * rely on Save having run first. Stored devices and sockets are compared field by field, changed
 * values are copied onto the stored entity, and each difference becomes an audit detail. Any
 * failure rolls back and replaces the log lines with one general failure line.
 */
using Meldelia.SynoVan.Application.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Config;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Resources = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers.Savers
{
    /// <summary>
    /// All members are static, so a single pair of audit and log lists is shared by every call to
    /// Save.
    /// </summary>
    public class MeterSyncDataSaver
    {

        /// <summary>
        /// Audit records gathered during one Save; created empty at the start of Save and written
        /// in one call near the end, after the pass results have been derived from it.
        /// </summary>
        static List<AuditConfigMaster> _auditLogs;
        /// <summary>
        /// Holds the list object passed to Save, not a copy, so result and flag changes, and the
        /// Clear and Add on failure, are visible to the caller as well.
        /// </summary>
        private static List<MeterSyncLog> _logsToInsert;
        /// <summary>
        /// Serialises the device cache lookups in MapDevices.
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Returns true only when devices, sockets and audit records all saved and the commit
        /// branch ran. An early false from a helper still passes through finally with success
        /// false, so it rolls back and logs the general failure exactly as an exception does. The
        /// log lines are written after the commit or rollback call in both cases.
        /// </summary>
        public static bool Save(PSImportExportType importedObject, List<MeterSyncLog> logs)
        {
            IoCFactory.Resolve<ITraceManager>().TraceInfo(Resources.Language.Message_SavingData, Resources.Language.Caption_ProcessStart);
            var beginDate = System.DateTime.Now;

            _logsToInsert = logs;
            _auditLogs = new List<AuditConfigMaster>();

            bool success = true;
            // Step is 1 while devices are saved and 2 from the sockets on, including the audit
            // write, and is put into the traced error message if an exception occurs.
            var step = 0;
            ITransactionService transaction = null;

            try
            {
                step = 1;
                transaction = IoCFactory.Resolve<ITransactionService>();
                // Open connections are closed before StartTransaction; the transaction is ended
                // only in the finally block below.
                transaction.CloseAllConnections();

                transaction.StartTransaction();

                // A null list skips that part entirely; an empty list returns true inside the
                // helper.
                if (importedObject.Devices != null)
                {
                    // Devices are saved before sockets; a false here skips the sockets and the
                    // audit write.
                    success = SaveDeviceDTO(importedObject.Devices);
                    if (!success)
                    {
                        return false;
                    }
                }

                step = 2;
                if (importedObject.Sockets != null)
                {
                    success = SaveSocketDTO(importedObject.Sockets);
                    if (!success)
                    {
                        return false;
                    }
                }

                // Must run after both savers because it reads the audit records they produced. The
                // audit write's result becomes the overall result, so a failed audit write also
                // leads to rollback.
                SetPassLogResultsWhenHasChanges();
                success = IoCFactory.Resolve<AuditConfigMasterService>().AddAuditConfigMasters(_auditLogs);
            }
            catch (Exception ex)
            {
                // Traced as error code 4000 with the step number; the exception is also written to
                // the Windows Application event log, creating the event source on first use.
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4000, string.Format(Resources.Language.Message_ErrorSavingDataStep, step), ex), string.Empty);
                success = false;

                if (!EventLog.SourceExists("WindowsService.ExceptionLog"))
                {
                    EventLog.CreateEventSource("WindowsService.ExceptionLog", "Application");
                }

                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = "WindowsService.ExceptionLog";
                    string ex1 = string.Format("Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                    eventLog.WriteEntry(ex1, EventLogEntryType.Error);
                }
            }
            finally
            {
                if (success)
                {
                    if (transaction != null)
                        transaction.GeneralCommit();
                }
                else
                {
                    // On failure the per-line results are discarded and replaced by one fail line
                    // that keeps the file name of the first original line if there was one, e.g.
                    // three lines for file A become one fail line for file A.
                    MeterSyncLog error = new MeterSyncLog()
                    {
                        Details = "General error saving import information. Check trail for details",
                        ImportDate = DateTime.Now,
                        Result = MeterSyncResult.fail.ToString(),
                        FileName = _logsToInsert.Count > 0 ? _logsToInsert[0].FileName : null
                    };

                    _logsToInsert.Clear();
                    _logsToInsert.Add(error);

                    // The transaction is null here only when resolving the transaction service
                    // itself threw.
                    if (transaction != null)
                        transaction.GeneralRollBack();
                }

                //load logs
                IoCFactory.Resolve<IMeterSyncLogService>().AddMeterSyncLogs(_logsToInsert);
            }

            // Reached after both commit and rollback, so the elapsed seconds since entry are
            // traced on either path.
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Resources.Language.Message_SavingDataDone, (System.DateTime.Now - beginDate).TotalSeconds), Resources.Language.Caption_ProcessEnd);

            return success;
        }

        /// <summary>
        /// Upgrades log lines from no_change to pass when any audit record's ActionType contains
        /// the line's DeviceId as a substring. ActionType also carries customer and socket ids, so
        /// for example a line for device 12 is passed by the record 'update device 123' or by a
        /// socket id containing 12. Lines with any other result, such as fail, are left alone.
        /// </summary>
        private static void SetPassLogResultsWhenHasChanges()
        {
            foreach (var auditLog in _auditLogs)
            {
                foreach (var item in _logsToInsert)
                {
                    if (item.Result == "no_change" && auditLog.ActionType.Contains(item.DeviceId))
                        item.Result = "pass";
                }
            }
        }

        #region Audits

        /// <summary>
        /// Overload for a single changed field: wraps the old and new values into a one-item detail
        /// collection and delegates to the overload below.
        /// </summary>
        static void AddAuditLog(string keyItem, string action, string description, string changedItem, string oldValue, string newValue)
        {
            string keyItem1 = keyItem;
            string action1 = action;
            string description1 = description;
            TrackableCollection<AuditConfigDetail> details = new TrackableCollection<AuditConfigDetail>();
            details.Add(new AuditConfigDetail()
            {
                ChangedItem = changedItem,
                OldValue = oldValue,
                NewValue = newValue
            });
            MeterSyncDataSaver.AddAuditLog(keyItem1, action1, description1, details);
        }

        /// <summary>
        /// Stamps the record with the current time and the workstation name as UserId and appends
        /// it to _auditLogs; nothing is written here, so it only has effect during a Save call.
        /// </summary>
        static void AddAuditLog(string keyItem, string action, string description, TrackableCollection<AuditConfigDetail> details)
        {
            AuditConfigMaster log = new AuditConfigMaster()
            {
                Datetime = DateTime.Now,
                UserId = MeterSyncUtils.GetWorkstationName(),
                ActionType = action,
                Description = description,
                KeyItem = keyItem,
                AuditConfigDetail = details
            };
            _auditLogs.Add(log);
        }

        #endregion

        /// <summary>
        /// Splits the import into new and changed devices and appends both to devicesToAdd; stored
        /// devices with no differences are not appended. Changed devices are edited in place by
        /// UpdateDevice, so the objects appended for them are the cached entities themselves.
        /// </summary>
        static void MapDevices(List<DeviceDTO> devices, List<Device> devicesToAdd)
        {
            //order the import
            devices = devices.OrderBy(x => x.DeviceId).ToList();

            var traceManager = IoCFactory.Resolve<ITraceManager>();

            traceManager.TraceInfo(Resources.Language.Message_ComparingDBandMappedDevices, Resources.Language.Caption_ProcessStart);
            var begin = DateTime.Now;
            // The cache is built once from the distinct ids of the import. The sort above
            // reassigns only the local variable, leaving the caller's list in its original order.
            var repo = new DeviceCache(IoCFactory.Resolve<ITraceManager>(), devices.Select(d => d.DeviceId).Distinct().ToList(), false);

            DatesHelper.RefreshPastAndFutureDates();

            foreach (DeviceDTO deviceDTO in devices)
            {
                Device currentDevice;

                // Only the cache lookup is under the lock; the rest of the loop body is not.
                lock (_lockObject)
                {
                    currentDevice = repo.GetDevice(deviceDTO.DeviceId);
                }

                Device newdevice = null;

                if (currentDevice == null)
                {
                    //nuevo
                    newdevice = (Device)deviceDTO;
                    // The action text has no space before the id, e.g. 'create deviceM1', which
                    // still satisfies the substring test in SetPassLogResultsWhenHasChanges.
                    AddAuditLog("Device", "create device" + deviceDTO.DeviceId, "Source Meter Sync import", "device", null, deviceDTO.DeviceId);
                }
                else
                {
                    //compara
                    var changes = UpdateDevice(currentDevice, deviceDTO);
                    // An empty detail collection means every compared field already matched, so
                    // the device is neither audited nor saved.
                    if (changes.Any())
                    {
                        // Here the action text has a space before the id, e.g. 'update device M1'.
                        AddAuditLog("Device", "update device " + deviceDTO.DeviceId, "Source Meter Sync import", changes);
                        newdevice = currentDevice;
                    }
                }

                if (newdevice != null)
                {
                    lock (devicesToAdd)
                    {
                        // Defaults are filled only where null, for new and changed devices alike:
                        // the local time zone display name, DstEnabled NO, and Master pointing at
                        // the device itself.
                        if (newdevice.TimeZone == null)
                            newdevice.TimeZone = TimeZoneInfo.Local.DisplayName;
                        if (newdevice.DstEnabled == null)
                            newdevice.DstEnabled = "NO";
                        if (newdevice.Master == null)
                            newdevice.Master = newdevice.DeviceId;
                        devicesToAdd.Add(newdevice);
                    }
                }
            }
            traceManager.TraceInfo(string.Format(Resources.Language.Message_ComparingDBandMappedDevicesDone, (System.DateTime.Now - begin).TotalSeconds), Resources.Language.Caption_ProcessEnd);
        }

        /// <summary>
        /// Returns true for an empty list or when clients and devices both saved. A helper
        /// returning false or throwing yields false; the exception is traced as 4003 rather than
        /// rethrown, so Save sees only the false.
        /// </summary>
        static bool SaveDeviceDTO(List<DeviceDTO> devices)
        {
            if (devices.Count == 0)
                return true;

            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Resources.Language.Message_SavingDevices, devices.Count), Resources.Language.Caption_ProcessStart);

            var begin = DateTime.Now;

            try
            {
                var devicesToAdd = new List<Device>();

                #region Customers

                //get all the clients distinct by id
                var clientDTOs = devices.Select(d => d.Client).Distinct(new ClientDTOComparer()).ToList();
                var clientsToSearch = new List<Client>();
                // Clients are deduplicated with ClientDTOComparer before insertion;
                // clientsToSearch receives the client list that InsertClients hands back, which
                // SetClientsCreated then marks in the log lines and audits as created.
                var res = ImportedDataSaver.InsertClients(clientDTOs, out clientsToSearch);

                clientDTOs.Clear();
                if (!res)
                    return false;

                SetClientsCreated(clientsToSearch);

                #endregion

                #region Devices

                MapDevices(devices, devicesToAdd);

                // A copy of the list is passed, so the Clear below does not empty what SaveDevices
                // received.
                res = ImportedDataSaver.SaveDevices(devicesToAdd.ToList());
                if (!res)
                    return false;

                // Runs after the save and flags only devices whose change tracker is in the Added
                // state; changed existing devices are not flagged.
                SetDeviceCreated(devicesToAdd);

                devicesToAdd.Clear();
                #endregion
                IoCFactory.Resolve<ITraceManager>().TraceInfo(Resources.Language.Message_SaveForDevicesDone, "");
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4003, Resources.Language.Message_ErrorSavingDevices, ex), string.Empty);
                return false;
            }
            finally
            {
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Resources.Language.Message_SavingDevicesDone, (System.DateTime.Now - begin).TotalSeconds), Resources.Language.Caption_ProcessEnd);
            }
            return true;
        }

        /// <summary>
        /// New sockets are inserted, while existing ones are compared with UpdateSocket and queued
        /// only when something changed; both kinds go to AddSocketsMeterSync in one call.
        /// Exceptions, including those rethrown by UpdateSocket, are traced as 4002 with the step
        /// and turned into false.
        /// </summary>
        static bool SaveSocketDTO(List<SocketDTO> sockets)
        {
            if (sockets.Count == 0)
                return true;

            // Step values 8 and 11 are each set at two places, so a reported 8 or 11 does not
            // point to a single spot.
            var step = 0;

            IoCFactory.Resolve<ITraceManager>().TraceInfo(Resources.Language.Message_SaveSockets, Resources.Language.Caption_ProcessStart);

            var begin = DateTime.Now;
            try
            {
                step = 1;

                var socketService = IoCFactory.Resolve<ISocketService>();

                step = 11;
                var socketDeviceService = IoCFactory.Resolve<ISocketDevicesService>();

                step = 2;

                var socketsToAdd = new List<Socket>();

                step = 3;

                #region Sockets

                step = 4;
                foreach (var socket in sockets)
                {
                    // A socket without an id is skipped with a warning and takes no part in the
                    // save or the audit.
                    if (string.IsNullOrEmpty(socket.SocketId))
                    {
                        IoCFactory.Resolve<ITraceManager>().TraceWarning(Resources.Language.Message_ErrorSocketHasNoId, "");
                        continue;
                    }

                    step = 5;
                    // Each socket is looked up separately through the socket service.
                    Socket oldSocket = socketService.GetSocketById(socket.SocketId);

                    step = 6;
                    if (oldSocket == null)
                    {
                        step = 7;
                        // New sockets get the current time as insert time before conversion to the
                        // entity; the matching log lines are then flagged and a create audit
                        // record is added.
                        socket.InsertedDateTime = DateTime.Now;
                        socketsToAdd.Add((Socket)socket);
                        SetSocketCreated(socket);
                    }
                    else
                    {
                        step = 8;
                        // The stored open device link is loaded and attached so that UpdateSocket,
                        // which looks for links without an EndDate in SocketDevices, can see it.
                        var activeSocketDevice = socketDeviceService.GetActive(socket.SocketId);

                        if (activeSocketDevice != null)
                        {
                            oldSocket.SocketDevices.Add(activeSocketDevice);
                        }

                        step = 8;
                        // UpdateSocket may also mark this socket's log line as fail without
                        // throwing; that line keeps its fail result through the rest of Save
                        // unless Save as a whole fails.
                        var changes = UpdateSocket(oldSocket, socket);

                        step = 9;
                        if (changes.Any())
                        {
                            socketsToAdd.Add(oldSocket);
                            AddAuditLog("Socket", "update socket " + socket.SocketId, "Source Meter Sync import", changes);
                        }
                    }

                }
                #endregion

                step = 10;
                // Keeps one of each group of sockets that SocketComparer treats as equal before
                // the single save call.
                socketsToAdd = socketsToAdd.Distinct(new SocketComparer()).ToList();

                step = 11;
                bool res = socketService.AddSocketsMeterSync(socketsToAdd);

                if (!res)
                    return false;
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4002, string.Format(Resources.Language.Message_ErrorSavingSockets, step), ex), string.Empty);
                return false;
            }
            finally
            {
                IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Resources.Language.Message_SavingSocketsDone, (System.DateTime.Now - begin).TotalSeconds), Resources.Language.Caption_ProcessEnd);
            }
            return true;
        }

        #region ListSets

        /// <summary>
        /// For each client handed back by InsertClients, every log line whose CustomerId matches is
        /// flagged and gets its own create customer audit record, so a client on three lines yields
        /// three records and a client on no line yields none.
        /// </summary>
        static void SetClientsCreated(List<Client> clients)
        {
            foreach (var client in clients)
            {
                var clientLogs = _logsToInsert.Where(d => d.CustomerId.Equals(client.ClientId));

                foreach (var clientLog in clientLogs)
                {
                    clientLog.IsCustomerCreated = true;
                    AddAuditLog("Customer", "create customer " + client.ClientId, "Source Meter Sync import", "customer", null, client.ClientId);
                }
            }
        }

        /// <summary>
        /// Marks log lines whose DeviceId matches a device the tracker still reports as Added.
        /// </summary>
        static void SetDeviceCreated(List<Device> devices)
        {
            foreach (var devicesAdded in devices.Where(d => d.ChangeTracker.State.Equals(ObjectState.Added)))
            {
                foreach (var item in _logsToInsert)
                {
                    if (item.DeviceId == devicesAdded.DeviceId)
                        item.IsDeviceCreated = true;
                }
            }
        }

        /// <summary>
        /// Flags every log line for this socket id and adds one create audit record even when no
        /// line matches.
        /// </summary>
        static void SetSocketCreated(SocketDTO socket)
        {
            foreach (var item in _logsToInsert)
            {
                if (item.Socket == socket.SocketId)
                    item.IsSocketCreated = true;
            }

            AddAuditLog("Socket", "create socket " + socket.SocketId, "Source Meter Sync import", "Socket", null, socket.SocketId);
        }
        #endregion
        

        #region UPDATE

        /// <summary>
        /// Compares the stored device with the import field by field. For each difference it
        /// records old and new values and copies the new value onto oldDevice, so the caller
        /// receives both the changed entity and the list of changes. Errors are traced as 4059 with
        /// the device id and rethrown.
        /// </summary>
        static TrackableCollection<AuditConfigDetail> UpdateDevice(Device oldDevice, DeviceDTO device)
        {
            var results = new TrackableCollection<AuditConfigDetail>();

            try
            {
                // Convert.ToString renders the STATUS values only for the audit detail; the
                // comparison uses the raw values.
                if (oldDevice.STATUS != device.STATUS)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "STATUS",
                        OldValue = Convert.ToString(oldDevice.STATUS),
                        NewValue = Convert.ToString(device.STATUS)
                    });

                    oldDevice.STATUS = device.STATUS;
                }
                if (oldDevice.AccountNo != device.AccountNo)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "AccountNo",
                        OldValue = oldDevice.AccountNo,
                        NewValue = device.AccountNo
                    });

                    oldDevice.AccountNo = device.AccountNo;
                }

                // Device type is compared by the description found for the imported type, not by
                // the type itself; when it differs, both the type object and its description are
                // replaced.
                var deviceDescription = DeviceHelper.GetDeviceTypeFromType(device.DeviceType).Description;
                if (oldDevice.DeviceTypeDescription != deviceDescription)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "DeviceType",
                        OldValue = oldDevice.DeviceTypeDescription,
                        NewValue = deviceDescription
                    });

                    oldDevice.DeviceType = DeviceHelper.GetDeviceTypeFromType(device.DeviceType);
                    oldDevice.DeviceTypeDescription = deviceDescription;
                }
                if (oldDevice.ClientId != device.ClientId)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "CustomerId",
                        OldValue = oldDevice.ClientId,
                        NewValue = device.ClientId
                    });

                    oldDevice.ClientId = device.ClientId;
                }
                if (oldDevice.Description != device.Description)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "Description",
                        OldValue = oldDevice.Description,
                        NewValue = device.Description
                    });

                    oldDevice.Description = device.Description;
                }

                // Coordinates are rendered with the invariant culture and compared as text, e.g.
                // 40.5 becomes '40.5' on any locale; stored text that differs only in format
                // counts as a change. Location is dereferenced without a check, so it must be
                // non-null here.
                var latitude = device.Location.GPSLatitude != null ? device.Location.GPSLatitude.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                if (oldDevice.GPSLatitude != latitude)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "GPSLatitude",
                        OldValue = oldDevice.GPSLatitude,
                        NewValue = latitude
                    });

                    oldDevice.GPSLatitude = latitude;
                }

                var longitude = device.Location.GPSLongitude != null ? device.Location.GPSLongitude.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                if (oldDevice.GPSLongitude != longitude)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "GPSLongitude",
                        OldValue = oldDevice.GPSLongitude,
                        NewValue = longitude
                    });

                    oldDevice.GPSLongitude = longitude;
                }

                if (oldDevice.LocationAddress1 != device.Location.LocationAddress1)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "LocationAddress1",
                        OldValue = oldDevice.LocationAddress1,
                        NewValue = device.Location.LocationAddress1
                    });

                    oldDevice.LocationAddress1 = device.Location.LocationAddress1;
                }

                // User defined fields are compared only when the import carries them; a stored
                // device without them first gets an empty set so the three comparisons below can
                // record the new values. When the import has none, stored values are kept.
                if (device.UserDefinedFields != null)
                {
                    if (oldDevice.DeviceUserDefinedFields == null)
                        oldDevice.DeviceUserDefinedFields = new DeviceUserDefinedFields();

                    if (oldDevice.DeviceUserDefinedFields.UserDefined98 != device.UserDefinedFields.UserDefined98)
                    {
                        results.Add(new AuditConfigDetail()
                        {
                            ChangedItem = "UserDefined98",
                            OldValue = oldDevice.DeviceUserDefinedFields.UserDefined98,
                            NewValue = device.UserDefinedFields.UserDefined98
                        });

                        oldDevice.DeviceUserDefinedFields.UserDefined98 = device.UserDefinedFields.UserDefined98;
                    }

                    if (oldDevice.DeviceUserDefinedFields.UserDefined99 != device.UserDefinedFields.UserDefined99)
                    {
                        results.Add(new AuditConfigDetail()
                        {
                            ChangedItem = "UserDefined99",
                            OldValue = oldDevice.DeviceUserDefinedFields.UserDefined99,
                            NewValue = device.UserDefinedFields.UserDefined99
                        });

                        oldDevice.DeviceUserDefinedFields.UserDefined99 = device.UserDefinedFields.UserDefined99;
                    }

                    if (oldDevice.DeviceUserDefinedFields.UserDefined100 != device.UserDefinedFields.UserDefined100)
                    {
                        results.Add(new AuditConfigDetail()
                        {
                            ChangedItem = "UserDefined100",
                            OldValue = oldDevice.DeviceUserDefinedFields.UserDefined100,
                            NewValue = device.UserDefinedFields.UserDefined100
                        });

                        oldDevice.DeviceUserDefinedFields.UserDefined100 = device.UserDefinedFields.UserDefined100;
                    }
                }
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4059, String.Format(Resources.Language.Message_ErrorUpdatingDevice, device.DeviceId), ex), "");
                throw;
            }

            return results;
        }

        /// <summary>
        /// Compares the stored socket with the import. Each differing scalar field is copied over
        /// and marks the socket Modified; then device links are opened, replaced or closed from the
        /// import's device list. Returns the audit details; errors are traced as 4003 with the step
        /// and rethrown.
        /// </summary>
        static TrackableCollection<AuditConfigDetail> UpdateSocket(Socket oldSocket, SocketDTO socket)
        {
            var step = 0;

            var results = new TrackableCollection<AuditConfigDetail>();

            try
            {
                if (oldSocket.ClientId != socket.ClientId)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "CustomerId",
                        OldValue = oldSocket.ClientId,
                        NewValue = socket.ClientId
                    });

                    oldSocket.ClientId = socket.ClientId;

                    oldSocket.ChangeTracker.State = ObjectState.Modified;
                }
                if (oldSocket.Description != socket.Description)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "Description",
                        OldValue = oldSocket.Description,
                        NewValue = socket.Description
                    });

                    oldSocket.Description = socket.Description;

                    oldSocket.ChangeTracker.State = ObjectState.Modified;
                }
                if (oldSocket.GPSLatitude != socket.GPSLatitude)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "GPSLatitude",
                        OldValue = oldSocket.GPSLatitude,
                        NewValue = socket.GPSLatitude
                    });

                    oldSocket.GPSLatitude = socket.GPSLatitude;

                    oldSocket.ChangeTracker.State = ObjectState.Modified;
                }
                if (oldSocket.GPSLongitude != socket.GPSLongitude)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "GPSLongitude",
                        OldValue = oldSocket.GPSLongitude,
                        NewValue = socket.GPSLongitude
                    });

                    oldSocket.GPSLongitude = socket.GPSLongitude;

                    oldSocket.ChangeTracker.State = ObjectState.Modified;
                }
                if (oldSocket.LocationAddress1 != socket.LocationAddress1)
                {
                    results.Add(new AuditConfigDetail()
                    {
                        ChangedItem = "LocationAddress1",
                        OldValue = oldSocket.LocationAddress1,
                        NewValue = socket.LocationAddress1
                    });

                    oldSocket.LocationAddress1 = socket.LocationAddress1;

                    oldSocket.ChangeTracker.State = ObjectState.Modified;
                }

                step = 4;
                // Imported links are processed in order of StartDate. A stored link counts as open
                // when EndDate has no value, and the link for this device is searched among open
                // ones only.
                foreach (var socketDevice in socket.Devices.OrderBy(x => x.StartDate))
                {
                    step = 5;
                    var activeSocketDevice = oldSocket.SocketDevices
                        .ToList()
                        .Find(x => x.DeviceId
                        .Equals(socketDevice.Device.DeviceId) && !x.EndDate.HasValue);

                    step = 6;
                    // With no open link for this device, a new link is added only if the socket
                    // has no open link at all. If the added link itself has no EndDate, a later
                    // entry in this loop for another device finds it as the open one and is
                    // refused.
                    if (activeSocketDevice == null)
                    {
                        step = 7;
                        //Validate challenge, only one active is accepted
                        var oldActiveSocketDevice = oldSocket.SocketDevices
                            .ToList()
                            .Find(x => !x.EndDate.HasValue);

                        // If another device is still active, the socket's log line is marked fail
                        // and the new link is skipped. Find returns null when no log line has
                        // this socket id, and setting Result then throws.
                        if (oldActiveSocketDevice != null)
                        {
                            var log = _logsToInsert.Find(x => x.Socket == socket.SocketId);
                            log.Result = MeterSyncResult.fail.ToString();
                            log.Details = string.Format("Socket {0} has active device {1} and cannot assign device {2}", socket.SocketId, oldActiveSocketDevice.DeviceId, socketDevice.Device.DeviceId);
                            continue;
                        }

                        // The audit records only the device id and the start date of the new link.
                        oldSocket.SocketDevices.Add(socketDevice.ToSocketDevices());
                        results.Add(new AuditConfigDetail()
                        {
                            ChangedItem = "Active device",
                            OldValue = null,
                            NewValue = socketDevice.Device.DeviceId
                        });

                        results.Add(new AuditConfigDetail()
                        {
                            ChangedItem = "Active device start date",
                            OldValue = null,
                            NewValue = socketDevice.StartDate.ToString(System.Globalization.CultureInfo.InvariantCulture)
                        });
                    }
                    else
                    {
                        step = 8;
                        // An EndDate equal to the default DateTime, DateTime.MinValue, means the
                        // import still treats the link as open.
                        if (socketDevice.EndDate.Equals(new DateTime()))
                        {
                            step = 81;

                            // A different start date replaces the link: the stored one is marked
                            // Deleted and re-added so it remains in the collection with that
                            // state, and a new link built from the import is added beside it.
                            if (activeSocketDevice.StartDate != socketDevice.StartDate)
                            {
                                step = 82;

                                results.Add(new AuditConfigDetail()
                                {
                                    ChangedItem = "Active device start date",
                                    OldValue = activeSocketDevice.StartDate.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    NewValue = socketDevice.StartDate.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                });

                                step = 83;
                                activeSocketDevice.ChangeTracker.State = ObjectState.Deleted;

                                step = 84;
                                oldSocket.SocketDevices.Remove(activeSocketDevice);

                                step = 85;
                                oldSocket.SocketDevices.Add(activeSocketDevice);

                                step = 86;
                                oldSocket.SocketDevices.Add(socketDevice.ToSocketDevices());
                            }

                            if ((activeSocketDevice.EndDate.HasValue && activeSocketDevice.EndDate != socketDevice.EndDate) || (!activeSocketDevice.EndDate.HasValue && !socketDevice.EndDate.Equals(new DateTime())))
                            {
                                step = 85;
                                results.Add(new AuditConfigDetail()
                                {
                                    ChangedItem = "Active device end date",
                                    OldValue = activeSocketDevice.EndDate.HasValue ? activeSocketDevice.EndDate.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null,
                                    NewValue = socketDevice.EndDate.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                });

                                step = 86;
                                activeSocketDevice.EndDate = socketDevice.EndDate;

                                step = 87;
                                activeSocketDevice.ChangeTracker.State = ObjectState.Modified;
                            }
                        }
                        else
                        {
                            // A real end date closes the stored open link with that date and marks
                            // it Modified; the audit records the device as removed together with
                            // the end date.
                            step = 9;

                            activeSocketDevice.EndDate = socketDevice.EndDate;
                            activeSocketDevice.ChangeTracker.State = ObjectState.Modified;

                            results.Add(new AuditConfigDetail()
                            {
                                ChangedItem = "Active device",
                                OldValue = socketDevice.Device.DeviceId,
                                NewValue = null
                            });

                            results.Add(new AuditConfigDetail()
                            {
                                ChangedItem = "Active device end date",
                                OldValue = null,
                                NewValue = socketDevice.EndDate.ToString(System.Globalization.CultureInfo.InvariantCulture)
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IoCFactory.Resolve<ITraceManager>().TraceError(new PSException(4003, String.Format(Resources.Language.Message_UpdateSocket, step), ex), "");
                throw;
            }

            return results;
        }
        #endregion
    }
}
