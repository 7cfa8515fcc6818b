/*
 * Imports a delimited cut-and-reconnect order file on a background thread and turns each valid row
 * into a relay call schedule. ImportFile starts the thread, which runs LoadDocument and then
 * ImportObjects. LoadDocument checks the file name, refuses to run while an SMCCD export schedule
 * exists, clears stored items and checks that the file exists. ImportObjects reads rows through an
 * embedded XML field map, converts them to export items, matches each one to a socket, device and
 * relay, writes a relay file and builds a CallScheduleDTO. Callers poll GetProgress and GetResult,
 * which share the progress and importResult objects with the worker thread.
 */
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Core.FileTypes.CharSeparatedFiles;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Main.SMC.Helpers;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;


namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    /// <summary>
    /// One instance handles one file: the constructor fixes the path, and the worker thread can be
    /// started only once, so a new file needs a new importer.
    /// </summary>
    class CDSMCImporter : IImporter, IDisposable
    {
        #region [Attributes]
        /// <summary>
        /// Set by ImportFile and never cleared, so later ImportFile calls on the same instance do
        /// nothing.
        /// </summary>
        private bool isRunning = false;
        private Thread importThread;
        private ITraceManager traceManager;
        private string path;
        /// <summary>
        /// Shared by every stage: any stage that sets Result to false stops the pipeline at the
        /// next check in ImportStart or ImportObjects.
        /// </summary>
        private ImportResult importResult = new ImportResult();
        private IOProgress progress;
        /// <summary>
        /// Contractor code taken from the file name by VerifyFileName; MapSMCObject compares each
        /// row's CONTRACTOR against it, so VerifyFileName must run first.
        /// </summary>
        private string cc;
        /// <summary>
        /// Passed unchanged to the WriteLogFiles helpers as the operation code.
        /// </summary>
        private string op = "CR";
        /// <summary>
        /// True when the file name starts with an "r" part; it decides which operation types
        /// MapSMCObject accepts and the operation line in WriteLogFile.
        /// </summary>
        private bool isReconnection;
        /// <summary>
        /// One item per parsed row, in file order; WriteLogFile numbers its report lines by this
        /// order.
        /// </summary>
        private List<SMCCDExportItem> exportItems = new List<SMCCDExportItem>();
        private string messageError;
        /// <summary>
        /// Keyed by 1-based line number, holding that line's log messages; recreated on every read
        /// in GetSMCObjectsFromFile.
        /// </summary>
        Dictionary<int, List<string>> ErrorByLine;

        #endregion

        #region [Constructors]

        public CDSMCImporter(string filePath)
        {
            path = filePath;
            var fileName = Path.GetFileNameWithoutExtension(path);
            // The trace file name is built from the input file name without its extension, so each
            // imported file gets its own trace.
            traceManager = TraceHelper.GetTraceManager(string.Format("DataExchangeCD_{0}.xml", fileName), 2000000, 2);
            // The thread is only created here; ImportFile starts it.
            importThread = new Thread(ImportStart);
            importResult.importedObject = new PSImportExportType();
            importResult.FileType = "DataExchange CD";
            SetDefaultProgress();
        }

        #endregion

        #region [Methods]

        #region Import Management

        private void SetDefaultProgress()
        {
            progress = new IOProgress
            {
                ActualPercent = 0,
                File = Path.GetFileName(path),
                FileType = "SMC CD",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Pending
            };
        }

        /// <summary>
        /// Thread body. It runs in order: load checks, object import, then the total count; each
        /// failure exits through FinishProcess, so the end date and the Completed state are set on
        /// every path.
        /// </summary>
        private void ImportStart()
        {
            traceManager.TraceInfo("Starting Import Process.", "Process Start");
            importResult.StartDate = DateTime.Now;
            importResult.Result = true;

            LoadDocument();
            if (!importResult.Result)
            {
                FinishProcess();
                return;
            }
            ImportObjects();
            if (!importResult.Result)
            {
                FinishProcess();
                return;
            }

            // For example, 4 call schedules and 0 sockets give TotalItems = 4.
            importResult.importedObject.TotalItems = importResult.importedObject.CallSchedules.Count + importResult.importedObject.Sockets.Count;
            traceManager.TraceInfo("Import Process finished.", "Process End");
            FinishProcess();
        }

        /// <summary>
        /// Reads and maps all rows, then decides whether to persist them. Persisting needs three
        /// conditions: no item has an empty DeviceId, at least one item has CallerWait set, and not
        /// every item carries the no-matching-client message. Any other outcome marks the import as
        /// failed and writes the result log. Exceptions are caught here, so a failure in a helper
        /// (for example a relay file write) only fails the import.
        /// </summary>
        private void ImportObjects()
        {
            traceManager.TraceInfo("Importing Objects.", Resources.Messages.Message_ProcessStart);
            UpdateProcess(10, "Importing Objects");
            DateTime initialDate = DateTime.Now;
            try
            {
                List<CDSMCObject> SMCObjects = GetSMCObjectsFromFile();
                // Export items are built from every parsed row, including rows that already carry
                // a parse error, so the report covers all rows.
                MapExportItems(SMCObjects);
                if (!importResult.Result)
                {
                    return;
                }
                MapSockets(SMCObjects);

                if (!importResult.Result)
                {
                    return;
                }

                

                // True when any item lacks a DeviceId. MapCallSchedule sets DeviceId only after
                // the device id matches item.NUMBER, and WriteLog sets it to the service number.
                // Items that skip matching, or that stop at a socket with no devices, therefore
                // trip this check.
                bool countValidation = exportItems.Find(x => string.IsNullOrEmpty(x.DeviceId)) != null;

                // Counts the items that got the no-matching-client message from MapCallSchedule or
                // WriteLog; the persist branch needs at least one item without it.
                var notFoundSVMNO = exportItems.Where(x => x.ErrorMessage == "El número de servicio eléctrico no corresponde a ningún cliente configurado en SynoVan.").Count();

                if (!countValidation)
                {
                    if (exportItems.Find(x => x.CallerWait) != null)
                    {
                        if (notFoundSVMNO != exportItems.Count)
                        {
                            // Items are stored before the schedule is added; if
                            // InsertExportSchedule then fails, the stored items remain while the
                            // result is marked failed.
                            IoCFactory.Resolve<ISMCCDExportItemService>().AddSMCCDExportItems(exportItems);
                            InsertExportSchedule();
                        } else
                        {
                            importResult.Result = false;
                            importResult.ErrorMessage = "Error importing file.";
                            // Items without an error are labelled "OK" so that WriteLogFile can
                            // tell them apart from failed ones.
                            foreach (SMCCDExportItem item in exportItems)
                            {
                                if (String.IsNullOrEmpty(item.ErrorMessage))
                                {
                                    item.ErrorMessage = "OK";
                                }
                            }
                            WriteLogFile();
                        }

                    }
                    else
                    {
                        importResult.Result = false;
                        importResult.ErrorMessage = "Error importing file.";
                        foreach (SMCCDExportItem item in exportItems)
                        {
                            if (String.IsNullOrEmpty(item.ErrorMessage))
                            {
                                item.ErrorMessage = "OK";
                            }
                        }
                        WriteLogFile();
                    }
                } 
                else
                {
                    importResult.Result = false;
                    importResult.ErrorMessage = "Error importing file.";
                    foreach (SMCCDExportItem item in exportItems)
                    {
                        if (String.IsNullOrEmpty(item.ErrorMessage))
                        {
                            item.ErrorMessage = "OK";
                        }
                    }
                    WriteLogFile();
                }



                
            }
            catch (Exception ex)
            {
                var psException = new PSException(10005, "Error importing items", ex);
                importResult.Result = false;
                importResult.ErrorMessage = "Error importing File";
                traceManager.TraceError(psException);
            }
            finally
            {
                traceManager.TraceInfo(string.Format("Importing Done, Time Ellapsed {0}s", (DateTime.Now - initialDate).TotalSeconds), Resources.Messages.Message_ProcessEnd);
            }
        }

        /// <summary>
        /// Queues a one-time SMCCD export task that runs immediately. Its presence also makes
        /// LoadDocument reject new SMCCD imports until it is gone.
        /// </summary>
        private void InsertExportSchedule()
        {
            traceManager.TraceInfo("Inserting Schedule", Resources.Messages.Message_ProcessStart);
            DateTime initialDate = DateTime.Now;

            try
            {
                var task = new CommonTask
                {
                    CurrentRetry = 0,
                    ExecutionDate = DateTime.Now,
                    Frequency = "0",
                    IsRepetitive = false,
                    MaxDuration = importResult.importedObject.Sockets.Count * 10,// 10 Seconds Per Socket
                    NextExecutionDate = DateTime.Now,
                    OnExecution = false,
                    OwnerX = "UNKNOWN_OWNERX",
                    Priority = 5,
                    RetryNo = 1,
                    RetryPeriod = 1,
                    Type = TaskType.OneTimeTask,
                    IsActive = true
                };

                // The extension keeps its leading dot, so "orders.csv" becomes "orders_r.csv".
                var newSchedule = new ExportSchedule { CommonTask = task, Type = ExportType.SMCCD, FileName = String.Format("{0}_r{1}",Path.GetFileNameWithoutExtension(path), Path.GetExtension(path)) };

                IoCFactory.Resolve<IExportScheduleService>().AddExportSchedule(newSchedule);
            }
            catch (Exception ex)
            {
                var psException = new PSException(10005, "Error Inserting Schedule", ex);
                importResult.Result = false;
                importResult.ErrorMessage = "Error inserting Schedule.";
                traceManager.TraceError(psException);
            }
            finally
            {
                traceManager.TraceInfo(string.Format("Inserting Schedule Done, Time Ellapsed {0}s", (DateTime.Now - initialDate).TotalSeconds), Resources.Messages.Message_ProcessEnd);
            }
        }

        /// <summary>
        /// Relies on the explicit conversion from CDSMCObject to SMCCDExportItem; the order of the
        /// rows is kept.
        /// </summary>
        private void MapExportItems(List<CDSMCObject> SMCObjects)
        {
            foreach (var SMCObject in SMCObjects)
            {
                exportItems.Add((SMCCDExportItem)SMCObject);
            }
        }

        /// <summary>
        /// Only items without an ErrorMessage are matched; an item that fails matching without an
        /// error just adds no schedule. Despite its name, this method fills CallSchedules, not
        /// Sockets.
        /// </summary>
        private void MapSockets(List<CDSMCObject> SMCObjects)
        {
            traceManager.TraceInfo("Mapping Sockets.", Resources.Messages.Message_ProcessStart);
            UpdateProcess(40, "Mapping Sockets...");
            DateTime initialDate = DateTime.Now;

            CallScheduleDTO callSchedule;
            
            foreach (SMCCDExportItem item in exportItems)
            {
                if(String.IsNullOrEmpty(item.ErrorMessage))
                {
                    MapCallSchedule(item, out callSchedule);
                    if (callSchedule != null)
                    {
                        importResult.importedObject.CallSchedules.Add(callSchedule);
                    }
                }
            }

            traceManager.TraceInfo(string.Format("Mapping Sockets Done, Time Ellapsed {0}s", (DateTime.Now - initialDate).TotalSeconds), Resources.Messages.Message_ProcessEnd);

        }

        /// <summary>
        /// Runs a chain of checks and builds a schedule only when all of them pass. The item's
        /// SVCNO must equal a socket's UserDefined30. The last socket device's id must contain
        /// NUMBER. UserDefined32 must equal MODEL and UserDefined31 must equal BRAND, both compared
        /// case-insensitively after trimming. The device's EnableCutReconnect must be "YES" in any
        /// case. Most failed checks return with callSchedule null and no ErrorMessage; only the
        /// no-socket and no-device cases record the not-configured message.
        /// </summary>
        private void MapCallSchedule(SMCCDExportItem item, out CallScheduleDTO callSchedule)
        {
            string devId = string.Empty;
            string serial2 = string.Empty;
            callSchedule = null;

            if(!String.IsNullOrEmpty(item.ErrorMessage))
            {
                item.CallerWait = false;
                item.CallerWait1 = false;
                item.UnpackerWait = false;
                return;
            }

            // The same property name is passed as both field arguments of GetSocketByField.
            string UD30 = ReflectionHelper.GetPropertyName<string>(() => new Socket().UserDefined30);

            List<Socket> socklist = IoCFactory.Resolve<ISocketService>().GetSocketByField(UD30, UD30, item.SVCNO);
            if (socklist.Count == 0)
            {
                serial2 = item.SVCNO;
                // WriteLog stores SVCNO as the item's DeviceId and clears its wait flags, so this
                // item passes the empty-DeviceId check in ImportObjects but adds to the not-found
                // count.
                WriteLog(item.NUMBER, serial2, "El número de servicio eléctrico no corresponde a ningún cliente configurado en SynoVan.", false, item);
                return;                
            }
            
            // Only the first socket returned is used; further sockets with the same service number
            // are ignored.
            Socket sock = IoCFactory.Resolve<ISocketService>().GetSocketForImport(socklist.First().SocketId);

            if (sock != null)
            {
                if (sock.SocketDevices.Count > 0)
                {
                    // The most recently listed device on the socket is the one checked.
                    devId = sock.SocketDevices.Last().DeviceId;
                    // The match is a case-insensitive substring test. The device id and
                    // item.NUMBER are both lowered and trimmed.
                    if (!devId.ToLower().Trim().Contains(item.NUMBER.ToLower().Trim()))
                    {
                        return;
                    }

                    // Set before the model and brand checks, so an item can get a DeviceId even
                    // when no schedule is built.
                    item.DeviceId = devId;

                    if (sock.UserDefined32 != null)
                    {
                        if (sock.UserDefined32.ToLower().Trim() != item.MODEL.ToLower().Trim())
                        {
                            return;
                        }

                        if (sock.UserDefined31 != null)
                        {
                            if (sock.UserDefined31.ToLower().Trim() != item.BRAND.ToLower().Trim())
                            {
                                return;
                            }

                            Device device = IoCFactory.Resolve<IDeviceService>().GetDeviceWithRelays(devId);
                            if (device != null && device.EnableCutReconnect.ToUpper() == "YES")
                            {
                                callSchedule = new CallScheduleDTO
                                {
                                    DeviceId = device.DeviceId,
                                    RelayControl = true,
                                    Retries = 1,
                                    RelayAction = item.OPTYPE.Contains("Orden de Reconex")? "Close":"Open",
                                    Registers = true
                                };
                                // The relay file is written as soon as the schedule is built,
                                // before the import decides whether to persist anything.
                                WriteRelayFile(device, item);
                            }
                            else
                            {
                                serial2 = item.SVCNO;
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }

                    }
                    else
                    {
                        return;
                    }

                }
                else
                {
                    serial2 = item.SVCNO;
                    // No WriteLog call here, so DeviceId stays empty and ImportObjects takes its
                    // failure branch for the whole file.
                    item.ErrorMessage = "El número de servicio eléctrico no corresponde a ningún cliente configurado en SynoVan.";
                    return;
                }
            }

        }

        /// <summary>
        /// Writes a sectioned text file for one device. It sets the first relay's channel to 2 and
        /// adds a 1000 delay and the relay action. For example, relay channel 3 on a reconnection
        /// order gives "3=2" and "ACTION RELAY=Close". If the device has no relays, First throws
        /// and ImportObjects' catch fails the import.
        /// </summary>
        private void WriteRelayFile(Device device, SMCCDExportItem item)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("[RELAYS]");
            sb.AppendLine(string.Format("{0}=2", device.Relays.First().Channel));

            sb.AppendLine("[DELAY]");
            sb.AppendLine("TIME=1000");

            sb.AppendLine("[ACTION]");

            if (item.OPTYPE.Contains("Orden de Reconex"))
            {
                sb.AppendLine("ACTION RELAY=Close");
            }
            else
            {
                sb.AppendLine("ACTION RELAY=Open");
            }

            // Named R plus the device id with a .lst extension, in the first configured standard
            // path; a second order for the same device overwrites the file.
            File.WriteAllText(string.Format(@"{0}\R{1}.lst", ImportSettings.StandardPath[0], device.DeviceId), sb.ToString());
        }


        /// <summary>
        /// Records a per-item outcome. An import log is stored only when errorMessage is non-empty,
        /// and the log uses deviceNumber when deviceId is empty. The item itself always gets the
        /// given deviceId, error text and one wait value for all three wait flags.
        /// </summary>
        private void WriteLog(string deviceNumber, string deviceId, string errorMessage, bool wait,SMCCDExportItem item)
        {
            ImportLog log = new ImportLog
            {
                DeviceId = deviceId,
                FileName = Path.GetFileName(path),
                FileType = "SMC CD",
                ImportDate = DateTime.Now,
                Message = errorMessage,
                Status = true,
                TotalSeconds = 0
            };

            if (String.IsNullOrEmpty(deviceId))
            {
                log.DeviceId = deviceNumber;
            }
            
            log.EndDate = log.ImportDate;
            log.StartDate = log.ImportDate;
            
            if(! String.IsNullOrEmpty(errorMessage))
                IoCFactory.Resolve<IImportLogService>().AddImportLog(log);

            item.DeviceId = deviceId;
            item.CallerWait = wait;
            item.CallerWait1 = wait;
            item.UnpackerWait = wait;
            item.ErrorMessage = errorMessage;
        }

        #endregion

        #region Import CDSMC File

        /// <summary>
        /// Reads the file line by line and maps each line through the field map. Lines whose
        /// mapping throws come back as null and are dropped. When the shared result has been marked
        /// failed, the per-line errors are written out before returning.
        /// </summary>
        private List<CDSMCObject> GetSMCObjectsFromFile()
        {
            int count = 0;

            traceManager.TraceInfo("Getting SMC objects from file.", Resources.Messages.Message_ProcessStart);
            UpdateProcess(30, "Loading Objects from file...");
            DateTime initialDate = DateTime.Now;
            List<CDSMCObject> SMCObjects = new List<CDSMCObject>();
            CSFileMap fileMap = GetFileMap();
            ErrorByLine = new Dictionary<int, List<string>>();
            using (StreamReader streamReader = new StreamReader(path))
            {
                string line = streamReader.ReadLine();
                while (line != null)
                {
                    // Incremented before mapping, so line numbers start at 1 and match the keys of
                    // ErrorByLine.
                    count++;
                    
                    CDSMCObject SMCObject = MapSMCObject(line, fileMap,count);
                    if (SMCObject != null)
                        SMCObjects.Add(SMCObject);

                    line = streamReader.ReadLine();
                }
            }

            // Uses the count of mapped objects, not the number of lines read, because lines that
            // fail to map return null and are dropped.
            if(!importResult.Result)
                WriteLogFiles.WriteLogsFile(ErrorByLine, isReconnection,op, SMCObjects.Count,path);

            traceManager.TraceInfo(string.Format("Getting SMC objects from file Done, Time Ellapsed {0}s", (DateTime.Now - initialDate).TotalSeconds), Resources.Messages.Message_ProcessEnd);
            return SMCObjects;
        }

        /// <summary>
        /// Builds the result report for a failed import under the Export folder of the first SMC
        /// path, named after the input file with "_r.log". It runs after every empty ErrorMessage
        /// has become "OK". Each item is listed by its 1-based position, and every item not marked
        /// "OK" counts as not validated. "Actualizados" is written as 0 and "No actualizados" as
        /// the full item count, because this report is written only when nothing was persisted.
        /// </summary>
        private void WriteLogFile()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("--------------SISTEMA DE MEDIDA CONCENTRADA");
            sb.AppendLine(string.Empty);
            sb.AppendLine("Proceso: Carga de operaciones de Suspension corte y reconexion");
            
            if (isReconnection)
            {
                sb.AppendLine("Operación: Reconexión del servicio");
            } else
            {
                sb.AppendLine("Operación: Suspenciòn o verificación de suspensión del servicio");
            }
            
            sb.AppendLine(string.Format("Fecha y hora de Ejecucion: {0}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt")));
            sb.AppendLine(string.Empty);
            sb.AppendLine("Observaciones:");

            long wrongRegs = 0L;
            int i = 0;
            for (; i < exportItems.Count; i++)
            {
                if (exportItems[i].ErrorMessage != "OK")
                {
                    wrongRegs++;
                }
                
                sb.AppendLine(string.Format("Registro {0}: > {1}", i+1, exportItems[i].ErrorMessage));
            }

            sb.AppendLine(string.Format("Leidos:                         {0}", exportItems.Count));
            sb.AppendLine(string.Format("Actualizados:                   0"));
            sb.AppendLine(string.Format("No validados:                   {0}", wrongRegs));
            sb.AppendLine(string.Format("No actualizados:                {0}", exportItems.Count));

            string fileName = Path.GetFileNameWithoutExtension(path);
            WriteLogFiles.CreateExportFolder();
            File.WriteAllText(string.Format(@"{0}\Export\{1}_r.log", ImportSettings.SMCPath.ToList().First(), fileName), sb.ToString());
        }

        /// <summary>
        /// Turns one line into a CDSMCObject. It splits the line on the first delimiter character
        /// and copies each mapped field to the property of the same name. It then checks the
        /// operation type against the file kind, the contractor against the file name, and the
        /// emission date as exact dd/MM/yyyy. A later failing check overwrites the ErrorMessage of
        /// an earlier one, so the object keeps only the last error while Logs keeps each message.
        /// </summary>
        private CDSMCObject MapSMCObject(string line, CSFileMap fileMap, int count)
        {
            CDSMCObject SMCObject = new CDSMCObject();
            List<string> Logs = new List<string>();
            string wrongPosition = string.Empty;
            try
            {
                string[] splitedLine = line.Split(fileMap.Delimiter[0]);

                // Expects one more part than there are mapped fields; for example, 10 fields need
                // 11 parts. On a mismatch the object is returned with only ErrorMessage set;
                // importResult and ErrorByLine are left unchanged.
                if (splitedLine.Length != fileMap.Field.Count() + 1)
                {
                    traceManager.TraceWarning(string.Format("The number of fields [{0}] its different than expected [{1}]", splitedLine.Length, fileMap.Field.Count()), "");
                    SMCObject.ErrorMessage = "El número de campos en el registro es diferente al convenido";
                    Logs.Add(String.Format("La linea tiene {0} campos y se esperan {1}", splitedLine.Length ,fileMap.Field.Count()));
                    return SMCObject;
                }

                foreach (CSFileMapField filed in fileMap.Field)
                {
                    try
                    {
                        PropertyInfo propertyList = SMCObject.GetType().GetProperty(filed.Name);
                        if (propertyList != null)
                        {
                            // Field positions are 1-based; the value is trimmed before its length
                            // is checked, so surrounding spaces don't count.
                            string stringValue = splitedLine[filed.Position - 1].Trim();

                            if (stringValue.Length > filed.Length)
                            {
                                SMCObject.ErrorMessage = "Número de caracteres para el campo "+filed.Name+" es inválido";
                                importResult.Result = false;
                                importResult.ErrorMessage = "El formato de contenido no es válido";
                                wrongPosition += filed.Position + ", ";
                                // An over-long value is not copied, so that property keeps its
                                // default value.
                                continue;
                            }

                            propertyList.SetValue(SMCObject, stringValue, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one field is recorded on the object and the remaining
                        // fields are still mapped.
                        SMCObject.ErrorMessage = ex.Message;
                        traceManager.TraceError(new PSException(10202, "Error Mapping object", ex));
                    }
                }

                // Added for every line that gets this far, even when no position was wrong.
                Logs.Add(String.Format("El numero de caracteres posiciones como:{0} es invalido",wrongPosition));
                
                if (isReconnection)
                {
                    if (!SMCObject.OPTYPE.Contains("Orden de Reconex"))
                    {
                        SMCObject.ErrorMessage = "Tipo de operación no consecuente con nombre de archivo.";
                        importResult.Result = false;
                        importResult.ErrorMessage = SMCObject.ErrorMessage;
                        Logs.Add(SMCObject.ErrorMessage);
                    }
                } else
                {
                    if (!SMCObject.OPTYPE.Contains("Orden de Suspen") && !SMCObject.OPTYPE.Contains("Orden de Verif"))
                    {
                        SMCObject.ErrorMessage = "Tipo de operación no consecuente con nombre de archivo.";
                        importResult.Result = false;
                        importResult.ErrorMessage = SMCObject.ErrorMessage;
                        Logs.Add(SMCObject.ErrorMessage);
                    }
                }

                // Both sides are trimmed and lowered, so " ab1 " matches "AB1".
                if(! (SMCObject.CONTRACTOR.Trim().ToLower() == cc.Trim().ToLower()))
                {
                    SMCObject.ErrorMessage = "ID de contratista no coincide.";
                    importResult.Result = false;                        
                    importResult.ErrorMessage = "El nombre del archivo no corresponde a su contenido.";
                    Logs.Add("El codigo del contratista, no coinside con el encontrado en el nombre del archivo.");
                }




                DateTime EmitionDate;

                if(!DateTime.TryParseExact(SMCObject.EMISIONDT, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out EmitionDate))
                {
                    SMCObject.ErrorMessage = "Fecha de emisión incorrecta";
                    importResult.Result = false;
                    importResult.ErrorMessage = "El formato de contenido no es válido";
                    Logs.Add(SMCObject.ErrorMessage);
                }

                
                // importResult.Result is shared across lines, so once any line fails, this line
                // and every later one are recorded, whatever their own state.
                if (!importResult.Result)
                {
                    ErrorByLine.Add(count, Logs);
                }
                return SMCObject;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10202, "Error Mapping object", ex));
                // Any exception here, including a null field map from GetFileMap, drops the line.
                return null;
            }
        }

        /// <summary>
        /// Loads the field layout from an XML resource embedded in the assembly that defines
        /// SMCObject. It returns null on any failure, which makes MapSMCObject drop every line.
        /// </summary>
        private CSFileMap GetFileMap()
        {
            try
            {
                Stream mapFileStream = typeof(SMCObject).Assembly.GetManifestResourceStream("Meldelia.SynoVan.Application.ImportExport.Main.SMC.Schema.CDSchema.xml");
                StreamReader fileMapReader = new StreamReader(mapFileStream);
                string fileMapSerialized = fileMapReader.ReadToEnd();
                fileMapReader.Close();
                var fileMap = XmlObjectSerializer.DeserializeFromXml<CSFileMap>(fileMapSerialized);
                return fileMap;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10020, "Error loading FileMap", ex));
                return null;
            }
        }

        #endregion

        #region File Loading

        /// <summary>
        /// Runs the pre-import checks in order: file name, no pending SMCCD export schedule,
        /// clearing of stored export items, and then the existence of the file. Each failure sets
        /// the shared result to false and returns, and ImportStart then stops.
        /// </summary>
        private void LoadDocument()
        {
            try
            {
                // Validation of file Name
                if (!VerifyFileName())
                {
                    // messageError was set by VerifyFileName for this rejection, so the file-name
                    // log explains the reason.
                    WriteLogFiles.WriteLogFileName(messageError,path,this.op);
                    traceManager.TraceError(new PSException(10022, "File name format is not correct."));
                    importResult.Result = false;
                    importResult.ErrorMessage = "File name format is not correct.";
                    return;
                }

                // Here the concrete service types are resolved, while ImportObjects resolves the
                // interfaces.
                var imports = IoCFactory.Resolve<ExportScheduleService>().GetExportSchedules().Where(es => es.Type == ExportType.SMCCD);
                if (imports.Count() > 0)
                {
                    traceManager.TraceError(new PSException(10002, "Export Already in progress"));
                    importResult.Result = false;
                    importResult.ErrorMessage = "Export Already in progress";
                    return;
                }
                
                // Stored items are cleared only after the name and schedule checks pass, but
                // before the file's existence is checked.
                IoCFactory.Resolve<SMCCDExportItemService>().CleanItems();
                progress.Type = PSProgressType.Reading;
                UpdateProcess(0, "Reading the file");

                if (!File.Exists(path))
                {
                    traceManager.TraceError(new PSException(10001, "File Not Found"));
                    importResult.Result = false;
                    importResult.ErrorMessage = "File Not Found";
                    return;
                }
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10003, "Error Loading Document", ex));
                importResult.Result = false;
                importResult.ErrorMessage = "Error loading document.";
            }
        }

        /// <summary>
        /// File Name Format: [r_]cc_yyyyMMddHHmmss
        /// r: Reconnection, none = cutting
        /// cc: contractor code, 1-6 characters
        /// yyyyMMddHHmmss: file date and time
        /// </summary>
        /// <returns></returns>
        private bool VerifyFileName()
        {
            try
            {
                // Splits the name without its extension on '_'. For example,
                // "r_AB12_yyyyMMddHHmmss" is a reconnection with contractor AB12, and
                // "AB12_yyyyMMddHHmmss" is a cut.
                String[] val = Path.GetFileNameWithoutExtension(path).Split(new char[]{'_'});
                DateTime result;
                // Three or more parts are allowed only when the first part is "r".
                if (val.Count() > 2 && !val[0].Equals("r"))
                {
                    messageError = string.Format("El nombre del archivo contiene el caracter invalido: {0} ", val[0]);
                    return false;
                }
                isReconnection = val[0].Equals("r") ? true : false;
                // A name with too few parts, such as "AB12" alone or "r_AB12", makes an index out
                // of range in the next lines, and the catch below returns false.
                cc = isReconnection ? val[1] : val[0];

                if (!DateTime.TryParseExact(isReconnection ? val[2] : val[1], "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out result))
                {
                    messageError = string.Format("La fecha {0}, presente en el nombre del archivo no es válido.",cc);
                }

                // The contractor code must be 1 to 6 characters long; an empty part, as in
                // "_yyyyMMddHHmmss", fails here.
                if (cc.Length < 1 || cc.Length > 6)
                {
                    messageError = string.Format("El código de contratista {0}, presente en el nombre del archivo no es válido.", cc);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Thread Management

        /// <summary>
        /// Starts the worker thread at most once per instance. The result is available through
        /// GetResult once progress reports Completed.
        /// </summary>
        public void ImportFile()
        {
            if (!isRunning)
            {
                isRunning = true;
                importThread.Start();
            }
        }

        #endregion

        #region Import Commons

        public ImportResult GetResult()
        {
            return importResult;
        }

        /// <summary>
        /// Returns a clone taken under a lock on progress, so callers never hold the instance the
        /// worker thread keeps changing. After Dispose a fresh default progress is created.
        /// </summary>
        public IOProgress GetProgress()
        {
            if (progress == null)
            {
                SetDefaultProgress();
            }
            IOProgress copy = null;
            lock (progress)
            {
                copy = progress.Clone() as IOProgress;
            }
            return copy;
        }

        /// <summary>
        /// Sets the end date and the Completed state under locks on the objects that polling
        /// threads read. It then disposes the trace manager, so no stage may trace after this call.
        /// The final percentage is set to 60, not 100.
        /// </summary>
        private void FinishProcess()
        {
            // Closing the import process
            lock (importResult)
                importResult.EndDate = DateTime.Now;
            lock (progress)
                progress.Type = PSProgressType.Completed;
            traceManager.TraceInfo(Resources.Messages.Message_ImportProcessFinished, Resources.Messages.Message_ProcessEnd);
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
            UpdateProcess(60, Resources.Messages.Message_Finished);
        }

        #endregion

        #region Common IDisposable

        /// <summary>
        /// Waits for a running import to finish before releasing resources. The trace manager may
        /// already be disposed by FinishProcess, which the null check covers.
        /// </summary>
        public void Dispose()
        {
            if (importThread != null && importThread.IsAlive)
            {
                importThread.Join();
            }
            progress = null;
            importThread = null;
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Recreates a default progress if Dispose has cleared it. An empty message keeps the
        /// previous description and changes only the percentage.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            if (progress == null)
            {
                SetDefaultProgress();
            }
            if (progress != null)
            {
                if (!string.IsNullOrEmpty(message))
                    progress.ProcessDescription = message;
                progress.ActualPercent = actualPercent;
            }
        }

        #endregion

        #endregion
    }
}
