/*
 * Saves imported socket assignments and call schedules inside one transaction, which is committed
 * only when every enabled step succeeds. Save calls ValidateSockets, which reads the open
 * socket-device assignments, works out which incoming sockets are new and which open assignments
 * must be closed, and leaves its results in the static lists. Save then closes those assignments,
 * inserts the new sockets and assignments, and finally adds call schedules. The lists are static
 * and are rebuilt on each validation, so ValidateSockets must run just before they are read, and
 * every call shares the same lists. Failures are traced with the last step number reached and are
 * reported as false rather than thrown.
 */
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Caller;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meldelia.SynoVan.Application.ImportExport.Core.Helpers.Savers
{
    public class SMCDataSaver
    {
        /// <summary>
        /// Filled by ValidateSockets with the mapped sockets to insert, and read by Save
        /// afterwards.
        /// </summary>
        private static List<Socket> socketSave;
        private static List<SocketDevices> socketDeviceToSave;
        /// <summary>
        /// Open assignments, those with no EndDate, found for the incoming devices and sockets.
        /// </summary>
        private static List<SocketDevices> oldSocket;
        /// <summary>
        /// Open assignments to close. It is null when no open assignment was found, which makes
        /// Save skip UpdateSocket.
        /// </summary>
        private static List<SocketDevices> UpdateSocketDevices;

        /// <summary>
        /// Save the registers on database
        /// </summary>
        /// <param name="objectToSave">Objectwith the data to save</param>
        /// <param name="SaveSocketDevice">True for Import socketDevice, false other.</param>
        /// <returns></returns>
        public static bool Save(PSImportExportType objectToSave, bool SaveSocketDevice)
        {
            IoCFactory.Resolve<ITraceManager>().TraceInfo(Language.Message_SavingData, Language.Caption_ProcessStart);
            var startDate = DateTime.Now;

            var success = true;
            int step = 0; // <-- track where exception ocurred
            ITransactionService tService = null;
            try
            {
                step = 1;
                tService = IoCFactory.Resolve<ITransactionService>();
                // Connections are closed first, then a transaction is started. The commit or
                // rollback at step 4 ends it.
                tService.CloseAllConnections();
                tService.StartTransaction();

                step = 2;
                if (SaveSocketDevice)
                {
                    // Validation fills the static lists read in steps 21 to 23. If it fails, none
                    // of those steps run and the transaction is rolled back.
                    success = ValidateSockets(objectToSave.Sockets);
                    if (success)
                    {
                        step = 21;
                        if (UpdateSocketDevices!=null)
                        {
                            // Open assignments are closed before any new sockets or assignments
                            // are inserted.
                            success = UpdateSocket(UpdateSocketDevices);
                        }
                        step = 22;
                        if (success && socketSave.Count() > 0)
                        {
                            success = SaveSocket(socketSave);
                        }
                        step = 23;
                        if (success && socketDeviceToSave.Count() > 0)
                        {
                            success = AddSocketDevice(socketDeviceToSave);
                        }
                    }
                }

                step = 3;
                if (success && objectToSave.CallSchedules != null && objectToSave.CallSchedules.Count > 0)
                {
                    // Schedules are saved only when the earlier steps succeeded.
                    success = SaveCallSchedules(objectToSave.CallSchedules);
                }

                step = 4;
                // success can be false without any exception being thrown, and the whole batch is
                // then rolled back.
                if (success)
                {
                    tService.GeneralCommit();
                }
                else
                {
                    tService.GeneralRollBack();
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown, the transaction is rolled back and false is returned.
                if (tService != null)
                {
                    tService.GeneralRollBack();
                }
                // Code 4000 with the last step reached. For example, step 22 means the failure
                // came while inserting sockets.
                var aex = new PSException(4000,
                    string.Format(Language.Message_ErrorSavingDataStep, step), ex);
                IoCFactory.Resolve<ITraceManager>().TraceError(aex, "");
                return false;
            }
            return success;
        }

        /// <summary>
        /// Save call schedule
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static bool SaveCallSchedules(List<CallScheduleDTO> list)
        {
            // Null or empty input counts as success.
            if (list == null || list.Count == 0) return true;

            var deviceServ = IoCFactory.Resolve<IDeviceService>();
            IoCFactory.Resolve<ITraceManager>().TraceInfo(string.Format(Language.Message_SavingCallSchedules, list.Count), Language.Caption_ProcessStart);
            var startDate = DateTime.Now;

            var newCallSchedules = new List<CallSchedule>();
            foreach (var cs in list)
            {
                var device = deviceServ.GetDeviceById(cs.DeviceId);
                // A schedule whose device is not found is skipped without notice, and the method
                // still returns true.
                if (device != null)
                {
                    // Converts the DTO to an entity, copies the stored device's description and
                    // sets the concentrator mode to None.
                    CallSchedule aux = cs;
                    aux.Description = device.Description;
                    aux.ConcentratorMode = "None";
                    newCallSchedules.Add(aux);
                }
            }
            var scallScheduleService = IoCFactory.Resolve<ICallScheduleService>();
            // Each kept schedule is added in its own service call.
            newCallSchedules.ForEach(x => scallScheduleService.AddCallSchedule(x));

            IoCFactory.Resolve<ITraceManager>().TraceInfo(
                    string.Format(Language.Message_SavingCallSchedulesDone, (DateTime.Now - startDate).TotalSeconds),
                    Language.Caption_ProcessEnd);

            // Returns true whenever it is reached. Exceptions go up to Save, which rolls back.
            return true;
        }

        /// <summary>
        /// Save sockets
        /// </summary>
        /// <param name="socketsToSave"></param>
        /// <returns></returns>
        private static bool SaveSocket(List<Socket> socketsToSave)
        {
            bool success = true;
            var serv = IoCFactory.Resolve<ISocketService>();
            success = serv.AddSockets(socketsToSave);

            return success;
        }
        /// <summary>
        /// Inserts the new assignments built by ValidateSockets and returns the service's result.
        /// </summary>
        private static bool AddSocketDevice(List<SocketDevices> socketDeviceToSave)
        {
            bool success = true;
            success = IoCFactory.Resolve<ISocketDevicesService>().AddSocketDevices(socketDeviceToSave);
            
            return success;
        }

        /// <summary>
        /// Validate socketDevies
        /// </summary>
        /// <param name="objectToSave"></param>
        private static bool ValidateSockets(List<SocketDTO> Socketslist)
        {
            int step = 0; //Track where exception ocurred
            bool success = true;
            try
            {
                // Each call resets the shared lists, so nothing from an earlier import carries
                // over.
                socketSave = new List<Socket>();
                socketDeviceToSave = new List<SocketDevices>();
                oldSocket = new List<SocketDevices>();
                UpdateSocketDevices = null;
                List<SocketDTO> socketsListFilter = new List<SocketDTO>();

                List<string> deviceIds = new List<string>();
                List<string> SocketIds = new List<string>();

                step = 1;
                // Only the first device of each incoming socket is used, here and in every
                // comparison below.
                deviceIds.AddRange(Socketslist.Select(d => d.Devices[0].Device.DeviceId));
                SocketIds.AddRange(Socketslist.Select(s => s.SocketId));

                step = 2;
                // Only open assignments, those without an EndDate, are kept.
                oldSocket.AddRange(IoCFactory.Resolve<ISocketDevicesService>().GetSocketDevicesFromDevices(deviceIds, SocketIds).ToList()
                    .Where(a => !a.EndDate.HasValue));

                step = 3;
                if (oldSocket.Count() > 0)
                {
                    // Keeps an incoming socket unless an open assignment already has the same
                    // socket and device.
                    socketsListFilter = Socketslist
                        .Where(s => !oldSocket.Any(sc => sc.SocketId == s.SocketId && sc.DeviceId == s.Devices[0].Device.DeviceId))
                        .ToList();

                    // Starts empty, so Save calls UpdateSocket even when no dates come back.
                    UpdateSocketDevices = new List<SocketDevices>();
                    deviceIds.Clear();
                    Dictionary<string, DateTime> lastRegisterDate = new Dictionary<string, DateTime>();

                    step = 31;
                    // An open assignment is closed when no incoming socket has both its socket
                    // and its device.
                    deviceIds = oldSocket
                            .Where(sc => !Socketslist.Any(s => s.SocketId == sc.SocketId && s.Devices[0].Device.DeviceId == sc.DeviceId)).Select(sc => sc.DeviceId).Distinct().ToList();

                    step = 32;
                    // Fetches the last-read dates for the devices whose assignments are to be
                    // closed.
                    lastRegisterDate = IoCFactory.Resolve<ILastReadService>().GetLastRegister(deviceIds);
                    if (lastRegisterDate != null)
                    {
                        // Pairs each open assignment with the date entry for its device.
                        // Dictionary keys are unique, so each assignment appears at most once.
                        UpdateSocketDevices = oldSocket.SelectMany(olds => lastRegisterDate, (olds, d) => new { olds, d })
                        .Where(a => a.olds.DeviceId == a.d.Key)
                        .Select(a => a.olds)
                        .ToList();
                    }
                    step = 33;
                    foreach (var ups in UpdateSocketDevices)
                    {
                        // Marked Modified so the change tracker treats it as an existing record
                        // being changed when it is passed to AddSocketDevices.
                        ups.ChangeTracker.State = Domain.Core.Entities.ObjectState.Modified;
                        var LastRegisterDate = (lastRegisterDate.Where(l => l.Key == ups.DeviceId).Select(l => l.Value));
                        // EndDate is the last read if that falls after StartDate, otherwise one
                        // minute after StartDate. For example, StartDate 10:00 and last read 09:30
                        // give 10:01, which keeps EndDate later than StartDate.
                        ups.EndDate = LastRegisterDate.First() > ups.StartDate ? LastRegisterDate.First() : ups.StartDate.AddMinutes(1);
                    }

                }
                else
                {
                    // With no open assignments, every incoming socket is treated as new.
                    socketsListFilter.AddRange(Socketslist);
                }

                step = 4;

                // Sockets and assignments are mapped from the filtered list only, so pairs that
                // are already open are not inserted again.
                socketSave.AddRange(SocketMapper.MapSocket(socketsListFilter).ToList());
                step = 5;

                socketDeviceToSave.AddRange(SocketMapper.MapSocketDevice(socketsListFilter));
            }
            catch (Exception ex)
            {
                // The error is traced and false is returned, so Save rolls back without reaching
                // step 21.
                var aex = new PSException(4000,
                string.Format(Language.Message_ErrorSavingDataStep, step), ex);
                IoCFactory.Resolve<ITraceManager>().TraceError(aex, "");
                return false;
            }

            return success;
        }
        /// <summary>
        /// Update Sockets
        /// </summary>
        /// <param name="SocketDevices"></param>
        /// <returns></returns>
        private static bool UpdateSocket(List<SocketDevices> SocketDevices)
        {
            var startDate = DateTime.Now;

            var success = true;
            int step = 0; // <-- track where exception ocurred
            try
            {
                // The modified assignments go through AddSocketDevices. The Modified state set in
                // ValidateSockets marks them as changes.
                success = IoCFactory.Resolve<ISocketDevicesService>().AddSocketDevices(SocketDevices);
            }
            catch (Exception ex)
            {
                // Code 4003. step is never changed in this method, so the message always carries
                // 0.
                var aex = new PSException(4003,
                   string.Format(Language.Message_UpdateSocket, step), ex);
                IoCFactory.Resolve<ITraceManager>().TraceError(aex, "");
                success = false;
            }
            return success;
        }
    }
}
