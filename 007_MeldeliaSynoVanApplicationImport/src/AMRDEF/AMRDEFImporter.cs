/*
 * Imports one AMRDEF XML export on a background thread. It turns each meter's readings into
 * device, socket and client DTOs, and it writes per-meter problems to the import log service. The
 * constructor prepares a trace log, a progress record and an unstarted worker thread. ImportFile
 * starts the worker, which runs LoadDocument, then ImportItems (meters not read, error section,
 * readings, socket cleanup, summary), then FinishProcess. The worker and outside callers share
 * importResult and progress, and GetResult and GetProgress return clones taken under a lock on
 * those objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.Helpers;
using Meldelia.SynoVan.Application.ImportExport.Main.Resources;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

namespace Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF
{
    /// <summary>
    /// One instance imports one file, because its worker thread is created once and a Thread can
    /// only be started once.
    /// </summary>
    public class AMRDEFImporter : IImporter, IDisposable
    {
        /// <summary>
        /// Passed to AMRDEFUtilities.MapReadings for every MeterReadings block.
        /// </summary>
        private bool endOfInterval;
        /// <summary>
        /// Guards ImportFile so a second call does not start the thread again; nothing resets it,
        /// so an instance cannot run a second import.
        /// </summary>
        private bool isRunning;
        private Thread importThread;
        protected ITraceManager traceManager;
        protected string path;
        /// <summary>
        /// Root element name used to build every XPath query; it starts as AMRDEF, and
        /// MapMeterReadings applies extra handling when it holds PRIMEDEF.
        /// </summary>
        protected string RootNode { get; set; }
        private XmlDocument document;
        /// <summary>
        /// Uses DeviceDTOComparer, so the same meter appearing in several MeterReadings blocks is
        /// stored once and later blocks add their readings to the stored instance.
        /// </summary>
        private HashSet<DeviceDTO> devices = new HashSet<DeviceDTO>(new DeviceDTOComparer());
        /// <summary>
        /// Sockets are merged by SocketId in MapMeterReadings, so one entry gathers every meter
        /// that maps to that socket.
        /// </summary>
        private HashSet<SocketDTO> sockets = new HashSet<SocketDTO>(new SocketDTOComparer());
        /// <summary>
        /// Deduplicated by trimmed, case-insensitive ClientId in MapMeterReadings; only its count
        /// is reported in the summary.
        /// </summary>
        private List<ClientDTO> clients = new List<ClientDTO>();
        /// <summary>
        /// Also serves as the lock object for EndDate and for the snapshot taken by GetResult.
        /// </summary>
        private ImportResult importResult = new ImportResult();
        /// <summary>
        /// Locked by UpdateProcess, FinishProcess and GetProgress while they read or change it.
        /// </summary>
        private IOProgress progress;

        public AMRDEFImporter(string filePath)
        {
            RootNode = "AMRDEF";
            path = filePath;
            var name = Path.GetFileNameWithoutExtension(path);
            // The trace file is named after the input file, so "readings.xml" traces to
            // "AMRDEF_readings.xml".
            traceManager = TraceHelper.GetTraceManager(string.Format("AMRDEF_{0}.xml", name), 2000000, 2);
            // The thread is only created here; ImportFile starts it.
            importThread = new Thread(ImportStart);
            importResult.importedObject = new PSImportExportType();
            importResult.FileType = "AMRDEF";
            SetDefaultProgress();
        }

        private void SetDefaultProgress()
        {
            // Each rebuild gives a new ProcessId, so a progress record created later by
            // GetProgress differs from this one.
            progress = new IOProgress
            {
                ActualPercent = 0,
                File = Path.GetFileName(path),
                FileType = "AMRDEF",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.NotSet
            };
        }

        /// <summary>
        /// Worker thread body. The document is cleared on both paths so its XML tree can be
        /// collected. FinishProcess runs either way, so EndDate and the Finished state are always
        /// set.
        /// </summary>
        private void ImportStart()
        {
            traceManager.TraceInfo(Messages.Message_StartingImportProcess, Messages.Message_ProcessStart);
            importResult.StartDate = DateTime.Now;
            // Result starts as true and later steps only ever set it to false, so any failure
            // stays visible at the end.
            importResult.Result = true;
            LoadDocument();

            // When loading fails, item import is skipped, but the process is still finished so
            // pollers see Finished and the error message.
            if (!importResult.Result)
            {
                document = null;
                FinishProcess();
                return;
            }

            ImportItems();
            document = null;
            FinishProcess();
        }

        /// <summary>
        /// Stamps EndDate and marks progress Finished. It then writes the closing trace and
        /// disposes the trace manager, nulling the field so Dispose does not dispose it twice. The
        /// last UpdateProcess changes only the percent and description, so Type stays Finished.
        /// </summary>
        private void FinishProcess()
        {
            lock (importResult)
            {
                importResult.EndDate = DateTime.Now;
            }

            lock (progress)
            {
                progress.Type = PSProgressType.Finished;
            }

            if (traceManager != null)
            {
                traceManager.TraceInfo(Messages.Message_ImportProcessFinished, Messages.Message_ProcessEnd);
                if (traceManager != null)
                {
                    traceManager.Dispose();
                    traceManager = null;
                }
            }

            UpdateProcess(60, Messages.Message_Finished);
        }

        /// <summary>
        /// Returns immediately; callers follow the import through GetProgress and GetResult.
        /// </summary>
        public void ImportFile()
        {
            if (!isRunning)
            {
                isRunning = true;
                importThread.Start();
            }
        }

        /// <summary>
        /// The order matters: mapping the readings fills devices, sockets and clients, which the
        /// list copies, CleanEntries and the summary then read. An exception from any step is
        /// caught once here; it sets Result to false and skips the remaining steps.
        /// </summary>
        private void ImportItems()
        {
            try
            {
                ImportMetersNotRead();
                ImportErrorSection();
                ImportReadings();
                // Devices flagged ReadingsIgnored during mapping produce a single summary log
                // entry, not one per device.
                saveLogsReadingsIgnored(this.devices.Where(dev => dev.ReadingsIgnored).ToList());

                // Remove empty devices from the objects to save
                importResult.importedObject.Devices = this.devices.ToList().Where(d => d != null).ToList<DeviceDTO>();
                // Copies the sets into lists with nulls removed; CleanEntries then removes sockets
                // from this list and not from the HashSet.
                importResult.importedObject.Sockets = this.sockets.ToList().Where(d => d != null).ToList<SocketDTO>();
                traceManager.TraceInfo("Cleaning Duplicate entries.", "");                
                CleanEntries();

                var numberOfEvents = 0;
                var numberOfRegisters = 0;
                var numberOfLoadProfile = 0;
                var numberOfVariables = 0;

                foreach (var device in importResult.importedObject.Devices)
                {
                    // Clean dupicate readings    
                    device.Readings = device.Readings.Distinct(new ReadingDTOComparer()).ToList();
                    // Each device counts as one item plus its readings, and sockets are added
                    // after the loop. Two devices with 3 and 5 readings and one socket add 4 + 6 +
                    // 1 = 11.
                    importResult.importedObject.TotalItems += device.Readings.Count + 1;
                    // Logbook counts as events, MonthReading as registers and DayReading as load
                    // profile; readings of other types add to TotalItems but to none of these
                    // counts.
                    numberOfEvents += device.Readings.Where(r => r.VariableType == PSVarType.Logbook).Count();
                    numberOfRegisters += device.Readings.Where(r => r.VariableType == PSVarType.MonthReading).Count();
                    numberOfLoadProfile += device.Readings.Where(r => r.VariableType == PSVarType.DayReading).Count();
                    numberOfVariables += device.Variables.Count;
                }

                WriteImportSummary(numberOfEvents, numberOfRegisters, numberOfLoadProfile, numberOfVariables);
                importResult.importedObject.TotalItems += importResult.importedObject.Sockets.Count;
            }
            catch (Exception ex)
            {
                var exception = new PSException(10005, "Error importing items", ex);
                importResult.Result = false;
                importResult.ErrorMessage = "Error importing File";
                traceManager.TraceError(exception, "");
            }
        }


        /// <summary>
        /// Writes one ImportLog with an empty DeviceId whose message carries the device count; an
        /// empty list writes nothing. A failure marks the import failed but is caught here, so
        /// ImportItems carries on.
        /// </summary>
        private void saveLogsReadingsIgnored(List<DeviceDTO> devices)
        {
            if (devices.Count == 0)
                return;   // nothing to save!!

            try
            {
                ImportLog importLog = new ImportLog
                {
                    DeviceId = string.Empty,
                    FileName = Path.GetFileName(path),
                    FileType = "AMRDEF",
                    ImportDate = DateTime.Now,
                    Message = string.Format("Some readings have been ignored for {0} device(s)", devices.Count),
                    Status = false,
                    TotalSeconds = 0
                };
                // Start, end and import dates are one instant and TotalSeconds is 0, the same
                // pattern every ImportLog in this class uses.
                importLog.EndDate = importLog.ImportDate;
                importLog.StartDate = importLog.ImportDate;
                IImportLogService service = IoCFactory.Resolve<IImportLogService>();
                service.AddImportLog(importLog);
            }
            catch (Exception ex)
            {
                var exception = new PSException(10005, "Error saving logs for readings ignored", ex);
                importResult.Result = false;
                importResult.ErrorMessage = "Error importing File";
                traceManager.TraceError(exception, "");
            }
        }



        /// <summary>
        /// After merging, each socket with more than one device is dropped from the imported
        /// sockets. A warning is traced, and a "Socket was ignored." log is written for each of its
        /// devices. Sockets are collected first and removed afterwards, because a List cannot be
        /// changed while it is being enumerated.
        /// </summary>
        private void CleanEntries()
        {
            var socketsToRemove = new List<Socket>();
            foreach (var socket in importResult.importedObject.Sockets)
            {
                if (socket.Devices.Count > 1)
                {
                    socketsToRemove.Add((Socket)socket);
                }
            }

            {
                var logs = new List<ImportLog>();
                foreach (var socket in socketsToRemove)
                {
                    importResult.importedObject.Sockets.Remove((SocketDTO)socket);
                    traceManager.TraceWarning(string.Format("Socket : {0}, was ignored with devices :", socket.SocketId), "");
                    foreach (var device in socket.SocketDevices)
                    {
                        traceManager.TraceWarning(string.Format("Device : {0} :", device.DeviceId), "");
                        var log = new ImportLog
                        {
                            DeviceId = device.DeviceId,
                            FileName = Path.GetFileName(path),
                            FileType = "AMRDEF",
                            ImportDate = DateTime.Now,
                            Message = "Socket was ignored.",
                            Status = false,
                            TotalSeconds = 0
                        };

                        log.EndDate = log.ImportDate;
                        log.StartDate = log.ImportDate;
                        logs.Add(log);
                    }
                }

                IImportLogService service = IoCFactory.Resolve<IImportLogService>();
                // The logs go in one call, even when the list is empty.
                service.AddImportLogs(logs);
            }
        }

        /// <summary>
        /// Device and socket counts come from the imported lists after cleanup, so dropped sockets
        /// are not counted.
        /// </summary>
        private void WriteImportSummary(int events, int registrs, int loadProfile, int variables)
        {
            traceManager.TraceInfo(string.Format(Messages.Message_DevicesImported, importResult.importedObject.Devices.Count), Messages.Message_Summary);
            traceManager.TraceInfo(string.Format(Messages.Message_SocketsImported, importResult.importedObject.Sockets.Count), Messages.Message_Summary);
            traceManager.TraceInfo(string.Format(Messages.Message_ClientsImported, clients.Count), Messages.Message_Summary);
            traceManager.TraceInfo(string.Format(Messages.Message_VariablesImported, variables), Messages.Message_Summary);
            traceManager.TraceInfo(string.Format(Messages.Message_RegistersImported, registrs), Messages.Message_Summary);
            traceManager.TraceInfo(string.Format(Messages.Message_EventsImported, events), Messages.Message_Summary);
            traceManager.TraceInfo(string.Format(Messages.MEssage_LoadProfileImported, loadProfile), Messages.Message_Summary);
        }

        /// <summary>
        /// Reads the optional ScheduleExecution and ScheduleInfo nodes once and passes them to
        /// every meter; either is null when its node is absent. Progress moves from 40 to 60.
        /// </summary>
        private void ImportReadings()
        {
            traceManager.TraceInfo(Messages.Message_ImportingReadings, Messages.Message_ProcessStart);
            var scheduleNode = document.SelectSingleNode(string.Format("{0}/ScheduleExecution", RootNode));
            ScheduleExecutionType scheduleExecution = null;
            if (scheduleNode != null)
            {
                scheduleExecution = XmlObjectSerializer.DeserializeFromXml<ScheduleExecutionType>(scheduleNode.OuterXml);
            }

            var scheduleInfoNode = document.SelectSingleNode(string.Format("{0}/ScheduleExecution/ScheduleInfo", RootNode));
            ScheduleInfoType scheduleInfo = null;
            if (scheduleInfoNode != null)
            {
                scheduleInfo = XmlObjectSerializer.DeserializeFromXml<ScheduleInfoType>(scheduleInfoNode.OuterXml);
            }

            UpdateProcess(40, Messages.Message_ImportingReadings);
            var date = DateTime.Now;
            var metersRead = document.SelectNodes(string.Format("{0}/MeterReadings", RootNode));
            // Each block advances progress by 20/count percent. With 5 blocks that is 4 each,
            // giving 44, 48, 52, 56 and 60.
            var percentagePerMeter = 20f / metersRead.Count;
            var counter = 1;
            // Each block is deserialized and mapped on its own, and MapMeterReadings catches its
            // own errors, so one bad block does not stop the rest.
            foreach (XmlNode metterReadingsNode in metersRead)
            {
                var meterReading = XmlObjectSerializer.DeserializeFromXml<MeterReadingsType>(metterReadingsNode.OuterXml);
                MapMeterReadings(meterReading, scheduleInfo, scheduleExecution);
                UpdateProcess(40 + (int)(percentagePerMeter * counter), "");
                counter++;
            }

            UpdateProcess(60, "Done");
            traceManager.TraceInfo(string.Format(Messages.Message_ProcessFinished, Messages.Message_ImportingReadings, (DateTime.Now - date).TotalSeconds), Messages.Message_ProcessEnd);
        }

        /// <summary>
        /// Returns the direct children named MeterReadings of an AMRDEF root in document order, or
        /// an empty list when the root is not AMRDEF.
        /// </summary>
        private List<XmlNode> GetMeterReadingNodes()
        {
            var result = new List<XmlNode>();
            var mainNode = document.SelectSingleNode("AMRDEF");
            if (mainNode != null)
            {
                foreach (var node in mainNode.ChildNodes)
                {
                    if (((XmlNode)node).Name == "MeterReadings")
                    {
                        result.Add((XmlNode)node);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one block to a device and merges its client, socket and device into the shared
        /// collections. Readings go onto whichever device instance is kept. When MapMeter returns
        /// null, the block is skipped. Exceptions set Result to false but are caught here, so later
        /// blocks still run.
        /// </summary>
        private void MapMeterReadings(MeterReadingsType meterReading, ScheduleInfoType scheduleInfo, ScheduleExecutionType scheduleExecution)
        {
            try
            {
                var device = AMRDEFUtilities.MapMeter(meterReading.Meter, traceManager);
                if (device == null)
                {
                    return;
                }

                if (device.UserDefinedFields == null)
                {
                    device.UserDefinedFields = new UserDefinedFieldsDTO();
                }
                if (scheduleInfo != null)
                {
                    // UserDefined40 carries the schedule name whenever ScheduleInfo is present.
                    device.UserDefinedFields.UserDefined40 = scheduleInfo.Name;
                }

                // Standard unless the PRIMEDEF branch below raises it to Advanced.
                device.LicenseCategory = PSLicenseType.Standard;

                // RootNode is a protected settable property, so this branch runs only when it has
                // been set to PRIMEDEF. The branch sets MustUpdate to false, clears the address
                // lines, takes port groups and the user group from CMSCRFUtilities, and empties
                // the variables.
                if (this.RootNode == "PRIMEDEF")
                {
                    //Must be that for not updating on import
                    device.MustUpdate = false;
                    device.Location.LocationAddress1 = string.Empty;
                    device.Location.LocationAddress2 = string.Empty;
                    device.Location.LocationAddress3 = string.Empty;
                    
                    // It was nessecary for importing Port Groups and User Group
                    if (device.PortGroups == null)
                    {
                        device.PortGroups = new List<MeterPortGroupsAssignmentDTO>();
                    }
                    device.PortGroups = CMSCRFUtilities.MapPortGroup(meterReading, traceManager);
                    device.UserGroupId = CMSCRFUtilities.MapUserGroup(meterReading, traceManager);

                    //Skip Variables for SynoVan
                    device.Variables = new List<DeviceVariableDTO>();
                    
                    device.LicenseCategory = PSLicenseType.Advanced;
                }

                // Trimmed, case-insensitive match, so " ABC " and "abc" are the same client; later
                // devices share the first client object and its ClientId spelling.
                var existingClient = clients.Find(c => c.ClientId.ToLower().Trim() == device.Client.ClientId.ToLower().Trim());
                if (existingClient == null)
                {
                    clients.Add(device.Client);
                }
                else
                {
                    device.Client = existingClient;
                    device.ClientId = existingClient.ClientId;
                }

                // A null socket from MapSocket means nothing is recorded for this meter's socket.
                var socket = AMRDEFUtilities.MapSocket(device, meterReading.Meter, traceManager, scheduleExecution);
                if (socket != null)
                {
                    // Matches on trimmed, lower-cased SocketId. An existing socket gets the new
                    // socket's first device entry only when it has no entry with the same
                    // normalized DeviceId, so it gathers one entry per distinct meter.
                    var existingSocket = sockets.ToList().Find(soc => soc.SocketId.Trim().ToLower() == socket.SocketId.Trim().ToLower());
                    if (existingSocket != null)
                    {
                        var deviceSocket = existingSocket.Devices.Find(x => x.Device.DeviceId.Trim().ToLower() == socket.Devices.First().Device.DeviceId.Trim().ToLower());

                        if (deviceSocket == null)
                        {
                            existingSocket.Devices.Add(socket.Devices.First());
                        }
                    }
                    else
                    {
                        sockets.Add(socket);
                    }
                }

                // HashSet.Add returns false when an equal device is already stored. The stored
                // instance is then looked up, so this block's readings go onto it and the newly
                // mapped DTO is not used further.
                if (!devices.Add(device))
                {
                    device = devices.ToList().Find(d => d.DeviceId.Trim().ToLower() == device.DeviceId.Trim().ToLower());
                }

                if (device.Readings == null)
                {
                    device.Readings = new List<ReadingDTO>();
                }

                // Readings from several blocks accumulate here; duplicates are removed later in
                // ImportItems.
                device.Readings.AddRange(AMRDEFUtilities.MapReadings(meterReading, device, traceManager, endOfInterval));
            }
            catch (Exception ex)
            {
                var exception = new PSException(10006, "Error Mapping meter readings items", ex);
                importResult.Result = false;
                importResult.ErrorMessage = "Error importing File";
                traceManager.TraceError(exception, "");
            }
        }

        private void UpdateMeter(DeviceDTO device, DeviceDTO deviceDTO)
        {
            if (device == null || deviceDTO == null)
            {
                return;
            }

            device.Description = deviceDTO.Description;
            device.Location.TimeZoneIndex = deviceDTO.Location.TimeZoneIndex;
            device.Location.MeterTimeZone = deviceDTO.Location.MeterTimeZone;
            device.Location.LocationAddress2 = deviceDTO.Location.LocationAddress2;
            device.Comments = deviceDTO.Comments;
        }

        /// <summary>
        /// Under a PRIMEDEF root whose first child is ScheduleExecution, returns that node's
        /// MetersRead children; otherwise returns an empty list.
        /// </summary>
        private List<XmlNode> GetMetersReadNodes()
        {
            var result = new List<XmlNode>();
            var mainNode = document.SelectSingleNode("PRIMEDEF");
            if (mainNode != null)
            {
                var scheduleNode = mainNode.FirstChild;
                if (scheduleNode.Name == "ScheduleExecution")
                {                    
                    foreach (var node in scheduleNode.ChildNodes)
                    {
                        if (((XmlNode)node).Name == "MetersRead")
                        {
                            result.Add((XmlNode)node);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only the first ErrorSection node is used. Each of its meters becomes a failed ImportLog
        /// with the meter name and status text, and all logs are sent in one call, even when empty.
        /// Progress goes 20, then 22, then up to 30.
        /// </summary>
        private void ImportErrorSection()
        {
            var logs = new List<ImportLog>();
            traceManager.TraceInfo(Messages.Message_ImportingErrorSection, Messages.Message_ProcessStart);
            var date = DateTime.Now;
            UpdateProcess(20, Messages.Message_ImportingErrorSection);
            var errorSectionNode = document.SelectNodes(string.Format("{0}/ScheduleExecution/ErrorSection", RootNode));

            if (errorSectionNode.Count > 0)
            {
                var errorSection = XmlObjectSerializer.DeserializeFromXml<ErrorSectionType>(errorSectionNode[0].OuterXml);
                UpdateProcess(22, "");
                // With 4 meters each adds 2 percent, giving 24, 26, 28 and 30.
                var percentage = 8f / errorSection.Meter.Count();
                var counter = 1;
                foreach (var meter in errorSection.Meter)
                {
                    var log = new ImportLog
                    {
                        DeviceId = meter.MeterName,
                        FileName = Path.GetFileName(path),
                        FileType = "AMRDEF",
                        ImportDate = DateTime.Now,
                        Message = meter.Status.Text,
                        Status = false,
                        TotalSeconds = 0
                    };

                    log.EndDate = log.ImportDate;
                    log.StartDate = log.ImportDate;
                    logs.Add(log);
                    UpdateProcess(22 + (int)(percentage * counter), "");
                    counter++;
                }
            }

            IImportLogService service = IoCFactory.Resolve<IImportLogService>();
            service.AddImportLogs(logs);
            UpdateProcess(30, "Done");
            traceManager.TraceInfo(string.Format(Messages.Message_ProcessFinished, Messages.Message_ImportingErrorSection, (DateTime.Now - date).TotalSeconds), Messages.Message_ProcessEnd);
        }

        /// <summary>
        /// Same pattern as ImportErrorSection, for the first MetersNotRead node, within the 10 to
        /// 20 progress band.
        /// </summary>
        private void ImportMetersNotRead()
        {
            var logs = new List<ImportLog>();
            traceManager.TraceInfo("Importing Meters Not Read.", Messages.Message_ProcessStart);
            var date = DateTime.Now;
            UpdateProcess(10, "Importing Meters Not Read");
            var notReadNodes = document.SelectNodes(string.Format("{0}/ScheduleExecution/MetersNotRead", RootNode));

            if (notReadNodes.Count > 0)
            {
                var metersNotRead = XmlObjectSerializer.DeserializeFromXml<MetersNotReadType>(notReadNodes[0].OuterXml);
                UpdateProcess(12, "");
                // With 8 meters each adds 1 percent, giving 13 through 20.
                var percentage = 8f / metersNotRead.Meter.Count();
                var counter = 1;
                foreach (var meter in metersNotRead.Meter)
                {
                    var log = new ImportLog
                    {
                        DeviceId = meter.MeterName,
                        FileName = Path.GetFileName(path),
                        FileType = "AMRDEF",
                        ImportDate = DateTime.Now,
                        Message = meter.Status.Text,
                        Status = false,
                        TotalSeconds = 0
                    };

                    log.EndDate = log.ImportDate;
                    log.StartDate = log.ImportDate;
                    logs.Add(log);
                    UpdateProcess(12 + (int)(percentage * counter), "");
                    counter++;
                }
            }

            IImportLogService service = IoCFactory.Resolve<IImportLogService>();
            service.AddImportLogs(logs);
            UpdateProcess(20, "Done");
            traceManager.TraceInfo(string.Format("Importing Meters Not Read Done, Time Ellapsed {0}s", (DateTime.Now - date).TotalSeconds), Messages.Message_ProcessEnd);
        }

        /// <summary>
        /// Under an AMRDEF root whose first child is ScheduleExecution, returns that node's
        /// MetersNotRead children; otherwise returns an empty list.
        /// </summary>
        private List<XmlNode> GetMetersNotReadNodes()
        {
            var result = new List<XmlNode>();
            var mainNode = document.SelectSingleNode("AMRDEF");
            if (mainNode != null)
            {
                var scheduleNode = mainNode.FirstChild;
                if (scheduleNode.Name == "ScheduleExecution")
                {
                    foreach (var node in scheduleNode.ChildNodes)
                    {
                        if (((XmlNode)node).Name == "MetersNotRead")
                        {
                            result.Add((XmlNode)node);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A missing file and a load error are both recorded in importResult instead of thrown, so
        /// ImportStart can check Result and skip item import.
        /// </summary>
        private void LoadDocument()
        {
            traceManager.TraceInfo("Checking Document.", "");
            progress.Type = PSProgressType.ValidatingDocument;
            UpdateProcess(0, "Reading the file");
            if (!File.Exists(path))
            {
                traceManager.TraceError(new PSException(10001, "File Not Found"), "");
                importResult.Result = false;
                importResult.ErrorMessage = "File Not Found";
                return;
            }
            try
            {
                document = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                document.XmlResolver = null;
                document.Load(path);
            }
            catch (Exception e)
            {
                traceManager.TraceError(new PSException(10002, "Error loading file", e), "");
                importResult.Result = false;
                importResult.ErrorMessage = "Error loading file.";
            }
        }

        /// <summary>
        /// Sets the ValidatingSchema state and moves progress from 5 to 10 around opening the
        /// embedded XSD resource stream.
        /// </summary>
        private void CheckDocumentSchema()
        {
            traceManager.TraceInfo("Checking document Schema.", "");
            progress.Type = PSProgressType.ValidatingSchema;
            UpdateProcess(5, "Checking Schema");
            var assembly = typeof(AMRDEFImporter).Assembly;
            var stream = assembly.GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.AMRDEF.Schema.ExportAMRDEF_7_0.xsd");
            UpdateProcess(10, "Done");
        }

        /// <summary>
        /// Has the ValidationEventHandler signature; any event routed here, warning or error alike,
        /// marks the import failed with "Schema does not match".
        /// </summary>
        private void validationHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            importResult.Result = false;
            importResult.ErrorMessage = "Schema does not match";
        }

        /// <summary>
        /// An empty message keeps the previous description, so calls with "" only move the percent.
        /// Nothing happens while progress is null.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            if (this.progress != null)
            {
                lock (this.progress)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        this.progress.ProcessDescription = message;
                    }

                    this.progress.ActualPercent = actualPercent;
                }
            }
        }

        /// <summary>
        /// The clone is taken under the same lock FinishProcess uses, so callers get a snapshot
        /// that later worker changes do not alter.
        /// </summary>
        public ImportResult GetResult()
        {
            ImportResult copy = null;
            lock (this.importResult)
            {
                copy = this.importResult.Clone() as ImportResult;
            }

            return copy;
        }

        /// <summary>
        /// Rebuilds the default progress if it is null, with a new ProcessId, then returns a clone
        /// taken under the progress lock.
        /// </summary>
        public IOProgress GetProgress()
        {
            IOProgress copy = null;
            if (progress == null)
            {
                SetDefaultProgress();
            }

            lock (progress)
            {
                copy = progress.Clone() as IOProgress;
            }

            return copy;
        }

        public void Dispose()
        {
            // FinishProcess may already have disposed and cleared the trace manager, hence the
            // null check; the worker is waited for, so it is done with it.
            if (importThread != null && importThread.IsAlive)
            {
                // Join has no timeout, so Dispose blocks for as long as the import takes; a thread
                // that was never started is not alive and is not waited on.
                importThread.Join();
            }
            document = null;
            this.importThread = null;
            if (this.traceManager != null)
            {
                this.traceManager.Dispose();
                this.traceManager = null;
            }

            GC.SuppressFinalize(this);
        }
    }
}
