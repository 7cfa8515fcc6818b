/*
 * Imports sockets and their devices from the first sheet of an Excel 97-2003 workbook, read with
 * NPOI's HSSF classes, on a background task that the constructor starts. LoadDocument opens the
 * file and checks the header row. GetSocketDTO then turns each data row into a SocketDTO with one
 * device and checks that the devices exist. ValidOldDevice then checks the sockets named in a 15th
 * column. Each step runs only while importResult.Result is still true, and each reports failure by
 * setting Result to false with an ErrorMessage instead of throwing. Callers poll GetProgress and
 * read the shared importResult through GetResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;


namespace Meldelia.SynoVan.Application.ImportExport.Main.SMC
{
    class SDCImporter : IImporter, IDisposable
    {
        private StreamReader input;
        private string path;
        private string fileName;
        private bool isRunning;
        private IWorkbook file;
        private ISheet sheet;
        private ImportResult importResult = new ImportResult();
        private ITraceManager traceManager;
        private Task importTask;
        private IOProgress progress;
        /// <summary>
        /// Maps socket id to the text of cell 14 for rows that have more than 14 cells.
        /// GetSocketDTO fills it and ValidOldDevice reads only its keys.
        /// </summary>
        private Dictionary<string, string> OldDevice;

        public SDCImporter(string filePath)
        {
            path = filePath;
            fileName = Path.GetFileNameWithoutExtension(path);
            traceManager = TraceHelper.GetTraceManager(string.Format("ET927_{0}.xml", fileName), maximumFileSize:2000000, rolloverFileCount:2);
            importResult.importedObject = new PSImportExportType();
            importResult.SaveSocketDevice = true;
            importResult.FileType = "ET927Configuration";
            SetDefaultProgress();
            // The task starts once importResult and progress are set, so a run that ends at once is
            // not reset by them. Because importTask is already set, ImportFile never starts a second run.
            importTask = Task.Factory.StartNew(() => ImportStart());
        }

        private void SetDefaultProgress()
        {
            progress = new IOProgress
            {
                ActualPercent = 0,
                File = Path.GetFileName(path),
                FileType = "SDC",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Inactive
            };
        }

        /// <summary>
        /// Result is reset to true and importedObject replaced before the steps run, so each step's
        /// check sees only this run's errors. TotalItems is set only on the success path.
        /// </summary>
        private void ImportStart()
        {
            traceManager.TraceInfo("Reading file to import Process.", "Process Start");
            importResult.StartDate = DateTime.Now;
            importResult.Result = true;
            importResult.importedObject = new PSImportExportType();
            this.LoadDocument();
            if (importResult.Result)
            {
                this.GetSocketDTO();
            }
            if (importResult.Result)
            {
                this.ValidOldDevice();
            }
            if (!importResult.Result)
            {
                importResult.EndDate = DateTime.Now;
                progress.Type = PSProgressType.Finished;
                UpdateProcess(100, "Finished");
                return;
            }
            importResult.importedObject.TotalItems = importResult.importedObject.Sockets.Count;
            importResult.EndDate = DateTime.Now;
            progress.Type = PSProgressType.Finished;
            UpdateProcess(60, "Finished");
        }

        /// <summary>
        /// Sends every socket id in OldDevice to ISocketService and fails the import for each
        /// returned socket that has more than one device. When several fail, ErrorMessage names
        /// only the last. OldDevice is never null here, because GetSocketDTO assigns it before
        /// anything that can fail.
        /// </summary>
        private void ValidOldDevice()
        {
            if (this.OldDevice.Count == 0 || OldDevice == null)
            {
                return;
            }
            var socketId = new List<string>();
            socketId.AddRange(this.OldDevice.Keys);
            List<Socket> socketswd = IoCFactory.Resolve<ISocketService>().GetSocketsforImport(socketId);
            foreach (Socket item in socketswd)
            {
                if (item.SocketDevices.Count > 1)
                {
                    importResult.Result = false;
                    importResult.ErrorMessage = "More than one device is associated to socket " + item.SocketId ;
                }
            }
        }

        private void GetSocketDTO()
        {
            // step records how far the current row got, so the trace written by the catch block
            // shows where an exception arose.
            int step = 0;
            UpdateProcess(20, "Extracting file content");
            int i = 1;
            string NSE =string.Empty;
            string NOINS =string.Empty;
            string NCUENTA = string.Empty;
            string DESCRIPTION = string.Empty;
            string MARCA = string.Empty;
            string MODELO = string.Empty;
            IRow row = null;
            SocketDeviceDTO device = null;
            SocketDTO socket = null;

            List<Device> devices = new List<Device>();

            List<SocketDTO> socketsDTO = new List<SocketDTO>();
            OldDevice = new Dictionary<string, string>();
            List<string> duplicateDevices = new List<string>();

            try
            {
                step = 1;
                // Row 0 is the header checked by LoadDocument, so data starts at row 1. Reading
                // stops at the first missing row or the first row with fewer than 13 cells.
                row = sheet.GetRow(i);
                while (row != null && row.Cells.Count >= 13)
                {
                    // A row with missing or unreadable fields ends the method at once and skips
                    // the existence check below, so no socket from the file is added. GetValues
                    // has already recorded the failure.
                    if (GetValues(ref NSE, ref NOINS, ref NCUENTA, ref DESCRIPTION, ref MARCA, ref MODELO, row))
                    {
                        step = 2;
                        socket = new SocketDTO
                        {
                            SocketId = NSE,
                            UserDefinedFields = new UserDefinedFieldsDTO()
                        };

                        // A repeated socket id or device id fails the import, but the loop goes
                        // on, so later rows are still checked and ErrorMessage keeps the last
                        // duplicate found. Only the first row for each socket and each device is
                        // kept.
                        if (!socketsDTO.Exists((s) => { return s.SocketId == socket.SocketId; }))
                        {
                            step = 3;
                            // The device id is the noins value with four zeros in front: a cell
                            // value of 1234 gives "00001234".
                            device = new SocketDeviceDTO
                            {
                                Device = new DeviceDTO
                                {
                                    DeviceId = string.Format("0000{0}", NOINS)
                                },
                                StartDate = DateTime.Now
                            };
                            if (!duplicateDevices.Contains(device.Device.DeviceId))
                            {
                                step = 4;
                                socket.Description = DESCRIPTION;
                                socket.UserDefinedFields.UserDefined01 = NCUENTA;
                                socket.UserDefinedFields.UserDefined30 = socket.SocketId;
                                socket.UserDefinedFields.UserDefined31 = MARCA;
                                socket.UserDefinedFields.UserDefined32 = MODELO;
                                socket.Devices.Add(device);
                                socketsDTO.Add(socket);
                                duplicateDevices.Add(device.Device.DeviceId);

                                // Socket ids that reach this point are unique, so Add cannot meet
                                // a duplicate key.
                                if (row.Cells.Count > 14)
                                {
                                    this.OldDevice.Add(socket.SocketId, row.GetCell(14).NumericCellValue.ToString());
                                }
                            }
                            else
                            {
                                importResult.Result = false;
                                importResult.ErrorMessage = string.Format("There is more than one record for the Device {0} in file.", device.Device.DeviceId);
                            }
                        }
                        else
                        {
                            importResult.Result = false;
                            importResult.ErrorMessage = string.Format("There is more than one record for the Socket {0} in file.", socket.SocketId);
                        }
                        i++;
                        row = sheet.GetRow(i);
                    }
                    else
                    {
                        return;
                    }
                }

                // duplicateDevices now holds each kept device id once, one per socket. The import
                // fails unless the service returns exactly as many existing devices as there are
                // sockets. For example, three sockets with two found devices give a failure.
                devices.AddRange(IoCFactory.Resolve<IDeviceService>().GetDevicesExist(duplicateDevices));

                if(devices.Count < socketsDTO.Count || devices.Count != socketsDTO.Count )
                {
                    importResult.Result = false;
                    importResult.ErrorMessage = "One or more devices do not exist in synovan";
                }
                else
                {
                    foreach (var item in socketsDTO)
                    {
                        // Each socket takes its ClientId from the matching device. The device type
                        // string is parsed into PSDeviceType by member name or number; a string
                        // that matches no member throws into the catch below.
                        var cc = devices.Find(d => d.DeviceId == item.Devices[0].Device.DeviceId);
                        item.ClientId = cc.ClientId;
                        item.Devices[0].Device.DeviceType = (PSDeviceType)Enum.Parse(typeof(PSDeviceType), cc.DeviceTypeId);
                    }
                    importResult.importedObject.Sockets.AddRange(socketsDTO);
                } 
            } 
            catch (Exception ex)
            {
                // The exception text goes only to the trace. ErrorMessage keeps any earlier
                // message behind the fixed prefix.
                importResult.Result = false;
                importResult.ErrorMessage = string.Format("Error extracting file content. {0}", importResult.ErrorMessage);
                traceManager.TraceError(new PSException(10001, string.Format("Error extracting file content in Step {0}: {1}", step, ex)), "");
            }
        }

        /// <summary>
        /// Reads cells 6, 0 and 10 as numbers into nse, noins and nCuenta, and cells 1, 9 and 3 as
        /// text into marca, description and modelo. A 0 or empty text in any of them returns false
        /// and fails the import. Any exception while reading, such as a missing cell, is caught and
        /// reported the same way with its own message.
        /// </summary>
        private bool GetValues(ref string nse, ref string noins, ref string nCuenta, ref string description, ref string marca, ref string modelo, IRow row)
        {
            bool result = true;

            try
            {
                const string zero = "0";
                nse = row.GetCell(6).NumericCellValue.ToString();
                noins = row.GetCell(0).NumericCellValue.ToString();
                nCuenta = row.GetCell(10).NumericCellValue.ToString();
                marca = row.GetCell(1).StringCellValue.ToString();
                description = row.GetCell(9).StringCellValue.ToString();
                modelo = row.GetCell(3).StringCellValue.ToString();
                
                if (nse == zero || noins == zero || nCuenta == zero || marca == string.Empty ||
                    modelo == string.Empty || description == string.Empty)
                {
                    result = false;
                    importResult.Result = false;
                    importResult.ErrorMessage = string.Format("File import information is incomplete");
                }
            }
            catch
            {
                importResult.Result = false;
                importResult.ErrorMessage = string.Format("Error extracting file content - Invalid content in records.");
                return false;
            }
            return result;
        }

        /// <summary>
        /// Failures are recorded on importResult instead of thrown. The header row must exist and
        /// have 14 or 15 cells, otherwise the file is rejected as not matching the layout. sheet is
        /// kept for GetSocketDTO.
        /// </summary>
        private void LoadDocument()
        {
            try
            {
                this.UpdateProcess(10, "Reading the file");
                if (!File.Exists(this.path))
                {
                    this.traceManager.TraceError(new PSException(10001, "File Not Found"), "");
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "File Not Found";
                    return;
                }
                this.input = new StreamReader(this.path);
                this.file = new HSSFWorkbook(new POIFSFileSystem(this.input.BaseStream));
                this.sheet = this.file.GetSheetAt(0);

                IRow row = sheet.GetRow(0);
                if(row == null || row.Cells.Count > 15 || row.Cells.Count < 14)
                {
                    importResult.EndDate = DateTime.Now;
                    this.importResult.Result = false;
                    this.importResult.ErrorMessage = "El archivo no respeta la estructura";
                }
            }
            catch (Exception)
            {
                // The exception itself is neither traced nor kept, only a fixed message.
                importResult.EndDate = DateTime.Now;
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error reading the file";
            }
        }

        public void ImportFile()
        {
            if (this.isRunning || this.importTask != null)
            {
                return;
            }
            this.isRunning = true;
            this.importTask = Task.Factory.StartNew(new Action(this.ImportStart));
        }

        /// <summary>
        /// Returns the live result object, which the import task is still filling while it runs,
        /// and null after Dispose.
        /// </summary>
        public ImportResult GetResult()
        {
            return this.importResult;
        }

        /// <summary>
        /// Hands back a Clone of progress, taken under a lock on it, instead of the object that the
        /// import task keeps updating.
        /// </summary>
        public IOProgress GetProgress()
        {
            if (progress == null)
            {
                SetDefaultProgress();
            }
            IOProgress result;
            lock (this.progress)
            {
                result = (this.progress.Clone() as IOProgress);
            }
            return result;
        }

        /// <summary>
        /// Does not close the input StreamReader; POIFSFileSystem has already closed its stream
        /// once read, whether the read succeeded or not.
        /// </summary>
        public void Dispose()
        {
            // Dropping the reference to importTask does not stop a run still in progress.
            importResult = null;
            this.importTask = null;
            if (this.traceManager != null)
            {
                ((IDisposable)this.traceManager).Dispose();
                this.traceManager = null;
            }
        }

        /// <summary>
        /// A null or empty message keeps the previous description, while the percent is always
        /// replaced.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message)
        {
            if (this.progress == null)
            {
                SetDefaultProgress();
            }
            if (!string.IsNullOrEmpty(message))
            {
                this.progress.ProcessDescription = message;
            }
            this.progress.ActualPercent = actualPercent;
        }
    }
}
