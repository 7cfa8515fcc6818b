/*
 * Imports a fixed-length text file of 886-character records on a background thread, checks the
 * file name and each record, turns each distinct record into socket and call-schedule DTOs, and
 * stores per-record export items plus one export schedule. ImportFile starts the thread, which
 * runs ImportStart. LoadDocument first refuses the run if an export of the same type is pending,
 * then parses the file name into regional, cycle and group range. ImportObjects then reads,
 * checks, maps and stores the records. Each step reports failure by setting importResult.Result to
 * false, and each later step checks that flag and stops. Progress lives in one IOProgress object
 * that the worker updates and GetProgress copies for callers.
 */
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.FixedLengthFiles;
using Meldelia.SynoVan.Application.ImportExport.Main.SMC.Helpers;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    /// <summary>
    /// Defines the <see cref="SMCImporter" />.
    /// </summary>
    internal class SMCImporter : IImporter, IDisposable
    {

        /// <summary>
        /// Tag passed to WriteLogFiles with both the file-name error report and the per-record
        /// error report.
        /// </summary>
        private const string op = "F";

        /// <summary>
        /// Defines the isRunning.
        /// </summary>
        private bool isRunning;
        /// <summary>
        /// Defines the importThread.
        /// </summary>
        private Thread importThread;
        /// <summary>
        /// Defines the traceManager.
        /// </summary>
        private ITraceManager traceManager;
        /// <summary>
        /// Defines the path.
        /// </summary>
        private string path;
        /// <summary>
        /// Defines the progress.
        /// </summary>
        private IOProgress progress;
        /// <summary>
        /// Defines the cicle.
        /// </summary>
        private int cicle;
        /// <summary>
        /// Defines the regional.
        /// </summary>
        private int regional;
        /// <summary>
        /// Defines the fileName.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Defines the GGG.
        /// </summary>
        private int GGG;
        /// <summary>
        /// Defines the FFF.
        /// </summary>
        private int FFF;
        /// <summary>
        /// Defines the messageError.
        /// </summary>
        private string messageError;
        /// <summary>
        /// Defines the importResult.
        /// </summary>
        private ImportResult importResult = new ImportResult();
        /// <summary>
        /// Defines the ErrorByLine.
        /// </summary>
        private Dictionary<int, List<string>> ErrorByLine;
        /// <summary>
        /// Defines the exportItems.
        /// </summary>
        private List<SMCExportItem> exportItems = new List<SMCExportItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SMCImporter"/> class.
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/>.</param>
        public SMCImporter(string filePath)
        {
            this.path = filePath;
            // The base name, without extension, becomes part of the trace file name, so each
            // imported file gets its own trace output; CheckFileName parses the same name again.
            this.fileName = Path.GetFileNameWithoutExtension(this.path);
            this.traceManager = TraceHelper.GetTraceManager(string.Format("DataExchange_{0}.xml", this.fileName), 2000000L, 2);
            // The worker thread is only created here; ImportFile starts it at most once, and
            // ImportStart runs on it.
            this.importThread = new Thread(new ThreadStart(this.ImportStart));
            // ImportStart replaces this object at the start of the run, so this one is only seen
            // by callers of GetResult before the thread runs.
            this.importResult.importedObject = new PSImportExportType();
            this.importResult.FileType = "DataExchange";
            this.SetDefaultProgress();
        }

        /// <summary>
        /// The SetDefaultProgress.
        /// </summary>
        private void SetDefaultProgress()
        {
            // Each call builds a new object with a new ProcessId, so progress rebuilt after
            // Dispose has nulled it reports as a different process.
            this.progress = new IOProgress()
            {
                ActualPercent = 0,
                File = Path.GetFileName(this.path),
                FileType = "DataExchange",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Normal
            };
        }

        /// <summary>
        /// The ImportStart.
        /// </summary>
        private void ImportStart()
        {
            this.traceManager.TraceInfo("Starting Import Process.", "Process Start");

            this.importResult.StartDate = System.DateTime.Now;
            // Result starts true and every phase can only set it to false; the early returns below
            // rely on that to skip the remaining phases.
            this.importResult.Result = true;
            // A fresh PSImportExportType holds the Sockets and CallSchedules lists that MapSockets
            // fills during this run.
            this.importResult.importedObject = new PSImportExportType();

            // LoadDocument covers everything checked before any record is read: no pending export
            // of this type, the file exists, and the file name parses.
            this.LoadDocument();
            if (!this.importResult.Result)
            {
                this.importResult.EndDate = System.DateTime.Now;
                this.progress.Type = PSProgressType.Complete;
                this.UpdateProcess(100, "Finished");
                return;
            }

            this.ImportObjects();
            if (!this.importResult.Result)
            {
                this.importResult.EndDate = System.DateTime.Now;
                this.progress.Type = PSProgressType.Complete;
                this.UpdateProcess(100, "Finished");
                return;
            }

            // Sockets and call schedules are counted together; for example 10 distinct records
            // whose sockets are found with devices give 10 sockets plus 10 schedules, so
            // TotalItems is 20.
            this.importResult.importedObject.TotalItems = this.importResult.importedObject.CallSchedules.Count + this.importResult.importedObject.Sockets.Count;

            this.importResult.EndDate = System.DateTime.Now;
            this.progress.Type = PSProgressType.Complete;

            this.traceManager.TraceInfo("Import Process finished.", "Process End");
            this.UpdateProcess(60, "Finished");
        }

        /// <summary>
        /// The ImportObjects.
        /// </summary>
        private void ImportObjects()
        {
            this.traceManager.TraceInfo("Importing Objects.", "Process Start");
            // Percent values reported during a run are 0, 10, 30 and 40, set in that order by
            // LoadDocument, this method, GetSMCObjectsFromFile and MapSockets.
            UpdateProcess(10, "Importing Objects");

            var start = DateTime.Now;
            try
            {
                // A failed record check sets Result to false inside GetSMCObjectsFromFile, which
                // still returns every record it mapped; the return below keeps those records from
                // being stored.
                var SMCObjects = this.GetSMCObjectsFromFile();
                if (!this.importResult.Result)
                {
                    return;
                }

                // The duplicate check runs on the full list, before Distinct, so repeated NSE and
                // TAR pairs fail the import instead of being merged.
                this.CheckItems(SMCObjects);
                if (!this.importResult.Result)
                {
                    return;
                }
                // Export items are taken from the full list before Distinct, so every record in
                // the file gets an export item, while only distinct records become sockets.
                MapExportItems(SMCObjects);

                // SMCObjectComparer decides which records count as equal here; Distinct keeps the
                // first of each group of equal records.
                SMCObjects = SMCObjects.Distinct(new SMCObjectComparer()).ToList();

                // MapSockets must run before the items are saved, because WriteLog, called once
                // per record, writes the anomaly code, notes, wait flags and device id onto the
                // matching export items.
                this.MapSockets(SMCObjects);
                IoCFactory.Resolve<ISMCExportItemService>().AddSMCExportItems(exportItems);
                // The schedule is added only after the items are stored; a failure there sets
                // Result to false, and this method does not remove the items already stored.
                InsertExportSchedule();
                // Devices are cleared from the returned sockets once everything is stored, so the
                // result exposes the sockets without their device lists.
                foreach (var item in importResult.importedObject.Sockets)
                {
                    item.Devices.Clear();
                }
            }
            catch (Exception e)
            {
                // Any exception in the steps above, including those thrown by the resolved
                // services, ends the phase with one generic message; the original exception
                // survives only as the inner exception in the trace.
                var exception = new PSException(10005, "Error importing items", e);
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error importing File";
                this.traceManager.TraceError(exception);
            }
            finally
            {
                this.traceManager.TraceInfo(string.Format("Importing Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
            }
        }

        /// <summary>
        /// The CheckItems.
        /// </summary>
        /// <param name="SMCObjects">The SMCObjects<see cref="List{SMCObject}"/>.</param>
        private void CheckItems(List<SMCObject> SMCObjects)
        {
            // Each pair of records is compared once because j starts after i, so n records cost
            // n*(n-1)/2 comparisons; 4 records give 6.
            if (SMCObjects.Count() > 1)
            {
                for (int i = 0; i < SMCObjects.Count; i++)
                {
                    for (int j = i + 1; j < SMCObjects.Count; j++)
                    {
                        // Two records clash when both NSE and TAR are equal. The index traced is
                        // j, the 0-based position of the later record, and each clashing pair
                        // traces separately, so three equal records produce three traces.
                        if (SMCObjects[i].NSE == SMCObjects[j].NSE && (SMCObjects[i].TAR == SMCObjects[j].TAR))
                        {
                            this.traceManager.TraceError(new PSException(10001, string.Format("TAR duplicado en registro : {0}", j)));
                            this.importResult.Result = false;
                            this.importResult.ErrorMessage = "Contenido no válido.";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The InsertExportSchedule.
        /// </summary>
        private void InsertExportSchedule()
        {
            this.traceManager.TraceInfo("Inserting Schedule", "Process Start");

            System.DateTime start = System.DateTime.Now;
            try
            {
                // MaxDuration grows by 10 for each socket kept by MapSockets, so 25 sockets give
                // 250. The task is one-shot (IsRepetitive false, Frequency "0") and due
                // immediately.
                var commonTask = new CommonTask
                {
                    CurrentRetry = 0,
                    ExecutionDate = DateTime.Now,
                    Frequency = "0",
                    IsRepetitive = false,
                    MaxDuration = importResult.importedObject.Sockets.Count * 10,
                    NextExecutionDate = DateTime.Now,
                    OnExecution = false,
                    OwnerX = "UNKNOWN_OWNERX",
                    Priority = 5,
                    RetryNo = 1,
                    RetryPeriod = 1,
                    Type = TaskType.Export,
                    IsActive = true
                };

                // The export file name keeps the extension, drops the first four characters and
                // gets the prefix "leido"; CheckFileName has already required a 27-character base
                // name, so Remove always has enough characters.
                var ExportSchedule = new ExportSchedule
                {
                    CommonTask = commonTask,
                    Type = ExportType.SMCExportPivot,
                    FileName = string.Format("leido{0}", Path.GetFileName(this.path).Remove(0, 4))
                };

                Meldelia.SynoVan.Infrastructure.CrossCutting.IoC.IoCFactory.Resolve<IExportScheduleService>().AddExportSchedule(ExportSchedule);
            }
            catch (Exception e)
            {
                var exception = new PSException(10005, "Error Inserting Schedule", e);
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error inserting Schedule.";
                this.traceManager.TraceError(exception);
            }
            finally
            {
                this.traceManager.TraceInfo(string.Format("Inserting Schedule Done, Time Ellapsed {0}s", (System.DateTime.Now - start).TotalSeconds), "Process End");
            }
        }

        /// <summary>
        /// The MapExportItems.
        /// </summary>
        /// <param name="SMCObjects">The SMCObjects<see cref="List{SMCObject}"/>.</param>
        private void MapExportItems(List<SMCObject> SMCObjects)
        {
            // Each record is turned into an SMCExportItem by an explicit conversion and appended
            // to the instance-wide exportItems list, which WriteLog later edits in place and
            // ImportObjects then stores.
            foreach (var item in SMCObjects)
            {
                exportItems.Add((SMCExportItem)item);
            }
        }

        /// <summary>
        /// The MapSockets.
        /// </summary>
        /// <param name="SMCObjects">The SMCObjects<see cref="List{SMCObject}"/>.</param>
        private void MapSockets(List<SMCObject> SMCObjects)
        {
            this.traceManager.TraceInfo("Mapping Sockets.", "Process Start");
            UpdateProcess(40, "Mapping Sockets...");

            var start = DateTime.Now;
            // Each record needs its own socket lookup through ISocketService and its own import
            // log insert in WriteLog.
            foreach (var item in SMCObjects)
            {
                SocketDTO socket;
                CallScheduleDTO callSchedule;
                MapSocket(item, out socket, out callSchedule);

                // A null socket means the account was not found, and a null call schedule means it
                // was not found or had no device; in those cases the record is left out of the
                // matching list.
                if (socket != null)
                {
                    this.importResult.importedObject.Sockets.Add(socket);
                }
                if (callSchedule != null)
                {
                    this.importResult.importedObject.CallSchedules.Add(callSchedule);
                }
            }
            this.traceManager.TraceInfo(string.Format("Mapping Sockets Done, Time Ellapsed {0}s", (DateTime.Now - start).TotalSeconds), "Process End");
        }

        /// <summary>
        /// The MapSocket.
        /// </summary>
        /// <param name="item">The item<see cref="SMCObject"/>.</param>
        /// <param name="socket">The socket<see cref="SocketDTO"/>.</param>
        /// <param name="callSchedule">The callSchedule<see cref="CallScheduleDTO"/>.</param>
        private void MapSocket(SMCObject item, out SocketDTO socket, out CallScheduleDTO callSchedule)
        {
            // These locals carry the anomaly values for WriteLog; they all stay empty when the
            // socket exists and its last device matches the file, which gives an empty log
            // message.
            string paypointCAnom = string.Empty;
            string paypointObservacion = string.Empty;
            string paypointObsAdicional = string.Empty;
            string paypointIntentoNo = string.Empty;
            string deviceId = string.Empty;
            // wait becomes false only when the account is missing or has no device, and it is
            // copied into both wait flags of the matching export items.
            bool wait = true;
            callSchedule = null;

            // ClientId comes from NOMBRE. The order of the lines below is the only link between a
            // record field and its UserDefined slot, so moving a line changes which field lands in
            // which slot.
            socket = new SocketDTO
            {
                UserDefinedFields = new UserDefinedFieldsDTO(),
                ClientId = item.NOMBRE
            };

            // UserDefined01 holds NSE, which is the key for the socket lookup below and for
            // matching export items in WriteLog.
            socket.UserDefinedFields.UserDefined01 = item.NSE;
            socket.UserDefinedFields.UserDefined02 = item.MANZANA;
            socket.UserDefinedFields.UserDefined03 = item.DIRECCION;
            socket.UserDefinedFields.UserDefined04 = item.LOCALIZACION;
            socket.UserDefinedFields.UserDefined05 = item.NDIG;
            socket.UserDefinedFields.UserDefined06 = item.FACTO;
            socket.UserDefinedFields.UserDefined07 = item.ACUMCC;
            socket.UserDefinedFields.UserDefined08 = item.UBICACI;
            socket.UserDefinedFields.UserDefined09 = item.ESTRA;
            socket.UserDefinedFields.UserDefined10 = item.CARG;
            socket.UserDefinedFields.UserDefined11 = item.TARIFA;
            socket.UserDefinedFields.UserDefined12 = item.CIIU;
            socket.UserDefinedFields.UserDefined13 = item.DESVIACION;
            socket.UserDefinedFields.UserDefined14 = item.FOTO;
            socket.UserDefinedFields.UserDefined15 = item.CERTIFICAR;
            socket.UserDefinedFields.UserDefined16 = item.BARRIO;
            socket.UserDefinedFields.UserDefined17 = item.NOTESPE;
            socket.UserDefinedFields.UserDefined18 = item.CODANOM;
            socket.UserDefinedFields.UserDefined19 = item.ZONA;
            socket.UserDefinedFields.UserDefined20 = item.GRUPO;
            socket.UserDefinedFields.UserDefined21 = item.SUBGRUP;
            socket.UserDefinedFields.UserDefined22 = item.OBSERVACION;
            socket.UserDefinedFields.UserDefined23 = item.OBSADICIONAL;
            socket.UserDefinedFields.UserDefined24 = item.DESVPORC;
            socket.UserDefinedFields.UserDefined25 = item.CFACT;
            socket.UserDefinedFields.UserDefined26 = item.CRITPORC;
            socket.UserDefinedFields.UserDefined27 = item.PREMEN;
            socket.UserDefinedFields.UserDefined28 = item.CODMEN;
            socket.UserDefinedFields.UserDefined29 = item.EPICA;

            // The file's CONTAD gets four leading zeros, so CONTAD "123" becomes "0000123"; this
            // is the id compared with the stored device below.
            var device = new DeviceDTO
            {
                DeviceId = string.Format("0000{0}", item.CONTAD),
            };
            device.UserDefinedFields.UserDefined01 = item.MARCA;

            var DTOsDevice = new SocketDeviceDTO();
            DTOsDevice.Device = device;

            socket.Devices.Add(DTOsDevice);

            var socketService = IoCFactory.Resolve<ISocketService>();

            // The lookup key is NSE from the record, read back through UserDefined01.
            Socket socketEntity = socketService.GetSocketByNcuenta(socket.UserDefinedFields.UserDefined01);

            if (socketEntity != null)
            {
                if (socketEntity.SocketDevices.Count > 0)
                {
                    // Only the last device in the socket's list is compared; any earlier devices
                    // are ignored.
                    string deviceEntityId = socketEntity.SocketDevices.Last().DeviceId;
                    deviceId = deviceEntityId;
                    // A mismatch needs the ids to differ and the stored id not to contain the file
                    // id, with both trimmed and lower-cased: stored "X0000123" against file
                    // "0000123" counts as a match, while stored "0000456" does not.
                    if (deviceEntityId != device.DeviceId && !deviceEntityId.ToLower().Trim().Contains(device.DeviceId.ToLower().Trim()))
                    {
                        paypointCAnom = "068";
                        paypointObservacion = "Medidor no coincide o cambiado";
                        paypointIntentoNo = "0";
                        traceManager.TraceWarning(string.Format("Device Id in file ({0}) is different from device assigned to socket ({1})", device.DeviceId, socket.SocketId));
                    }
                    // The call schedule always uses the stored device id, even when the file id
                    // differs, so a mismatch is logged but the device is still scheduled.
                    callSchedule = new CallScheduleDTO
                    {
                        DeviceId = deviceEntityId,
                        Registers = true,
                        PowerQuality = true
                    };
                }
                else
                {
                    // The socket exists but has no device: it is still returned and added to the
                    // result, but no call schedule is built and its export items are marked not to
                    // wait.
                    paypointCAnom = "068";
                    paypointObservacion = "Medidor no coincide o cambiado";
                    paypointIntentoNo = "0";
                    paypointObsAdicional = "Verificar medidor en sistema";
                    this.traceManager.TraceWarning(string.Format("Socket Id in file ({0}) does not have any device assigned", socket.SocketId));
                    wait = false;
                }
            }
            else
            {
                // The account is not found: the code depends on whether PREMEN is "1" and CODMEN
                // is "01". The socket is dropped, and deviceId stays empty in the log.
                paypointObsAdicional = "Verificar cuenta en sistema";
                paypointIntentoNo = "0";
                if (item.PREMEN == "1" && item.CODMEN == "01")
                {
                    paypointCAnom = "043";

                    paypointObservacion = "Macro no ubicado";
                }
                else
                {
                    paypointCAnom = "085";
                    paypointObservacion = "Cuenta no Ubicada";
                }
                this.traceManager.TraceWarning(string.Format("Socket ({0}) Not found in database", socket.SocketId), "Socket Ignored");
                socket = null;
                wait = false;
            }

            // WriteLog runs once per distinct record, but it updates every export item with this
            // NSE, including items from records that Distinct removed.
            WriteLog(item.NSE, paypointCAnom, paypointObservacion, paypointObsAdicional, paypointIntentoNo, wait, deviceId);
        }

        /// <summary>
        /// The WriteLog.
        /// </summary>
        /// <param name="socketId">The socketId<see cref="string"/>.</param>
        /// <param name="codAnom">The codAnom<see cref="string"/>.</param>
        /// <param name="Observacion">The Observacion<see cref="string"/>.</param>
        /// <param name="obsAdicional">The obsAdicional<see cref="string"/>.</param>
        /// <param name="numInten">The numInten<see cref="string"/>.</param>
        /// <param name="wait">The wait<see cref="bool"/>.</param>
        /// <param name="deviceId">The deviceId<see cref="string"/>.</param>
        private void WriteLog(string socketId, string codAnom, string Observacion, string obsAdicional, string numInten, bool wait, string deviceId)
        {
            // One ImportLog row is written per call, with Status always true and start, end and
            // import dates all equal, so TotalSeconds is 0; only Message and DeviceId vary between
            // rows.
            var ImportLog = new ImportLog
            {
                DeviceId = deviceId,
                FileName = Path.GetFileName(this.path),
                FileType = "SMC",
                ImportDate = System.DateTime.Now,
                Message = String.Format("{0} - {1} - {2}", codAnom, Observacion, obsAdicional),
                Status = true,
                TotalSeconds = 0
            };
            // With all three parts empty the format would give " -  - ", so the message is reset
            // to empty; an attempt number on its own does not keep it.
            if (string.IsNullOrEmpty(codAnom) && string.IsNullOrEmpty(Observacion) && string.IsNullOrEmpty(obsAdicional))
            {
                ImportLog.Message = string.Empty;
            }
            ImportLog.EndDate = ImportLog.ImportDate;
            ImportLog.StartDate = ImportLog.ImportDate;

            var service = IoCFactory.Resolve<IImportLogService>();
            service.AddImportLog(ImportLog);

            // Every export item with this NSE gets the same values, so records repeated in the
            // file end up with identical annotations.
            foreach (var item in exportItems.Where(v => v.NSE == socketId))
            {
                item.CODANOM = codAnom;
                item.OBSERVACION = Observacion;
                item.OBSADICIONAL = obsAdicional;
                item.NUMINTEN = numInten;
                item.CallerWait = wait;
                item.UnpackerWait = wait;
                item.DeviceId = deviceId;
            }
        }

        /// <summary>
        /// The GetSMCObjectsFromFile.
        /// </summary>
        /// <returns>The <see cref="List{SMCObject}"/>.</returns>
        private List<SMCObject> GetSMCObjectsFromFile()
        {
            this.traceManager.TraceInfo("Getting SMC objects from file.", "Process Start");
            UpdateProcess(30, "Loading Objects from file...");
            System.DateTime start = System.DateTime.Now;

            List<SMCObject> SMCObjects = new List<SMCObject>();
            List<String> errorsLine;

            // mdwRecordCount is the 1-based line number and also the key in ErrorByLine, so keys
            // never repeat and Add cannot hit a duplicate key.
            int mdwRecordCount = 0;
            FileMap FileMap = this.GetFileMap();
            // ErrorByLine is rebuilt on each call, so it only holds lines from this read.
            ErrorByLine = new Dictionary<int, List<string>>();
            using (StreamReader streamReader = new StreamReader(this.path))
            {
                string line = streamReader.ReadLine();
                while (line != null)
                {
                    errorsLine = new List<string>();
                    mdwRecordCount++;

                    // Each line must be exactly 886 characters. A line of any other length is not
                    // mapped, and its only error message is the length, so an 880-character line
                    // reports 880.
                    if (line.Length != 886)
                    {
                        this.traceManager.TraceError(new PSException(10001, string.Format("Formato no valido en registro : {0}", mdwRecordCount)));
                        this.importResult.Result = false;
                        this.importResult.ErrorMessage = "Contenido no válido.";
                        errorsLine.Add(string.Format("La longitud del registro es de {0} se esperaba 886", line.Length));
                    }
                    else
                    {
                        // MapSMCObject returns null for a line holding a rejected character or for
                        // a mapping exception. Those lines are not added, and only the first case
                        // also sets Result to false.
                        var SMCObject = this.MapSMCObject(line, FileMap, mdwRecordCount, ref errorsLine);
                        if (SMCObject != null)
                        {
                            // CheckItem runs only on mapped records and appends its messages to
                            // this line's error list; the record is still added even if a check
                            // failed.
                            CheckItem(SMCObject, mdwRecordCount, errorsLine);
                            SMCObjects.Add(SMCObject);
                        }
                    }
                    line = streamReader.ReadLine();
                    // Once any line fails, Result stays false. This line and every later one are
                    // then recorded in ErrorByLine, with an empty list for lines that had no
                    // error; lines before the first failure are not recorded.
                    if (!importResult.Result)
                    {
                        ErrorByLine.Add(mdwRecordCount, errorsLine);
                    }
                }
            }

            if (!importResult.Result)
            {
                // The error report is written only when some line failed, and it receives the
                // total line count and the source path.
                WriteLogFiles.WriteLogsFile(ErrorByLine, false, op, mdwRecordCount, path);
            }

            this.traceManager.TraceInfo(string.Format("Getting SMC objects from file Done, Time Ellapsed {0}s", (System.DateTime.Now - start).TotalSeconds), "Process End");
            return SMCObjects;
        }

        /// <summary>
        /// The CheckItem.
        /// </summary>
        /// <param name="smcObject">The smcObject<see cref="SMCObject"/>.</param>
        /// <param name="record">The record<see cref="int"/>.</param>
        /// <param name="errors">The errors<see cref="List{string}"/>.</param>
        private void CheckItem(SMCObject smcObject, int record, List<string> errors)
        {
            // The account must start with the cycle as printed by ToString, so cycle 1 accepts
            // "1..." and cycle 12 needs "12..."; the name field "01" parses to 1, so no leading
            // zero is required.
            if (!smcObject.NCUENTA.StartsWith(this.cicle.ToString()))
            {
                this.traceManager.TraceError(new PSException(10001, string.Format("Ciclo no concuerda en registro : {0}", record)));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Contenido no válido.";
                errors.Add(string.Format("Ciclo no concuerda con el presente en el nombre del archivo [{0}]", this.cicle));
            }

            var grupo = 0;
            try
            {
                // Characters 3 to 5 of NCUENTA are the group and must equal GRUPO as numbers:
                // NCUENTA "01045..." gives 45, so GRUPO "045" or "45" passes.
                grupo = Convert.ToInt32(smcObject.NCUENTA.Substring(2, 3));
                if (Convert.ToInt32(smcObject.GRUPO) != grupo)
                {
                    this.traceManager.TraceError(new PSException(10001, string.Format("Grupo no válido en registro : {0}", record)));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "Contenido no válido.";
                    errors.Add(string.Format("Grupo presente en el numero de cuenta:{0} diferente al grupo del registro {1}", grupo, smcObject.GRUPO));
                }
            }
            catch (Exception e)
            {
                // A non-numeric group, or an NCUENTA shorter than 5 characters, lands here. grupo
                // stays 0 unless only GRUPO failed to parse, and no message is added to the line's
                // error list.
                this.traceManager.TraceError(new PSException(10001, string.Format("Caracteres no validos en registro : {0}", record), e));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Contenido no válido.";
            }

            // The group must lie within GGG..FFF from the file name, bounds included: with
            // 100..150, a group of 150 passes and 151 fails. A group left at 0 fails whenever GGG
            // is above 0.
            if (grupo < GGG || grupo > FFF)
            {
                this.traceManager.TraceError(new PSException(10001, string.Format("Grupo no concuerda en registro : {0}", record)));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Contenido no válido.";
                errors.Add(string.Format("El grupo:{0} se encuentra fuera del rango referido por el nombre del archivo", grupo));
            }
            // Only TAR "001" and "004" are accepted; any other value fails the record.
            if (smcObject.TAR != "001" && smcObject.TAR != "004")
            {
                this.traceManager.TraceError(new PSException(10001, string.Format("TAR no soportado en registro : {0}", record)));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Contenido no válido.";
                errors.Add(string.Format("El TAR:{0} no es soportado", smcObject.TAR));
            }
        }

        /// <summary>
        /// The MapSMCObject.
        /// </summary>
        /// <param name="line">The line<see cref="string"/>.</param>
        /// <param name="fileMap">The fileMap<see cref="FileMap"/>.</param>
        /// <param name="record">The record<see cref="int"/>.</param>
        /// <param name="errors">The errors<see cref="List{string}"/>.</param>
        /// <returns>The <see cref="SMCObject"/>.</returns>
        private SMCObject MapSMCObject(string line, FileMap fileMap, int record, ref List<string> errors)
        {
            // Any of the listed characters anywhere in the line splits it, so more than one part
            // means the line holds at least one of them and is rejected before field mapping.
            string[] parts = line.Split(new[] { '¡', '?', '=', '/', '&', '%', '$', '#', '”', '!', '°', '*', '+', '¨', '´', '/', '{', '}', ']', '[', ',', ';', '¬', '\\', '~', '…', '^' });
            if (parts.Length > 1)
            {
                var positions = string.Empty;
                int len = 0;
                this.traceManager.TraceError(new PSException(10001, string.Format("Caracteres no válidos en registro : {0}", record)));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Contenido no válido.";
                // The part lengths are summed to give 1-based separator positions: for "ab#c#d"
                // the parts are "ab", "c" and "d", and the loop yields 3 and then 5, the positions
                // of the two '#' characters.
                for (int i = 1; i < parts.Length; i++)
                {
                    len += parts[i - 1].Length;
                    positions += (len + i) + ", ";
                }
                // Removing from the last comma drops the trailing ", ", so the list reads "3, 5".
                errors.Add(string.Format("Se encontron caracteres invalidos en posiciones como: {0}.", positions.Remove(positions.LastIndexOf(","))));

                return null;
            }

            var SMCObject = new SMCObject();
            try
            {
                // Each schema field whose Name matches a public property of SMCObject is copied
                // from the line. Start is 1-based, so Start 1 with Length 10 reads characters 0 to
                // 9, trimmed; fields with no matching property are skipped without notice.
                foreach (var item in fileMap.Field)
                {
                    PropertyInfo propertyInfo = SMCObject.GetType().GetProperty(item.Name);
                    if (propertyInfo != null)
                    {
                        propertyInfo.SetValue(SMCObject, line.Substring((int)(item.Start - 1), (int)item.Length).Trim(), null);
                    }
                }
                return SMCObject;
            }
            catch (Exception e)
            {
                // A Substring past the line end, or a null file map, throws and lands here; the
                // record is traced and skipped, but Result is left unchanged.
                this.traceManager.TraceError(new PSException(10202, "Error Mapping object", e));
                return null;
            }
        }

        /// <summary>
        /// The GetFileMap.
        /// </summary>
        /// <returns>The <see cref="FileMap"/>.</returns>
        private FileMap GetFileMap()
        {
            try
            {
                // The schema is an XML resource embedded in the assembly that holds SMCObject. It
                // is read whole and deserialized into the FileMap of field names, start positions
                // and lengths.
                Stream schemaPath = typeof(SMCObject).Assembly.GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.SMC.Schema.Schema.xml");
                var sr = new StreamReader(schemaPath);
                string schemaContent = sr.ReadToEnd();
                sr.Close();
                FileMap FileMap = XmlObjectSerializer.DeserializeFromXml<FileMap>(schemaContent);
                return FileMap;
            }
            catch (Exception e)
            {
                // A missing resource or bad XML returns null, and MapSMCObject then hits an
                // exception on every record and skips each one.
                this.traceManager.TraceError(new PSException(1020, "Error loading FileMap", e));
                return null;
            }
        }

        /// <summary>
        /// The LoadDocument.
        /// </summary>
        private void LoadDocument()
        {
            try
            {
                // Any stored export schedule of type SMCExportPivot blocks the import; this import
                // adds one such schedule itself, so a second import is refused while that schedule
                // is stored.
                var exportSchedules = IoCFactory.Resolve<ExportScheduleService>().GetExportSchedules().Where(es => es.Type == ExportType.SMCExportPivot);
                if (exportSchedules.Count() > 0)
                {
                    this.traceManager.TraceError(new PSException(10002, "Export Already in progress"));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "Export Already in progress";
                    return;
                }
                // Stored export items are cleaned before the file checks, so a run that then fails
                // on a missing file or a bad name still leaves the item store cleaned.
                IoCFactory.Resolve<SMCExportItemService>().CleanItems();
                this.progress.Type = PSProgressType.Loading;
                this.UpdateProcess(0, "Reading the file");

                if (!File.Exists(this.path))
                {
                    this.traceManager.TraceError(new PSException(10001, "File Not Found"));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "File Not Found";
                    return;
                }

                // CheckFileName fills regional, cicle, GGG and FFF, which CheckItem reads later;
                // when it fails, only the name error is written to the log file.
                this.CheckFileName();
                if (!this.importResult.Result)
                {
                    WriteLogFiles.WriteLogFileName(messageError, path, op);
                }
            }
            catch (Exception e)
            {
                this.traceManager.TraceError(new PSException(10003, "Error Loading Document", e));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error Loading Document";
            }
        }

        /// <summary>
        /// The CheckFileName.
        /// </summary>
        private void CheckFileName()
        {
            try
            {
                // The base name must be exactly 27 characters; any other length fails before any
                // part is parsed.
                var fileName = Path.GetFileNameWithoutExtension(this.path);
                if (fileName.Length != 27)
                {
                    this.traceManager.TraceError(new PSException(10001, "File name format not recognized."));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "File name format not recognized.";
                    messageError = "La longitud del nombre del archivo es superior a la esperada.";
                    return;
                }

                //Formato del nombre esperado
                // dmkd-aaaammg-ggg-fff-aaaamm-m-nn
                fileName = fileName.Remove(0, 5);

                //0001 o 1000 (Código de Regional del Cargue correspondiente)
                regional = Convert.ToInt32(fileName.Substring(0, 4));
                // After the first 5 characters are dropped, the name is read left to right as 4
                // regional, 2 cycle, 3 start group and 3 end group, then 1 skipped character, 2
                // month and 4 year, leaving 3 characters of which the last 2 are parsed.
                fileName = fileName.Remove(0, 4);

                //01 (Ciclo)
                cicle = Convert.ToInt32(fileName.Substring(0, 2));
                fileName = fileName.Remove(0, 2);

                //001 (Grupo o Rango+ Inicial del Grupo)
                GGG = Convert.ToInt32(fileName.Substring(0, 3));
                fileName = fileName.Remove(0, 3);

                //999 (Grupo o Rango+ Final del Grupo)
                FFF = Convert.ToInt32(fileName.Substring(0, 3));
                // Removing 4 here skips the end group plus one more character, so the next read
                // starts at the month.
                fileName = fileName.Remove(0, 4);

                int mes;

                //201204 (Año + Mes del cierre)
                try
                {
                    // Month and year are parsed in their own try, so a non-numeric value there
                    // gets the month/year message; the year is only checked to be numeric and is
                    // not kept.
                    mes = Convert.ToInt32(fileName.Substring(0, 2));
                    fileName = fileName.Remove(0, 2);
                    Convert.ToInt32(fileName.Substring(0, 4));
                }
                catch
                {
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "formato de mes o año en el nombre es inválido";
                    messageError = this.importResult.ErrorMessage;
                    return;
                }
                fileName = fileName.Remove(0, 4);

                // 1 (Identificador de Transmisión Normal o Re proceso)
                Convert.ToInt32(fileName.Substring(1, 2));

                // Only the six listed regional codes pass. Because of the order of the checks, an
                // unknown regional is reported before a reversed group range or a bad month.
                if (regional != 1000
                    && regional != 2000
                    && regional != 3000
                    && regional != 4000
                    && regional != 5000
                    && regional != 6000)
                {
                    this.traceManager.TraceError(new PSException(10001, "Regional Invalida."));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "Regional Invalida.";
                    messageError = string.Format("El Codigo de  regional {0}, no corresponde a un codigo de regional valido", regional);
                    return;
                }

                // A reversed range such as GGG 200 with FFF 150 fails here, before the regional
                // window is checked.
                if (FFF < GGG)
                {
                    this.traceManager.TraceError(new PSException(10001, "Rango de grupos invalido."));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "Rango de grupos invalido.";
                    messageError = string.Format("El rango de grupo final ({0}), es inferior al rango de grupo inicial ({1})en el nombre del archivo", FFF, GGG);
                    return;
                }

                if (!CheckRegional(regional, GGG, FFF))
                {
                    this.traceManager.TraceError(new PSException(10001, "Rango de grupos inválido."));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "Rango de grupos inválido.";
                    messageError = string.Format("El rango de grupo inicial y/ó final, esta fuera del rango de grupos valido para la regional {0}", regional);
                    return;
                }

                // The month is range-checked last, so a name with a bad regional and month 13
                // reports only the regional.
                if (mes <= 0 || mes > 12)
                {
                    this.traceManager.TraceError(new PSException(10001, "Formato de mes o año en el nombre es inválido."));
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "Formato de mes o año en el nombre es inválido.";
                    messageError = string.Format("El Mes {0} del nombre del archivo no es valida", mes);
                    return;
                }
            }
            catch
            {
                // Any parse failure outside the month/year block, including the last two
                // characters of the name, lands here with the generic message.
                this.traceManager.TraceError(new PSException(10001, "File name format not recognized."));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "File name format not recognized.";
                messageError = "El formato del nombre del archivo no fue reconocido";
            }
        }

        /// <summary>
        /// The CheckRegional.
        /// </summary>
        /// <param name="sucursal">The sucursal<see cref="int"/>.</param>
        /// <param name="GGG">The GGG<see cref="int"/>.</param>
        /// <param name="FFF">The FFF<see cref="int"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool CheckRegional(int sucursal, int GGG, int FFF)
        {
            // Each known regional allows one group window for both ends, bounds included: 1000
            // uses 0..399, 2000 uses 900..999, 3000 uses 400..799, 4000 and 6000 use 100..999, and
            // 5000 uses 800..999. For 3000, GGG 450 with FFF 500 passes, while GGG 350 fails.
            if (sucursal == 1000)
            {
                if (GGG < 0 || GGG > 399)
                {
                    return false;
                }

                if (FFF < 0 || FFF > 399)
                {
                    return false;
                }
            }
            else if (sucursal == 2000)
            {
                if (GGG < 900 || GGG > 999)
                {
                    return false;
                }

                if (FFF < 900 || FFF > 999)
                {
                    return false;
                }
            }
            else if (sucursal == 3000)
            {
                if (GGG < 400 || GGG > 799)
                {
                    return false;
                }

                if (FFF < 400 || FFF > 799)
                {
                    return false;
                }
            }
            else if (sucursal == 4000)
            {
                if (GGG < 100 || GGG > 999)
                {
                    return false;
                }

                if (FFF < 100 || FFF > 999)
                {
                    return false;
                }
            }
            else if (sucursal == 5000)
            {
                if (GGG < 800 || GGG > 999)
                {
                    return false;
                }

                if (FFF < 800 || FFF > 999)
                {
                    return false;
                }
            }
            else if (sucursal == 6000)
            {
                if (GGG < 100 || GGG > 999)
                {
                    return false;
                }

                if (FFF < 100 || FFF > 999)
                {
                    return false;
                }
            }
            // Any other regional returns true; CheckFileName has already rejected such codes
            // before calling this.
            return true;
        }

        /// <summary>
        /// The ImportFile.
        /// </summary>
        public void ImportFile()
        {
            // isRunning is never reset, so the thread starts at most once per instance and later
            // calls do nothing, which also keeps Thread.Start from running twice on the same
            // thread.
            if (!this.isRunning)
            {
                this.isRunning = true;
                this.importThread.Start();
            }
        }

        /// <summary>
        /// The GetResult.
        /// </summary>
        /// <returns>The <see cref="ImportResult"/>.</returns>
        public ImportResult GetResult()
        {
            // The same ImportResult object the worker writes is returned; Result and EndDate are
            // set before the progress Type becomes Complete.
            return this.importResult;
        }


        /// <summary>
        /// The GetProgress.
        /// </summary>
        /// <returns>The <see cref="IOProgress"/>.</returns>
        public IOProgress GetProgress()
        {
            // Progress is rebuilt with defaults when null, as it is after Dispose.
            if (this.progress == null)
            {
                this.SetDefaultProgress();
            }

            IOProgress clone = null;
            // The copy is taken while holding the lock on the progress object, and callers get the
            // copy rather than the live object.
            lock (this.progress)
            {
                clone = this.progress.Clone() as IOProgress;
            }

            return clone;
        }

        /// <summary>
        /// The Dispose.
        /// </summary>
        public void Dispose()
        {
            // Dispose waits for a running import to finish before releasing the trace manager, so
            // the worker has stopped tracing by the time the manager is disposed.
            if (this.importThread != null && this.importThread.IsAlive)
            {
                this.importThread.Join();
            }
            this.progress = null;
            this.importThread = null;
            if (this.traceManager != null)
            {
                this.traceManager.Dispose();
                this.traceManager = null;
            }
        }

        /// <summary>
        /// The UpdateProcess.
        /// </summary>
        /// <param name="actualPercent">The actualPercent<see cref="int"/>.</param>
        /// <param name="message">The message<see cref="string"/>.</param>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            // A null progress is rebuilt with defaults, so the check below always finds an object;
            // an empty message keeps the previous description while the percent is still updated.
            if (this.progress == null)
            {
                this.SetDefaultProgress();
            }

            if (this.progress != null)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    this.progress.ProcessDescription = message;
                }
                this.progress.ActualPercent = actualPercent;
            }
        }

    }
}
