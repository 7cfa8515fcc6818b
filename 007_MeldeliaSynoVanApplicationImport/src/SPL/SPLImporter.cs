/*
 * Imports an SPL spreadsheet, the first sheet of an .xls workbook, on a background thread and
 * turns each data row's total consumption into 15-minute load-profile readings for one device
 * channel. ImportFile starts the worker, which runs LoadDocument, ValidateHeader, ReadData and
 * SaveData in that order and calls FinishProcess before each return. A failed load or header check
 * stops the run through importResult.Result. ReadData builds the devices list that SaveData then
 * saves and logs. Callers poll GetProgress and GetResult, which return clones taken under a lock
 * on the shared objects, and Dispose waits for the worker to end.
 */
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Application.ImportExport.Main.Resources;
using Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL
{
    /// <summary>
    /// Each instance imports one file, once: its worker thread is created in the constructor, and a
    /// thread can only be started a single time.
    /// </summary>
    public class SPLImporter : IImporter
    {
        #region Members

        /// <summary>
        /// Outcome shared with callers. Result is set to true at the start of a run, and a failing
        /// load or header step sets it to false together with ErrorMessage.
        /// </summary>
        private ImportResult importResult = new ImportResult();
        /// <summary>
        /// Set by the first ImportFile call and never reset, so later calls do nothing.
        /// </summary>
        private bool running = false;
        private Thread importThread = null;
        private ITraceManager traceManager;
        private string path;
        /// <summary>
        /// Progress watched by callers; UpdateProcess, FinishProcess and GetProgress lock it while
        /// touching it.
        /// </summary>
        private IOProgress progress;
        /// <summary>
        /// input holds the open file stream, file the workbook that SPLHelper needs to read cell
        /// values, and sheet its first sheet; LoadDocument sets all three and FinishProcess clears
        /// them.
        /// </summary>
        private StreamReader input;
        private IWorkbook file;
        private ISheet sheet;
        /// <summary>
        /// One SPLDevice per distinct device id, in first-seen order; ReadData fills it and
        /// SaveData consumes it.
        /// </summary>
        private List<SPLDevice> devices;
        #endregion

        #region Constructor

        /// <summary>
        /// Only prepares the import: nothing is read from the file until ImportFile starts the
        /// thread.
        /// </summary>
        public SPLImporter(string filePath)
        {
            this.path = filePath;
            string fileName = Path.GetFileNameWithoutExtension(path);
            this.traceManager = TraceHelper.GetTraceManager("ImportCollector_Trail.xml", 2000000, 2);
            this.importThread = new Thread(new ThreadStart(ImportStart));
            this.importResult.importedObject = new PSImportExportType();
            // Must be set before SetDefaultProgress, which copies FileType into the new progress.
            this.importResult.FileType = "SPL";
            this.SetDefaultProgress();

        }

        #endregion

        #region IImporter Implementation


        /// <summary>
        /// Blocks until a running import finishes, then drops the workbook references and disposes
        /// the trace manager unless FinishProcess already did and left it null.
        /// </summary>
        public void Dispose()
        {
            if (importThread != null && importThread.IsAlive)
            {
                importThread.Join();
            }
            if (sheet != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet);
                sheet = null;
            }
            if (file != null)
            {
                file = null;
            }
            if (input != null)
            {
                input = null;
            }

            importThread = null;
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
        }

        /// <summary>
        /// This method returns the progress of the operation.
        /// </summary>
        /// <returns>Return a copy of the class where the progress of the operation is stored.</returns>
        public IOProgress GetProgress()
        {
            // A default progress is created if none exists, so there is an object to lock and
            // clone; the clone keeps the caller from holding the live object that the worker keeps
            // updating.
            IOProgress copy = null;
            if (this.progress == null)
            {
                SetDefaultProgress();
            }
            lock (this.progress)
            {
                copy = this.progress.Clone() as IOProgress;
            }
            return copy;          
        }

        /// <summary>
        /// This method return the result of the import operation.
        /// </summary>
        /// <returns></returns>
        public ImportResult GetResult()
        {
            // Cloned under the same lock that FinishProcess takes when it stamps EndDate.
            ImportResult copy = null;
            lock (this.importResult)
            {
                copy = this.importResult.Clone() as ImportResult;
            }

            return copy;   
        }

        /// <summary>
        /// This method starts importing the document in a different thread 
        /// to leave the UI free. 
        /// </summary>
        public void ImportFile()
        {
            // Repeated calls are harmless because of the running flag; calling Thread.Start a
            // second time on the same thread would throw.
            if (!running)
            {
                running = true;
                this.importThread.Start();
            }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Start the import method in a thread in order to left the UI freem
        /// and update the progress for use as a watcher.
        /// </summary>
        private void ImportStart()
        {
            this.traceManager.TraceInfo(Messages.Message_StartSPLImportProcess, Messages.Message_ProcessStart);
            this.traceManager.TraceInfo("Filetype: ftxls", Messages.Message_ProcessStart);

            this.importResult.StartDate = DateTime.Now;
            // Set to true so that only a failing step decides the outcome of this run.
            this.importResult.Result = true;
            // The order matters: ValidateHeader reads the sheet that LoadDocument opens, and
            // SaveData works on the devices that ReadData builds.
            LoadDocument();
            if (!this.importResult.Result)
            {
                FinishProcess();
                return;
            }
            ValidateHeader();
            if (!this.importResult.Result)
            {
                FinishProcess();
                return;
            }
            // ReadData and SaveData never set Result; their problems are recorded on each device,
            // so the check after SaveData cannot fail on their account.
            ReadData();
            SaveData();
            if (!this.importResult.Result)
            {
                FinishProcess();
                return;
            }
            FinishProcess();           
        }

        private void SaveData()
        {
            int actualPerc = 70;
            // 25 / devices.Count is integer division before the float conversion: with 3 devices
            // each step is 8, so saving progress ends at 94 until FinishProcess sets 100.
            float percEachDevice = devices.Count > 0 ? 25 / devices.Count : 0;
            traceManager.TraceInfo("Saving data.", "");
            foreach (SPLDevice device in devices)
            {
                actualPerc += (int)percEachDevice;
                UpdateProcess(actualPerc, "Saving data.");
                // A failure on any row of a device keeps the whole device from being saved, even
                // if its other channels already produced readings.
                if (device.Pass)
                {
                    if (device.DoesChannelsMatch())
                    {
                        device.SaveReadings();
                    }
                    else
                    {
                        device.Error = string.Format("No was found record for the Channel N° ({0}) configured in the Device."
                            , device.FirstChannelNotFound());
                    }
                }
                // Every device reaches SaveLog with the import file path, whether or not it passed
                // or was saved.
                device.SaveLog(this.path);
            }
        }

        /// <summary>
        /// Row 0 must hold the expected header texts in cells 0 to 4, compared exactly with
        /// string.Equals; the first mismatch decides the result.
        /// </summary>
        private void ValidateHeader()
        {
            bool isValidHeader = true;
            UpdateProcess(10, "Validating header.");
            this.traceManager.TraceInfo("Validating Header.", "");
            try
            {
                if (!sheet.GetRow(0).GetCell(0).StringCellValue.Equals(SPLHeader.Device))
                {
                    isValidHeader = false;
                }
                else if (!sheet.GetRow(0).GetCell(1).StringCellValue.Equals(SPLHeader.Channel))
                {
                    isValidHeader = false;
                }
                else if (!sheet.GetRow(0).GetCell(2).StringCellValue.Equals(SPLHeader.InitialDate))
                {
                    isValidHeader = false;
                }
                else if (!sheet.GetRow(0).GetCell(3).StringCellValue.Equals(SPLHeader.FinalDate))
                {
                    isValidHeader = false;
                }
                else if (!sheet.GetRow(0).GetCell(4).StringCellValue.Equals(SPLHeader.Consumption))
                {
                    isValidHeader = false;
                }
            }
            catch (Exception)
            {
                isValidHeader = false;
            }
            if (!isValidHeader)
            {
                this.traceManager.TraceError(new PSException(10004, "Invalid Format Header"), "");
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Invalid Format Header"; 
            }
        }

        /// <summary>
        /// Walks the data rows below the header and stops at the first gap in row numbers or the
        /// first completely empty row, so anything further down is ignored. Each row runs through
        /// the checks in order, and the first failure marks its device as failed so that the
        /// device's later rows are skipped. A row that passes every check generates readings for
        /// its channel.
        /// </summary>
        private void ReadData()
        {
            this.devices = new List<SPLDevice>();
            bool isBlankRow = true;
            int actualPerc = 10;
            int actualRow = 0;
            // Integer division again: with LastRowNum 7 each row adds 8, so reading progress runs
            // from 10 to 66.
            float percEachReadRow = sheet.LastRowNum > 0 ? 60 / sheet.LastRowNum : 0;
            SPLDevice actualDevice;
            //Recorrer fila
            this.traceManager.TraceInfo("Reading data into the file.", "");
            foreach (IRow row in sheet)
            {
                // Skips the header row, which ValidateHeader has already checked.
                if (!sheet.GetRow(0).Equals(row))
                {
                    // actualRow starts at 0, so the first data row must be row 1 and each later
                    // row must directly follow the previous one. For example, rows 1, 2 and 4 stop
                    // the loop after row 2.
                    if (actualRow != row.RowNum - 1 || SPLHelper.IsRowClompleteEmpty(row, file))
                    {
                        break;
                    }
                    actualRow = row.RowNum;
                    actualPerc += (int)percEachReadRow;
                    UpdateProcess(actualPerc, "Reading data into the file");
                    // Cleared for each row; the blank-cell check below may set it again.
                    isBlankRow = false;
                    string deviceId = SPLHelper.GetCellValue(row.GetCell(0), file);                  
                    // Each device id gets its own trace file for that device's row errors.
                    ITraceManager deviceTrace = TraceHelper.GetTraceManager
                        (string.Format("ImportCollector_SPL_{0}_Trail.xml", deviceId), 2000000, 2);
                    // Rows with the same device id are merged into one SPLDevice, one row per
                    // channel.
                    actualDevice = devices.Find(x => x.DeviceId == deviceId);

                    if (actualDevice == null)
                    {
                        actualDevice = new SPLDevice(deviceId);
                        devices.Add(actualDevice);
                        // A device can already be failing right after construction. That case is
                        // reported once, as not defined in the database, and its later rows are
                        // skipped by the check in the else branch.
                        if (!actualDevice.Pass)
                        {
                            deviceTrace.TraceError(new PSException(50001, "The Device is not defined in database"), "");
                            actualDevice.Error = "The Device is not defined in database";
                            actualDevice.EndDate = DateTime.Now;
                            continue;
                        }
                    }
                    else
                    {
                        if (!actualDevice.Pass)
                        {
                            continue;
                        }
                    }
                    foreach (ICell cell in row.Cells)
                    {
                        string value = SPLHelper.GetCellValue(cell, file);
                        // The first empty cell fails the whole device, not just this row.
                        if (string.IsNullOrEmpty(value))
                        {
                            deviceTrace.TraceError(new PSException(50002, "Blank fields"), "");
                            actualDevice.Error = "Blank fields were found in the register";
                            actualDevice.Pass = false;
                            isBlankRow = true;
                            break;
                        }
                    }
                    if (isBlankRow)
                    {
                        actualDevice.EndDate = DateTime.Now;
                        continue;
                    }
                    short channelNo = 0;
                    try
                    {
                        // A non-numeric channel cell throws and fails the device; a fractional
                        // value is truncated by the short cast, so 2.9 becomes channel 2.
                        channelNo = (short)row.GetCell(1).NumericCellValue;
                    }
                    catch
                    {
                        deviceTrace.TraceError(new PSException(50003, "Channel value has not a valid format."), "");
                        actualDevice.Error = "Channel value has not a valid format.";
                        actualDevice.Pass = false;
                        actualDevice.EndDate = DateTime.Now;
                        continue;
                    }
                    // A repeated channel for the same device is skipped without error; only the
                    // first row for each channel counts.
                    if (actualDevice.Channels.Contains(channelNo))
                    {
                        actualDevice.EndDate = DateTime.Now;
                        continue;
                    }
                    // Channels is what AddChannel has collected from the file so far; a channel
                    // missing from RealChannels fails the device.
                    if (!actualDevice.RealChannels.Contains(channelNo))
                    {
                        deviceTrace.TraceError(new PSException(50004
                            , string.Format("Channel N° ({0}) is not configured in the Device.", channelNo)), "");
                        actualDevice.Error = string.Format("Channel N° ({0}) is not configured in the Device.", channelNo);
                        actualDevice.Pass = false;
                        actualDevice.EndDate = DateTime.Now;
                        continue;
                    }
                    // Added before the date check, so a channel whose dates fail still counts as
                    // seen.
                    actualDevice.AddChannel(channelNo);
                    if (!ValidateDates(actualDevice, row.GetCell(2), row.GetCell(3), deviceTrace))
                    {
                        actualDevice.EndDate = DateTime.Now;
                        continue;
                    }
                    double consumption = 0;
                    try
                    {
                        // A non-numeric consumption cell throws here and fails the device after
                        // its channel was already recorded.
                        consumption = (double)row.GetCell(4).NumericCellValue;
                    }
                    catch
                    {

                        deviceTrace.TraceError(new PSException(50005
                            , string.Format("Consumption value for Channel N° ({0}) has not a valid format."
                            , channelNo)), "");
                        actualDevice.Error = string.Format("Consumption value for Channel N° ({0}) has not a valid format."
                            , channelNo);
                        actualDevice.Pass = false;
                        actualDevice.EndDate = DateTime.Now;
                        continue;
                    }
                    GenerateReadings(actualDevice, channelNo, deviceTrace, consumption);
                    // EndDate is stamped after every row of a device, passed or failed, so it ends
                    // up at the time of its last row.
                    actualDevice.EndDate = DateTime.Now;
                }
            }

        }

        /// <summary>
        /// Spreads a row's consumption evenly over the device's days, then over the 48
        /// quarter-hours from 18:00 to 06:00 of each day; daytime quarter-hours get zero readings.
        /// For example, 960 over 10 days is 96 a day and 2 per interval. The loop runs from
        /// InitialDate up to, but not including, FinalDate, and produces nothing when
        /// GetReadingDetailId returns 0.
        /// </summary>
        private void GenerateReadings(SPLDevice actualDevice, short channelNo, ITraceManager deviceTrace, double consumption)
        {
            double consumptionDay = consumption / actualDevice.DaysOfConsumption;
            double consumptionInterval = consumptionDay / 48;
            DateTime readingInterval = actualDevice.InitialDate.Value;

            int readingDetailId = actualDevice.GetReadingDetailId(channelNo);
            if (readingDetailId != 0)
            {
                deviceTrace.TraceInfo(string.Format("Total days of consumption for Channel N° ({0}): {1}."
                        , channelNo, actualDevice.DaysOfConsumption), "");
                deviceTrace.TraceInfo(string.Format("Consumption by day for Channel N° ({0}): {1}."
                        , channelNo, consumptionDay), "");
                deviceTrace.TraceInfo(string.Format("Consumption by interval for Channel N° ({0}): {1}."
                        , channelNo, consumptionInterval), "");
                while (readingInterval < actualDevice.FinalDate.Value)
                {
                    // DateId is the date as a yyyyMMdd integer and TimeId the minutes since
                    // midnight (18:15 gives 1095); UTCDateTime subtracts the device's TimeOffset
                    // in hours.
                    var reading = new Domain.MainModule.Entities.LoadProfileReading()
                    {
                        DateTime = readingInterval,
                        DateId = Convert.ToInt32(readingInterval.ToString("yyyyMMdd")),
                        DstFlag = false,
                        ReadingDetailId = readingDetailId,
                        TimeId = (short)(readingInterval.Hour * 60 + readingInterval.Minute),
                        UTCDateTime = readingInterval.AddHours(-actualDevice.TimeOffset)
                    };

                    if (readingInterval.Hour < 6 || readingInterval.Hour >= 18)
                    {
                        // Four times the quarter-hour usage is the equivalent hourly rate: 2 per
                        // interval gives Demand 8.
                        reading.Demand = consumptionInterval * 4;
                        reading.RawData = consumptionInterval / 1;
                        reading.UsageData = consumptionInterval;
                        reading.ReadVal = consumptionInterval / 1;
                    }
                    else
                    {
                        reading.Demand = 0;
                        reading.RawData = 0;
                        reading.UsageData = 0;
                        reading.ReadVal = 0;
                    }
                    actualDevice.AddReading(reading);
                    readingInterval = readingInterval.AddMinutes(15);
                }
                deviceTrace.TraceInfo(string.Format("Readings for Channel N° ({0}) calculated successfully.", channelNo), "");
            }
        }

        /// <summary>
        /// The first passing row of a device sets its InitialDate and FinalDate without time of
        /// day, and every later channel must carry the same dates according to ValidateEqualDates.
        /// A cell that cannot be read as a date fails the device.
        /// </summary>
        private bool ValidateDates(SPLDevice actualDevice, ICell iniDate, ICell endDate, ITraceManager deviceTrace)
        {
            DateTime? initialDate, finalDate;
            try
            {
                initialDate = iniDate.DateCellValue;
                finalDate = endDate.DateCellValue;
            }
            catch
            {
                deviceTrace.TraceError(new PSException(50006, "Unrecognized field date format"), "");
                actualDevice.Error = "Unrecognized Initial/Final date field format";
                actualDevice.Pass = false;
                return false;
            }

            if (!actualDevice.InitialDate.HasValue)
            {                
                // A null read back right after this assignment is reported as a conflict with the
                // device's last read date.
                actualDevice.InitialDate = initialDate.Value.Date;
                if (!actualDevice.InitialDate.HasValue)
                {
                    deviceTrace.TraceError(new PSException(50007, string.Format("Inconsistent with the Last read date ({0})."
                    , actualDevice.LastRead.Value.ToString("MM/dd/yyyy"))), "");
                    actualDevice.Error = "The initial date must be after or equal than the Last Read date.";
                    actualDevice.Pass = false;
                    return false;
                }
                actualDevice.FinalDate = finalDate.Value.Date;

                // Likewise, a null FinalDate after assignment is reported as a final date not
                // later than the initial date.
                if (!actualDevice.FinalDate.HasValue)
                {
                    deviceTrace.TraceError(
                        new PSException(50008, "Initial and Final dates inconsistent."), "");
                    actualDevice.Error = "The initial date must be earlier than the end date.";
                    actualDevice.Pass = false;
                    return false;
                }
            }
            else if (!actualDevice.ValidateEqualDates(initialDate.Value.Date, finalDate.Value.Date))
            {
                deviceTrace.TraceError(new PSException(50009, "Dates do not match"), "");
                // Channels already includes the current channel here, because AddChannel ran
                // before ValidateDates was called.
                actualDevice.Error = string.Format("Initial or Final date for Channel N° ({0}) and Channel N° ({1}) do not match."
                    , actualDevice.Channels.First(), actualDevice.Channels.Last());
                actualDevice.Pass = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method loads the file in a StreamReader and HSSFWorkbook, to read in later steps.
        /// </summary>
        private void LoadDocument()
        {
            // Checks that the file exists and that its name is 12 characters before an .xls
            // extension, made of a spl_ prefix (any case) followed by an MMddyyyy date. It then
            // opens the file as an HSSF workbook and takes its first sheet. A missing file returns
            // before loading; a bad name sets Result to false, but loading still runs, and
            // ImportStart stops right after.
            DateTime fileDate = DateTime.Now;
            // Padded so that a name shorter than 12 characters fails the name check below instead of
            // throwing on this thread, where nothing would catch it.
            string filePrefix = Path.GetFileName(path).PadRight(12).Substring(0, 4);
            string dateStr = Path.GetFileName(path).PadRight(12).Substring(4, 8);
            string fileName = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            traceManager.TraceInfo(string.Format("Checking Document {0}.", fileName), "");
            // Marks the run as an import before the first progress update.
            progress.Type = PSProgressType.Import;
            UpdateProcess(0, "Reading the file");
            if (!File.Exists(path))
            {
                traceManager.TraceError(new PSException(10001, "File Not Found"), "");
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "File Not Found";
                return;
            }
            traceManager.TraceInfo("Checking file name.", "");
            if (fileName.Length != 12 || !extension.ToLower().Equals(".xls") ||
                !filePrefix.ToLower().Equals("spl_") || !DateTime.TryParseExact(dateStr, "MMddyyyy", null, DateTimeStyles.None, out fileDate))
            {
                traceManager.TraceError(new PSException(10003, "File name has not valid format"), "");
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "File name has not valid format";
            }
            try
            {
                input = new StreamReader(path);
                // POIFSFileSystem reads the binary .xls container that HSSFWorkbook parses; any
                // failure opening or parsing is caught below and ends the run.
                file = new HSSFWorkbook(new POIFSFileSystem(input.BaseStream));
                sheet = file.GetSheetAt(0);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10002, "Error loading file", ex), "");
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error loading file.";
            }
        }

        /// <summary>
        /// This method makes all the process that should be done when the
        /// import process end.
        /// </summary>
        private void FinishProcess()
        {
            // Stamps EndDate, marks the progress Finished, disposes the trace manager and leaves
            // it null so that Dispose skips it, and drops the workbook references.
            lock (this.importResult)
            {
                this.importResult.EndDate = DateTime.Now;
            }
            lock (this.progress)
            {
                progress.Type = PSProgressType.Finished;
            }
            this.traceManager.TraceInfo(Messages.Message_EndSPLImportProcess, Messages.Message_ProcessEnd);
            if (sheet != null)
            {
                sheet = null;
            }

            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }

            if (file != null)
            {
                file = null;
            }
            if (input != null)
            {
                input = null;
            }
            // Still works after the cleanup above because progress is never cleared.
            UpdateProcess(100, Messages.Message_Finished);
        }

        /// <summary>
        /// This method sets the progress of the operation.
        /// </summary>
        private void SetDefaultProgress()
        {
            // ProcessId is a new Guid each time this runs, so recreating the progress gives it a
            // new identity.
            this.progress = new IOProgress
            {
                ActualPercent = 0,
                File = Path.GetFileName(path),
                FileType = this.importResult.FileType,
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Unknown
            };
        }

        /// <summary>
        /// This method make a safe update of the progress of the operation
        /// for not getting multitask problems.
        /// </summary>
        /// <param name="actualPercent"></param>
        /// <param name="message"></param>
        private void UpdateProcess(int actualPercent, string message)
        {
            // A null or empty message keeps the previous description and changes only the
            // percentage.
            if (progress != null)
            {
                lock (this.progress)
                {
                    if (!String.IsNullOrEmpty(message))
                    {
                        progress.ProcessDescription = message;
                    }
                    progress.ActualPercent = actualPercent;
                }
            }
        }
        #endregion
    }
}
