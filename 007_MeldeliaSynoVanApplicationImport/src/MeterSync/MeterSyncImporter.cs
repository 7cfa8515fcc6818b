/*
 * Imports a comma-separated meter file on a background thread and collects device and socket DTOs
 * in an ImportResult. ImportFile starts ImportStart, which loads the rows, sorts them by operation
 * code and walks them in ImportItems. Each row is looked up in the database, validated and run as
 * an activation ("I") or a deactivation. Its outcome (Passed, Failed or Nothing) decides whether
 * its DTOs go to the main sets or to the update-only sets. Per-row state lives in fields that the
 * helpers read and write in turn, and ImportItems clears them after every row. Other threads poll
 * GetProgress and GetResult, which return clones taken under locks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.MeterSync
{
    public class MeterSyncImporter : IImporter, IDisposable
    {
        /// <summary>
        /// Status values given to CreateDevice and UpdateDevice, which turn them into STATUS with
        /// Convert.ToInt16. An activation sets 1 and a deactivation sets 0.
        /// </summary>
        private const string C_ACTIVE = "1";
        private const string C_INACTIVE = "0";
        /// <summary>
        /// Zero-based column indexes into a split row. LoadDocument keeps only rows with at least
        /// 13 fields, so every index up to 12 exists. Index 1 is read as both the device id and the
        /// socket id.
        /// </summary>
        private const int C_POS_ACCOUNT_NUMBER = 5;
        private const int C_POS_ADDRESS1 = 7;
        private const int C_POS_CLIENT_ID = 12;
        private const int C_POS_DATE = 4;
        private const int C_POS_DEVICE_DESCRIPTION = 2;
        private const int C_POS_GPS_LATITUDE = 9;
        private const int C_POS_GPS_LONGITUDE = 8;
        private const int C_POS_INSTYPE = 3;
        private const int C_POS_NOINS = 1;
        private const int C_POS_OPERATION = 0;
        private const int C_POS_SOCKET_ID = 1;
        private const int C_POS_UDF100 = 11;
        private const int C_POS_UDF98 = 6;
        private const int C_POS_UDF99 = 10;
        /// <summary>
        /// Devices from passed rows. A second row for a device is dropped by HashSet.Add when the
        /// comparer finds it equal, so callers remove the earlier entry first when the newer row
        /// must win.
        /// </summary>
        private readonly HashSet<DeviceDTO> _devices = new HashSet<DeviceDTO>(new DeviceDTOComparer());
        private readonly ImportResult _importResult = new ImportResult();
        /// <summary>
        /// The same list instance is exposed as _importResult.MeterSyncLogs, so entries added here
        /// show up in the result.
        /// </summary>
        private readonly List<MeterSyncLog> _logs;
        /// <summary>
        /// One line per processed row: the original fields plus the row's outcome, joined by commas
        /// and written by WriteOutputFile.
        /// </summary>
        private readonly List<string> _outputFile;

        /// <summary>
        /// Devices and sockets from failed rows that already exist in the database. They carry
        /// field changes but no new assignment; SetResultForPass moves an entry back out if a later
        /// row for the same id passes.
        /// </summary>
        private readonly HashSet<DeviceDTO> _devicesJustForUpdate = new HashSet<DeviceDTO>(new DeviceDTOComparer());
        private readonly HashSet<SocketDTO> _sockets = new HashSet<SocketDTO>(new SocketDTOComparer());
        private readonly HashSet<SocketDTO> _socketsJustForUpdate = new HashSet<SocketDTO>(new SocketDTOComparer());
        private readonly string _filePath;
        /// <summary>
        /// Fields from here down hold the state of the row being processed. The helpers read and
        /// write them in sequence, and ImportItems resets them after each row.
        /// </summary>
        private DeviceDTO _currentDevice;
        private Device _deviceInDB;
        private MeterSyncLog _currentLogItem;
        private List<string> _currentOperation;
        private MeterSyncResult _currentResult;
        private SocketDTO _currentSocket;
        private List<List<string>> _fileContent;
        private Thread _importThread;
        private bool _isRunning;
        private IOProgress _progress;
        private ITraceManager _traceManager;
        private Socket _socketInDB;
        /// <summary>
        /// Set by HasCloseSocketOperationInFile when an earlier row in this file already closed the
        /// current socket; _closedDeviceHistoryInFile holds that closing entry.
        /// </summary>
        private bool _socketClosedInFile;
        private SocketDeviceDTO _closedDeviceHistoryInFile;

        /// <summary>
        /// Only prepares the import; nothing is read until ImportFile starts the thread. The trace
        /// file is named "MeterSync_" plus the input file name without extension, with a size limit
        /// of MeterSyncTrailSize times 1000.
        /// </summary>
        public MeterSyncImporter(string filePath)
        {
            _filePath = filePath;
            String formName = Path.GetFileNameWithoutExtension(_filePath);
            _traceManager = TraceHelper.GetTraceManager(string.Format("MeterSync_{0}.xml", formName), (ImportSettings.MeterSyncTrailSize * 1000));

            _importThread = new Thread(ImportStart);

            _importResult.importedObject = new PSImportExportType();
            _importResult.Result = false;
            _importResult.FileType = "MeterSync";
            _outputFile = new List<string>();
            _logs = new List<MeterSyncLog>();
            _importResult.MeterSyncLogs = _logs;
            SetDefaultProgress();
        }

        #region IDisposable Members

        /// <summary>
        /// Blocks until a running import thread finishes before releasing the trace manager.
        /// FinishProcess may already have disposed and cleared it, which the null check allows for.
        /// </summary>
        public void Dispose()
        {
            if (_importThread != null && _importThread.IsAlive)
            {
                _importThread.Join();
            }
            _fileContent = null;
            _importThread = null;
            if (_traceManager != null)
            {
                _traceManager.Dispose();
                _traceManager = null;
            }
        }

        #endregion

        #region IImporter Members

        /// <summary>
        /// The progress object is updated by the import thread, so a clone taken under its lock
        /// gives the caller a consistent snapshot.
        /// </summary>
        public IOProgress GetProgress()
        {
            if (_progress == null)
            {
                SetDefaultProgress();
            }
            lock (_progress)
            {
                return _progress.Clone() as IOProgress;
            }
        }

        public ImportResult GetResult()
        {
            lock (_importResult)
            {
                return _importResult.Clone() as ImportResult;
            }
        }

        /// <summary>
        /// A Thread can be started only once. _isRunning is never cleared, so later calls do
        /// nothing and the same instance cannot import twice.
        /// </summary>
        public void ImportFile()
        {
            if (!_isRunning)
            {
                _isRunning = true;
                _importThread.Start();
            }
        }

        #endregion

        /// <summary>
        /// Creates one log entry per row and makes it current, so AddLogMessage appends to it and
        /// ImportItems later fills its Result. Any operation code other than "I" is logged as
        /// "Inactive".
        /// </summary>
        private void AddLogItem()
        {
            _currentLogItem = new MeterSyncLog
            {
                DeviceId = _currentOperation[C_POS_SOCKET_ID],
                FileName = Path.GetFileName(_filePath),
                ImportDate = DateTime.Now,
                Details = string.Empty,
                Result = string.Empty,
                Socket = _currentOperation[C_POS_SOCKET_ID],
                CustomerId = _currentOperation[C_POS_CLIENT_ID],
                Instype = _currentOperation[C_POS_INSTYPE],
                Operation = _currentOperation[C_POS_OPERATION] == "I" ? "Active" 
                    : "Inactive",
                IsCustomerCreated = false,
                IsDeviceCreated = false,
                IsSocketCreated = false,
            };
            _logs.Add(_currentLogItem);
        }

        /// <summary>
        /// Details are concatenated with no separator. The error is traced only when _currentResult
        /// is already Failed, so callers set Failed before logging.
        /// </summary>
        private void AddLogMessage(string message)
        {
            _currentLogItem.Details += message;
            if (_currentResult == MeterSyncResult.Failed)
            {
                _traceManager.TraceError(new PSException(20000, message), "");
            }
        }

        /// <summary>
        /// Validates and builds the socket assignment for an activation row. It checks the socket's
        /// current and past occupants in the database, then the device's own history, then earlier
        /// rows of this file held in _sockets. Any conflict sets Failed and returns. When a check
        /// passes, _currentSocket gets the new start date. forUpdate marks an assignment that
        /// already exists, and isEqualsDate marks one whose start date must be moved.
        /// </summary>
        private void AssingToSocket()
        {
            DateTime startDate = MeterSyncUtils.GetDate(_currentOperation[C_POS_DATE]);
            Socket currentDevicePreviousSocket = IoCFactory.Resolve<ISocketService>().GetSocketById(_currentOperation[C_POS_SOCKET_ID]);
            bool forUpdate = false;
            bool isEqualsDate = false;
            
            if (currentDevicePreviousSocket != null)
            {
                SocketDevices previousDeviceActiveInSocket = IoCFactory.Resolve<ISocketDevicesService>().GetActive(_currentOperation[C_POS_SOCKET_ID]);
                // A close for this socket in an earlier row of the file means the database's
                // active device is treated as already gone.
                if (HasCloseSocketOperationInFile())
                {
                    previousDeviceActiveInSocket = null;
                }

                if (previousDeviceActiveInSocket == null)
                {
                    // With no close in the file, the newest finished assignment must end strictly
                    // before the new start; an end date equal to the start fails.
                    if (!_socketClosedInFile)
                    {
                        List<SocketDevices> deviceHistory =
                            IoCFactory.Resolve<ISocketDevicesService>().GetSocketDeviceByIdSocket(new List<string>
                                                                               { _currentOperation[C_POS_SOCKET_ID] });
                        SocketDevices previousDeviceHistory = null;

                        if (deviceHistory != null && deviceHistory.Count > 0)
                        {
                            // The history is ordered by end date so that LastOrDefault returns the
                            // most recent assignment that ended before now, or null when none has.
                            deviceHistory.Sort((a, b) =>
                                               Nullable.Compare(a.EndDate, b.EndDate));
                            previousDeviceHistory =
                                deviceHistory.LastOrDefault(
                                    sd =>
                                    sd.EndDate != null &&
                                    sd.EndDate.Value.CompareTo(DateTime.Now) < 0);
                        }

                        if (previousDeviceHistory != null &&
                            !ValidateDevicesDateRange(previousDeviceHistory.EndDate.Value, startDate))
                        {
                            return;
                        }
                    }

                }
                else if (previousDeviceActiveInSocket.DeviceId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                {
                    if (!startDate.Equals(previousDeviceActiveInSocket.StartDate))
                    {
                        forUpdate = true;
                        isEqualsDate = true;
                    }
                }
                else
                {
                    _currentResult = MeterSyncResult.Failed;
                    AddLogMessage(string.Format("Socket '{0}' has active device '{1}' and cannot assign device '{2}'",
                                                currentDevicePreviousSocket.SocketId,
                                                previousDeviceActiveInSocket.DeviceId,
                                                _currentOperation[C_POS_SOCKET_ID]));
                    return;
                }
            }
            // For a known device, its history across sockets is checked. Another open assignment,
            // or one on a different socket starting the same day, blocks the row. A record on this
            // same socket makes the row an update of that assignment.
            if (this.ExistDeviceInDB())
            {
                if (!_socketClosedInFile)
                {
                    List<SocketDevices> currentDeviceHistory =
                        IoCFactory.Resolve<ISocketDevicesService>().GetSocketByIdDevice(new List<string> { _currentOperation[C_POS_SOCKET_ID] });

                    foreach (SocketDevices currentDeviceSocket in currentDeviceHistory)
                    {
                        if ((currentDeviceSocket.EndDate == null || currentDeviceSocket.EndDate.Equals(default(DateTime))) &&
                            !currentDeviceSocket.SocketId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                        {
                            _currentResult = MeterSyncResult.Failed;
                            AddLogMessage(
                                string.Format(
                                    "Device '{0}' is active in socket '{1}' and cannot assign to socket '{2}'",
                                    _currentOperation[C_POS_SOCKET_ID], currentDeviceSocket.SocketId,
                                    _currentOperation[C_POS_SOCKET_ID]));
                            return;
                        }

                        if (currentDeviceSocket.StartDate.Equals(startDate) &&
                            !currentDeviceSocket.SocketId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                        {
                            _currentResult = MeterSyncResult.Failed;
                            AddLogMessage(
                                string.Format(
                                    "Device '{0}' is already assigned to socket '{1}' in the date '{2}' and cannot be assigned again in that date",
                                    _currentOperation[C_POS_SOCKET_ID], currentDeviceSocket.SocketId,
                                    _currentOperation[C_POS_DATE]));
                            return;
                        }

                        if (currentDeviceSocket.SocketId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                        {
                            forUpdate = true;
                        }
                    }
                }

                // Passing null checks open records only: another device open in this socket, or
                // this device open in another socket.
                if (!this.ValidateDbConstraints(null))
                {
                    return;
                }
            }

            // Earlier rows of this file are checked too. An open entry (default EndDate) for this
            // socket or for this device means the file already activated one of them, so a second
            // activation fails.
            foreach (SocketDTO socketDto in _sockets)
            {
                foreach (SocketDeviceDTO socketDeviceDto in socketDto.Devices)
                {
                    if (socketDto.SocketId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                    {
                        if (socketDeviceDto.EndDate.Equals(default(DateTime)))
                        {
                            _currentResult = MeterSyncResult.Failed;
                            AddLogMessage(
                                string.Format(
                                    "Socket '{0}' has other active operation in file for device '{1}' and cannot active device '{2}'",
                                    socketDto.SocketId, socketDeviceDto.Device.DeviceId,
                                    _currentOperation[C_POS_SOCKET_ID]));
                            return;
                        }
                    }

                    if (socketDeviceDto.Device.DeviceId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                    {
                        if (socketDeviceDto.EndDate.Equals(default(DateTime)))
                        {
                            _currentResult = MeterSyncResult.Failed;
                            AddLogMessage(
                                string.Format(
                                    "Device '{0}' has other active operation in file for socket '{1}' and cannot assign to socket '{2}'",
                                    _currentOperation[C_POS_SOCKET_ID], socketDto.SocketId,
                                    _currentOperation[C_POS_SOCKET_ID]));
                            return;
                        }
                    }
                }
            }

            // When the socket was closed earlier in the file, the closing entry is merged into the
            // new socket DTO. The earlier DTO is removed so the merged one replaces it in
            // SetResultForPass.
            _currentSocket = MeterSyncUtils.MapSocket(_currentDevice, _currentOperation[C_POS_DATE], null,
                                                      _traceManager);
            if (_socketClosedInFile)
            {
                if (!ValidateDevicesDateRange(_closedDeviceHistoryInFile.EndDate, _currentSocket.Devices[0].StartDate))
                {
                    return;
                }
                _currentSocket.Devices.Add(_closedDeviceHistoryInFile);
                _sockets.RemoveWhere(x => x.SocketId == _currentSocket.SocketId);
                _currentResult = MeterSyncResult.Passed;
            }
            // A plain update leaves _currentResult as UpdateDevice set it. If the device data did
            // not change, the row ends as Nothing even though the assignment is valid.
            _currentSocket.JustUpdate = forUpdate;
            if (!forUpdate)
            {
                _currentResult = MeterSyncResult.Passed;
            }
            if (isEqualsDate)
            {
                _currentSocket.JustUpdateStartDate = isEqualsDate;
                _currentResult = MeterSyncResult.Passed;
            }
        }

        /// <summary>
        /// The new start must be strictly later than the previous end. A start equal to or earlier
        /// than the end sets Failed, logs the two dates and returns false.
        /// </summary>
        private bool ValidateDevicesDateRange(DateTime closedDeviceEndDateTime, DateTime activeDeviceStartDateTime)
        {
            if (activeDeviceStartDateTime.CompareTo(closedDeviceEndDateTime) <= 0)
            {
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(
                    string.Format(
                        "Socket '{0}' has incosistent intervals, was closed with date '{1}' and opened with date '{2}'",
                        _currentOperation[C_POS_SOCKET_ID], closedDeviceEndDateTime, activeDeviceStartDateTime));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks only at _sockets, which holds passed rows from earlier in the file. The first
        /// entry for this socket with a set EndDate is kept in _closedDeviceHistoryInFile for
        /// AssingToSocket and UpdateEndDate. SortFile's descending order puts rows whose code sorts
        /// above "I" before activations, so such closes are already recorded here.
        /// </summary>
        private bool HasCloseSocketOperationInFile()
        {
            foreach (SocketDTO socketDTO in _sockets)
            {
                if (socketDTO.SocketId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                {
                    foreach (SocketDeviceDTO socketDeviceDTO in socketDTO.Devices)
                    {
                        if (!socketDeviceDTO.EndDate.Equals(default(DateTime)))
                        {
                            _socketClosedInFile = true;
                            _closedDeviceHistoryInFile = socketDeviceDTO;
                            return _socketClosedInFile;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only reports progress (5 then 10) and switches the progress type to Processing; it never
        /// changes _importResult.Result.
        /// </summary>
        private void CheckFileContent()
        {
            _traceManager.TraceInfo("Checking file structure.", "");
            _progress.Type = PSProgressType.Processing;

            UpdateProcess(5, "Checking file structure");
            UpdateProcess(10, "Done");
        }

        /// <summary>
        /// Ends the socket's active assignment with the row's date. The active device must be this
        /// row's device, and the end date must be strictly after its start date; an equal or
        /// earlier date fails. _currentSocket.Devices[0] is the entry MapSocket built from the end
        /// date in CloseSocket.
        /// </summary>
        private void CloseCurrentDeviceInSocket()
        {
            DateTime endDate = MeterSyncUtils.GetDate(_currentOperation[C_POS_DATE]);
            if (!ValidateDbConstraints(endDate))
            {
                return;
            }

            // Null means the socket has no open assignment, handled as a failure in the last
            // branch.
            SocketDevices socketDevice = IoCFactory.Resolve<ISocketDevicesService>().GetActive(_currentOperation[C_POS_SOCKET_ID]);
            if (socketDevice != null)
            {
                if (!socketDevice.DeviceId.Equals(_currentOperation[C_POS_SOCKET_ID]))
                {
                    _currentResult = MeterSyncResult.Failed;
                    AddLogMessage(string.Format("Socket {0} has active device {1} and cannot close device {2}",
                                                _currentOperation[C_POS_SOCKET_ID],
                                                socketDevice.DeviceId,
                                                _currentOperation[C_POS_SOCKET_ID]));
                    return;
                }
                else
                {
                    if (_currentSocket.Devices[0].EndDate < socketDevice.StartDate)
                    {
                        _currentResult = MeterSyncResult.Failed;
                        AddLogMessage(
                            string.Format(
                                "Active device {0} start date '{1}' is greater than end date assigned '{2}', cannot close the device ",
                                _currentOperation[C_POS_SOCKET_ID], socketDevice.StartDate,
                                _currentSocket.Devices[0].EndDate));
                        return;
                    }
                    if (_currentSocket.Devices[0].EndDate.CompareTo(socketDevice.StartDate) == 0)
                    {
                        _currentResult = MeterSyncResult.Failed;
                        AddLogMessage(
                            string.Format(
                                "Active device {0} start date '{1}' is equals than end date assigned, cannot close the device.",
                                _currentOperation[C_POS_SOCKET_ID], socketDevice.StartDate));
                        return;
                    }
                    // The start date is copied into the DTO so the closed entry carries both ends
                    // of the interval.
                    socketDevice.EndDate = _currentSocket.Devices[0].EndDate;
                    _currentSocket.Devices[0].StartDate = socketDevice.StartDate;
                    _currentResult = MeterSyncResult.Passed;
                }
            }
            else
            {
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Socket {0} don't have active device, so cannot close device {1}",
                                            _currentOperation[C_POS_SOCKET_ID],
                                            _currentOperation[C_POS_SOCKET_ID]));
            }
        }

        /// <summary>
        /// Loads the socket-device records matching this row's id and rejects the row when another
        /// record already has the given end date. A null endDate matches open records: another
        /// device open in this socket, or this device open in another socket. A date rejects a
        /// second close on the same day.
        /// </summary>
        private bool ValidateDbConstraints(DateTime? endDate)
        {
            var socketDevices = IoCFactory.Resolve<ISocketDevicesService>().GetSocketDevicesFromDevices(new List<string> (){_currentOperation[C_POS_SOCKET_ID]}, new List<string> (){_currentOperation[C_POS_SOCKET_ID]});

            // Runs before the checks so open records already closed earlier in the file are
            // compared with that closing date and not counted as open.
            UpdateEndDate(socketDevices);

            if (socketDevices.Any(socketDevice => socketDevice.SocketId == _currentOperation[C_POS_SOCKET_ID] && socketDevice.EndDate.Equals(endDate) && socketDevice.DeviceId != _currentOperation[C_POS_SOCKET_ID]))
            {
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Socket '{0}' already has end date '{1}'", _currentOperation[C_POS_SOCKET_ID], endDate));
                return false;
            }

            if (socketDevices.Any(socketDevice => socketDevice.DeviceId == _currentOperation[C_POS_SOCKET_ID] && socketDevice.EndDate.Equals(endDate) && socketDevice.SocketId != _currentOperation[C_POS_SOCKET_ID]))
            {
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Device '{0}' already has end date '{1}'", _currentOperation[C_POS_SOCKET_ID], endDate));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes only the loaded objects used by ValidateDbConstraints. Open records for this
        /// socket take the end date from the close found in the file.
        /// </summary>
        private void UpdateEndDate(List<SocketDevices> socketDevices)
        {
            if (_socketClosedInFile)
            {
                var closeOperations = socketDevices.FindAll(
                    socketDevice =>
                    socketDevice.SocketId == _currentOperation[C_POS_SOCKET_ID] &&
                    socketDevice.EndDate.Equals(null));

                foreach (SocketDevices closeOperation in closeOperations)
                {
                    closeOperation.EndDate = _closedDeviceHistoryInFile.EndDate;
                }
            }
        }

        /// <summary>
        /// A deactivation needs the socket in the database. The DTO is built with the row's date as
        /// the end date before CloseCurrentDeviceInSocket validates against the open record.
        /// </summary>
        private void CloseSocket()
        {
            Socket socket = IoCFactory.Resolve<ISocketService>().GetSocketById(_currentOperation[C_POS_SOCKET_ID]);
            if (socket == null)
            {
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Inactive operation but Socket {0} does not exists",
                                            _currentOperation[C_POS_SOCKET_ID]));
                return;
            }

            _currentSocket = MeterSyncUtils.MapSocket(_currentDevice, null, _currentOperation[C_POS_DATE],
                                                      _traceManager);
            CloseCurrentDeviceInSocket();
        }

        private void CreateDevice(string status)
        {
            _currentDevice = new DeviceDTO
                                 {
                                     DeviceId = _currentOperation[C_POS_SOCKET_ID],
                                     ConnectionSettings = new ConnectionSettingsDTO(),
                                     Client = new ClientDTO(),
                                     AccountNo = _currentOperation[C_POS_ACCOUNT_NUMBER],
                                     ClientId = _currentOperation[C_POS_CLIENT_ID]
                                 };
            _currentDevice.Client.ClientId = _currentOperation[C_POS_CLIENT_ID];
            _currentDevice.Client.Description = _currentOperation[C_POS_CLIENT_ID];
            _currentDevice.Description = _currentOperation[C_POS_DEVICE_DESCRIPTION];
            _currentDevice.DeviceType = (PSDeviceType)Enum.Parse(typeof(PSDeviceType), _currentOperation[C_POS_INSTYPE]);
            _currentDevice.Location = new LocationDTO()
                                          {
                                              LocationAddress1 = _currentOperation[C_POS_ADDRESS1],
                                              GPSLatitude =
                                                  string.IsNullOrWhiteSpace(_currentOperation[C_POS_GPS_LATITUDE])
                                                      ? MeterSyncUtils.NullDouble
                                                      : Convert.ToDouble(_currentOperation[C_POS_GPS_LATITUDE],
                                                                         CultureInfo.InvariantCulture),
                                              GPSLongitude =
                                                  string.IsNullOrWhiteSpace(_currentOperation[C_POS_GPS_LONGITUDE])
                                                      ? MeterSyncUtils.NullDouble
                                                      : Convert.ToDouble(_currentOperation[C_POS_GPS_LONGITUDE],
                                                                         CultureInfo.InvariantCulture),
                                          };
            _currentDevice.UserDefinedFields = new UserDefinedFieldsDTO()
                                                   {
                                                       UserDefined98 = _currentOperation[C_POS_UDF98],
                                                       UserDefined99 = _currentOperation[C_POS_UDF99],
                                                       UserDefined100 = _currentOperation[C_POS_UDF100]
                                                   };
            if (!string.IsNullOrWhiteSpace(status))
            {
                _currentDevice.STATUS = Convert.ToInt16(status);
            }
            // A new device always counts as a change, so an activation starts as Passed before
            // AssingToSocket runs.
            _currentResult = MeterSyncResult.Passed;
        }

        /// <summary>
        /// The device is built or refreshed first because AssingToSocket maps _currentDevice into
        /// the socket DTO.
        /// </summary>
        private void ExecuteActiveOperation()
        {
            if (ExistDeviceInDB())
            {
                UpdateDevice(C_ACTIVE);
            }
            else
            {
                CreateDevice(C_ACTIVE);
            }
            AssingToSocket();
        }

        /// <summary>
        /// A deactivation never creates a device; an unknown device fails the row.
        /// </summary>
        private void ExecuteInactiveOperation()
        {
            if (ExistDeviceInDB())
            {
                UpdateDevice(C_INACTIVE);
                CloseSocket();
            }
            else
            {
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Inactive operation but Device {0} does not exists",
                                            _currentOperation[C_POS_SOCKET_ID]));
            }
        }

        /// <summary>
        /// A row rejected by ValidateFields returns before SetResult, so it adds nothing to any
        /// device or socket set.
        /// </summary>
        private void ExecuteOperation()
        {
            if (!ValidateFields())
            {
                return;
            }
            if (_currentOperation[C_POS_OPERATION] == "I")
            {
                ExecuteActiveOperation();
            }
            else
            {
                ExecuteInactiveOperation();
            }
            SetResult();
        }

        /// <summary>
        /// Reflects the lookup ImportItems does at the start of each row; it is null for ids not in
        /// the database.
        /// </summary>
        private bool ExistDeviceInDB()
        {
            return _deviceInDB != null;
        }

        /// <summary>
        /// After the trace manager is disposed here, _traceManager is null and nothing else may
        /// trace. Progress ends at 60 even after rows reached up to 90.
        /// </summary>
        private void FinishProcess()
        {
            lock (_importResult)
            {
                _importResult.EndDate = DateTime.Now;
            }
            lock (_progress)
            {
                _progress.Type = PSProgressType.Loaded;
            }

            _traceManager.TraceInfo(Resources.Messages.Message_ImportProcessFinished,
                                    Resources.Messages.Message_ProcessEnd);

            if (_traceManager != null)
            {
                _traceManager.Dispose();
                _traceManager = null;
            }
            UpdateProcess(60, Resources.Messages.Message_Finished);
        }

        /// <summary>
        /// Processes rows in sorted order, reporting progress between 10 and 90. With 4 rows, row
        /// index 1 starts at 10 + 60/4 = 25 and ends at 10 + 160/4 = 50, and the last row ends at
        /// 90. An exception in any row ends the loop, skips SetResults and so writes no output
        /// file.
        /// </summary>
        private void ImportItems()
        {
            try
            {
                _importResult.Result = false;
                for (int i = 0; i < _fileContent.Count; i++)
                {
                    _currentOperation = _fileContent[i];
                    int percentBase = 10 + (i * 60) / _fileContent.Count;
                    UpdateProcess(percentBase,
                                  String.Format("Processing operation {0} of {1}. Device '{2}'", i,
                                                _fileContent.Count, _currentOperation[C_POS_SOCKET_ID]));
                    _currentResult = MeterSyncResult.Nothing;

                    _deviceInDB = IoCFactory.Resolve<IDeviceService>().GetDeviceById(_currentOperation[C_POS_SOCKET_ID]);
                    _socketInDB = IoCFactory.Resolve<ISocketService>().GetSocketById(_currentOperation[C_POS_SOCKET_ID]);

                    AddLogItem();
                    ExecuteOperation();
                    // Result becomes true once any row has not failed. SetResults later replaces
                    // it with whether anything was collected.
                    _importResult.Result |= !(_currentResult == MeterSyncResult.Failed);

                    _currentLogItem.Result = _currentResult.ToString();
                    // The outcome is appended to the row list itself, so the output line is the
                    // input fields plus Passed, Failed or Nothing.
                    _currentOperation.Add(_currentLogItem.Result);
                    _outputFile.Add(string.Join(",", _currentOperation));

                    percentBase = 10 + ((i + 1) * 80) / _fileContent.Count;
                    UpdateProcess(percentBase,
                                  String.Format("End Processing operation {0} of {1}. Device '{2}'", i,
                                                _fileContent.Count, _currentOperation[C_POS_SOCKET_ID]));

                    // Clearing the per-row fields keeps one row's device, socket and
                    // closed-in-file flag from leaking into the next row's checks.
                    _currentOperation = null;
                    _currentDevice = null;
                    _currentSocket = null;
                    _deviceInDB = null;
                    _socketInDB = null;
                    _socketClosedInFile = false;
                    _closedDeviceHistoryInFile = null;
                }
                SetResults();
            }
            catch (Exception ex)
            {
                PSException pex = new PSException(10005, "Error importing items", ex);
                _importResult.Result = false;
                _importResult.ErrorMessage = "Error importing File";
                _traceManager.TraceError(pex, "");
            }
        }

        /// <summary>
        /// A blank id fails the row and reports the one-based column number 2. It also resets
        /// _importResult.Result, which later rows may set again.
        /// </summary>
        private bool ValidateFields()
        {
            if (string.IsNullOrWhiteSpace(_currentOperation[C_POS_SOCKET_ID]))
            {
                _importResult.Result = false;
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Not device Id found at column {0}", C_POS_SOCKET_ID + 1));
                return false;
            }

            if (string.IsNullOrWhiteSpace(_currentOperation[C_POS_SOCKET_ID]))
            {
                _importResult.Result = false;
                _currentResult = MeterSyncResult.Failed;
                AddLogMessage(string.Format("Not socket Id found at column {0}", C_POS_SOCKET_ID + 1));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The steps run in order. After each early step a false Result clears the content and
        /// finishes without importing. ImportItems always runs FinishProcess afterwards, even when
        /// it caught an exception.
        /// </summary>
        private void ImportStart()
        {
            _traceManager.TraceInfo(Resources.Messages.Message_StartingImportProcess,
                                    Resources.Messages.Message_ProcessStart);
            _importResult.StartDate = DateTime.Now;
            _importResult.Result = true;

            LoadDocument();
            if (!_importResult.Result)
            {
                _fileContent = null;
                FinishProcess();
                return;
            }
            CheckFileContent();
            if (!_importResult.Result)
            {
                _fileContent = null;
                FinishProcess();
                return;
            }
            SortFile();
            if(!_importResult.Result)
            {
                _fileContent = null;
                FinishProcess();
                return;
            }
            ImportItems();

            _fileContent = null;
            FinishProcess();
        }

        /// <summary>
        /// Reads every line and splits it on each comma, with no quote handling. Lines with fewer
        /// than 13 fields are skipped with a warning, so "I,123" is ignored. lineNumber counts
        /// every physical line, so the warning points to the line in the file.
        /// </summary>
        private void LoadDocument()
        {
            _progress.Type = PSProgressType.Loading;

            UpdateProcess(0, "Reading the file");

            if (!File.Exists(_filePath))
            {
                _traceManager.TraceError(new PSException(10001, "File Not Found"), "");
                _importResult.Result = false;
                _importResult.ErrorMessage = "File Not Found";
                return;
            }
            try
            {
                //read by line
                var query = File.ReadAllLines(_filePath)
                    .Select(line => line.Split(','));
                int lineNumber = 0;
                _fileContent = new List<List<String>>();
                foreach (var pieces in query)
                {
                    lineNumber++;
                    if (pieces.Count() < 13)
                    {
                        _traceManager.TraceWarning(string.Format("Empty or invalid content in line {0} was ignored", lineNumber), "");
                        continue;
                    }
                    _fileContent.Add(pieces.Select(piece => piece).ToList());
                }
            }
            catch (Exception ex)
            {
                _traceManager.TraceError(new PSException(10002, "Error loading file", ex), "");
                _importResult.Result = false;
                _importResult.ErrorMessage = "Error loading file.";
            }
        }

        /// <summary>
        /// Each call creates a new ProcessId, so the progress identity changes if this is called
        /// again.
        /// </summary>
        private void SetDefaultProgress()
        {
            _progress = new IOProgress()
                            {
                                ActualPercent = 0,
                                File = Path.GetFileName(_filePath),
                                FileType = "MeterSync",
                                ProcessDescription = "Starting",
                                ProcessId = Guid.NewGuid(),
                                TotalPercentage = 100,
                                Type = PSProgressType.None
                            };
        }

        /// <summary>
        /// Passed rows feed the main sets. Failed rows may still carry field updates through the
        /// update-only sets. Nothing rows only record their outcome.
        /// </summary>
        private void SetResult()
        {
            switch (_currentResult)
            {
                case MeterSyncResult.Failed:
                    {
                        SetResultForUpdateOnly();
                        return;
                    }
                case MeterSyncResult.Passed:
                    {
                        SetResultForPass();
                        return;
                    }
                case MeterSyncResult.Nothing:
                    {
                        _currentLogItem.Result = MeterSyncResult.Nothing.ToString();
                        _traceManager.TraceInfo("No change: " + _currentOperation[C_POS_SOCKET_ID], "");
                        return;
                    }
            }
        }

        /// <summary>
        /// A passing row takes precedence over an earlier failed row for the same device or socket.
        /// The failed row's update-only entry is removed and the socket is no longer marked
        /// update-only.
        /// </summary>
        private void SetResultForPass()
        {
            if (_devicesJustForUpdate.Any(x => x.DeviceId == _currentDevice.DeviceId))
            {
                _devicesJustForUpdate.RemoveWhere(x => x.DeviceId == _currentDevice.DeviceId);
                _traceManager.TraceInfo("Removed device from list for update only. " + _currentDevice.DeviceId, "");
            }
            // When a socket was closed and reopened in the file, the device seen in the earlier
            // row is replaced, so the last row's data wins.
            if (_socketClosedInFile && _devices.Any(x => x.DeviceId == _currentDevice.DeviceId))
            {
                _devices.RemoveWhere(x => x.DeviceId == _currentDevice.DeviceId);
                _traceManager.TraceInfo("Device processed twice, so update with last entry. " + _currentDevice.DeviceId,
                                        "");
            }
            _devices.Add(_currentDevice);
            if (_socketsJustForUpdate.Any(x => x.SocketId == _currentSocket.SocketId))
            {
                _currentSocket.JustUpdate = false;
                _socketsJustForUpdate.RemoveWhere(x => x.SocketId == _currentSocket.SocketId);
                _traceManager.TraceInfo("Removed socket from list for update only. " + _currentSocket.SocketId, "");
            }
            _sockets.Add(_currentSocket);
        }

        /// <summary>
        /// A failed row still records the row's non-status field changes for devices and sockets
        /// already in the database. UpdateDevice(null) leaves STATUS untouched, and _currentResult
        /// is restored so the row stays Failed. The device moves out of _devices, so a failure also
        /// drops an earlier passing row's device from the main set.
        /// </summary>
        private void SetResultForUpdateOnly()
        {
            if (ExistDeviceInDB())
            {
                MeterSyncResult originalResult = _currentResult;
                try
                {
                    UpdateDevice(null);
                }
                finally
                {
                    _currentResult = originalResult;
                }
                _devices.RemoveWhere(x => x.DeviceId == _currentDevice.DeviceId);
                _devicesJustForUpdate.RemoveWhere(x => x.DeviceId == _currentDevice.DeviceId);
                _devicesJustForUpdate.Add(_currentDevice);
                _traceManager.TraceInfo("Added device to list for update only. " + _currentDevice.DeviceId, "");
            }
            else
            {
                _traceManager.TraceInfo("New device so cannot added to list for update only. " + _currentOperation[1],
                                        "");
            }
            // An existing socket is kept with an empty Devices list and JustUpdate set, replacing
            // any assignment an earlier row in this file built for it.
            if (ExistSocketInDB())
            {
                if (_currentSocket == null)
                {
                    _currentSocket = MeterSyncUtils.MapSocket(_currentDevice, null, null, _traceManager);
                }
                _currentSocket.Devices.Clear();
                _sockets.RemoveWhere(x => x.SocketId == _currentSocket.SocketId);
                _currentSocket.JustUpdate = true;
                _socketsJustForUpdate.RemoveWhere(x => x.SocketId == _currentSocket.SocketId);
                _socketsJustForUpdate.Add(_currentSocket);
                _traceManager.TraceInfo("Added socket to list for update only. " + _currentSocket.SocketId, "");
            }
            else
            {
                _traceManager.TraceInfo("New socket so cannot added to list for update only. " + _currentOperation[1],
                                        "");
            }
        }

        private bool ExistSocketInDB()
        {
            return _socketInDB != null;
        }

        /// <summary>
        /// Merges the main and update-only sets, writes the summary and the output file, then
        /// counts items. Result ends true only when at least one device or socket was collected.
        /// The logs are saved through IMeterSyncLogService only when nothing was collected;
        /// otherwise they stay only in MeterSyncLogs.
        /// </summary>
        private void SetResults()
        {

            _importResult.importedObject.Devices =
                _devices.ToList().Where(d => d != null).ToList();
            _importResult.importedObject.Sockets =
                _sockets.ToList().Where(d => d != null).ToList();
            _importResult.importedObject.Devices.AddRange(
                _devicesJustForUpdate.ToList().Where(d => d != null));
            _importResult.importedObject.Sockets.AddRange(
                _socketsJustForUpdate.ToList().Where(d => d != null));

            WriteTraceImportSummary();
            WriteOutputFile();

            _importResult.importedObject.TotalItems += _importResult.importedObject.Devices.Count;
            _importResult.importedObject.TotalItems += _importResult.importedObject.Sockets.Count;
            _importResult.Result = _importResult.importedObject.TotalItems > 0;

            if (!_importResult.Result)
            {
                var iService = IoCFactory.Resolve<IMeterSyncLogService>();
                iService.AddMeterSyncLogs(_importResult.MeterSyncLogs);
            }
        }

        /// <summary>
        /// Sorts in descending order of the operation code using string.CompareTo, so a row coded
        /// "R" comes before one coded "I". List.Sort is not stable, so rows with the same code may
        /// change their relative order.
        /// </summary>
        private void SortFile()
        {
            _traceManager.TraceInfo("Sorting File for process first Remove operations.", "");
            _fileContent.Sort((a,b) => {return (-1)* a[0].CompareTo(b[0]);});
        }

        /// <summary>
        /// Starts from a DTO of the database device and overwrites a field only when the row has a
        /// non-blank, different value, so blanks never clear text fields. Coordinates are compared
        /// even when blank, so a blank column replaces a stored coordinate with NullDouble. Any
        /// change sets Passed and MustUpdate; with no change _currentResult keeps its earlier
        /// value.
        /// </summary>
        private void UpdateDevice(string status)
        {
            _currentDevice = new DeviceDTO(_deviceInDB);
            if (_currentDevice.AccountNo != _currentOperation[C_POS_ACCOUNT_NUMBER] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_ACCOUNT_NUMBER]))
            {
                _currentDevice.AccountNo = _currentOperation[C_POS_ACCOUNT_NUMBER];
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentDevice.ClientId != _currentOperation[C_POS_CLIENT_ID] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_CLIENT_ID]))
            {
                _currentDevice.ClientId = _currentOperation[C_POS_CLIENT_ID];
                _currentDevice.Client.ClientId = _currentOperation[C_POS_CLIENT_ID];
                _currentDevice.Client.Description = _currentOperation[C_POS_CLIENT_ID];
                _currentResult = MeterSyncResult.Passed;
            }

            if (_currentDevice.Description != _currentOperation[C_POS_DEVICE_DESCRIPTION] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_DEVICE_DESCRIPTION]))
            {
                _currentDevice.Description = _currentOperation[C_POS_DEVICE_DESCRIPTION];
                _currentResult = MeterSyncResult.Passed;
            }
            double? gpsLongitude = string.IsNullOrWhiteSpace(_currentOperation[C_POS_GPS_LONGITUDE]) ? MeterSyncUtils.NullDouble : Convert.ToDouble(_currentOperation[C_POS_GPS_LONGITUDE], CultureInfo.InvariantCulture);
            double? gpsLatitude = string.IsNullOrWhiteSpace(_currentOperation[C_POS_GPS_LATITUDE]) ? MeterSyncUtils.NullDouble : Convert.ToDouble(_currentOperation[C_POS_GPS_LATITUDE], CultureInfo.InvariantCulture);
            if (_currentDevice.Location.LocationAddress1 != _currentOperation[C_POS_ADDRESS1] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_ADDRESS1]))
            {
                _currentDevice.Location.LocationAddress1 = _currentOperation[C_POS_ADDRESS1];
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentDevice.Location.GPSLatitude != gpsLatitude)
            {
                _currentDevice.Location.GPSLatitude = gpsLatitude;
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentDevice.Location.GPSLongitude != gpsLongitude)
            {
                _currentDevice.Location.GPSLongitude = gpsLongitude;
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentDevice.UserDefinedFields.UserDefined98 != _currentOperation[C_POS_UDF98] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_UDF98]))
            {
                _currentDevice.UserDefinedFields.UserDefined98 = _currentOperation[C_POS_UDF98];
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentDevice.UserDefinedFields.UserDefined99 != _currentOperation[C_POS_UDF99] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_UDF99]))
            {
                _currentDevice.UserDefinedFields.UserDefined99 = _currentOperation[C_POS_UDF99];
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentDevice.UserDefinedFields.UserDefined100 != _currentOperation[C_POS_UDF100] &&
                !string.IsNullOrWhiteSpace(_currentOperation[C_POS_UDF100]))
            {
                _currentDevice.UserDefinedFields.UserDefined100 = _currentOperation[C_POS_UDF100];
                _currentResult = MeterSyncResult.Passed;
            }
            // STATUS is compared with the UInt16 value of the status string, so "1" against a
            // stored 1 is no change.
            if (!string.IsNullOrWhiteSpace(status) && _currentDevice.STATUS != Convert.ToUInt16(status))
            {
                _currentDevice.STATUS = Convert.ToInt16(status);
                _currentResult = MeterSyncResult.Passed;
            }
            if (_currentResult == MeterSyncResult.Passed)
            {
                _currentDevice.MustUpdate = true;
            }
        }

        /// <summary>
        /// Progress updates come from the import thread. An empty message keeps the previous
        /// description and changes only the percentage.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            if (_progress != null)
            {
                lock (_progress)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        _progress.ProcessDescription = message;
                    }
                    _progress.ActualPercent = actualPercent;
                }
            }
        }

        private void WriteTraceImportSummary()
        {
            _traceManager.TraceInfo(
                string.Format("Processed Devices : {0}", _importResult.importedObject.Devices.Count),
                Resources.Messages.Message_Summary);
            _traceManager.TraceInfo(
                string.Format("Processed Sockets : {0}", _importResult.importedObject.Sockets.Count),
                Resources.Messages.Message_Summary);
        }

        /// <summary>
        /// The output name is the input name plus the local date and time to the minute, so two
        /// runs on the same file within one minute write the same path. File.WriteAllLines
        /// overwrites an existing file, and CreateDirectory does nothing if the folder exists.
        /// </summary>
        private void WriteOutputFile()
        {
            string outputFilename =
                string.Format("{0}_{1:yyyyMMdd_HHmm}{2}", Path.GetFileNameWithoutExtension(_filePath), DateTime.Now,
                              Path.GetExtension(_filePath));
            string output = ImportSettings.MeterSyncOutputFolder + "\\" + outputFilename;
            Directory.CreateDirectory(ImportSettings.MeterSyncOutputFolder);
            File.WriteAllLines(output, _outputFile);
        }
    }
}
