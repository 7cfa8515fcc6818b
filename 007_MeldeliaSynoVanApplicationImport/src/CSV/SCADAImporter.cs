/*
 * Imports a semicolon-separated SCADA load-profile file on a background thread. Each line whose
 * first field does not parse as a dd/MM/yyyy HH:mm date starts a new device, and each dated line
 * after it adds a kWhD and a kWhR reading to that device. Devices and channels are checked as they
 * are met, and each device's readings are then trimmed against its last stored read and traced to
 * a per-device file. Per-device outcomes gather in resultList and are stored as import logs at the
 * end. Callers start the import once with ImportFile, poll GetProgress, read GetResult, and
 * Dispose waits for the worker.
 */
using System;
using System.IO;
using System.Data.OleDb;

namespace Meldelia.SynoVan.Application.ImportExport.Main.CSV
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using Meldelia.SynoVan.Application.ImportExport.Core;
    using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
    using Meldelia.SynoVan.Application.ImportExport.Main.CSV.SCADA.Helper;
    using Meldelia.SynoVan.Domain.MainModule;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Domain.MainModule.ImportExport;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;

    /// <summary>
    /// SCADAImporter class.
    /// </summary>
    public class SCADAImporter : IImporter, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Index of the file line currently being mapped by MapLPIntervals.
        /// </summary>
        private int line;
        /// <summary>
        /// Reset to true for each new device. Set to false when the device id fails verification,
        /// so that device's channel checks are skipped.
        /// </summary>
        private bool existDeviceFlag = true;
        /// <summary>
        /// Shared "current" outcome, replaced by ValidSCADAInformation, LogInfoLastReadDateTime and
        /// ImportMassMemoryFile. Whatever it holds last also receives the elapsed time in
        /// ImportMassMemoryFile.
        /// </summary>
        private SCADAResult result;
        private DateTime fieldStartDate;
        /// <summary>
        /// Every per-device outcome, success or error. ImportErrorSection turns each one into an
        /// ImportLog.
        /// </summary>
        private List<SCADAResult> resultList = new List<SCADAResult>();
        private ImportResult importResult = new ImportResult();
        private SCADAValidation verify = new SCADAValidation();
        private bool running;
        private Thread importThread;
        private ITraceManager traceManager;
        private ITraceManager traceManagerDevice;
        private string path;
        /// <summary>
        /// Lines of the input file. It stays null when LoadDocument cannot read the file.
        /// </summary>
        private string[] filedata;
        /// <summary>
        /// Filled in the same order as devicesList. Index i in one matches index i in the other,
        /// and ImportMassMemoryFile relies on this.
        /// </summary>
        private List<string> devicesinCSV;
        private IOProgress progress;
        /// <summary>
        /// Time zone text of the last device found in the database. A device not found there keeps
        /// the previous device's value, or the empty string before any device is found.
        /// </summary>
        private string currentDeviceTimeZone = string.Empty;
        private int daysBefore;
        private int daysAfter;
        private int holesInserType;
        private DateTime dateRegEvent;
        private int daysRegEvent;
        private List<LastRead> lastRead;
        private List<DeviceDTO> devicesList;
        /// <summary>
        /// Raised when a device or channel check fails. The next reading built marks its device
        /// "BAD" and clears this flag again.
        /// </summary>
        private bool badReadingOrDevice;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Prepares the worker thread and a default progress, but does not start the thread.
        /// ImportFile starts it.
        /// </summary>
        public SCADAImporter(string filePath)
        {
            path = filePath;
            Path.GetFileNameWithoutExtension(path);
            // Main import trace. FinishProcess or Dispose disposes it, whichever runs first.
            traceManager = TraceHelper.GetTraceManager("ImportCollector_Trail.xml");
            importThread = new Thread(ImportStart);
            this.importResult.importedObject = new PSImportExportType();
            this.importResult.FileType = "SCADA";
            this.SetDefaultProgress();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to get the results of the process.
        /// </summary>
        /// <returns>ImportResult object.</returns>
        public ImportResult GetResult()
        {
            return this.importResult;
        }

        /// <summary>
        /// Method to get the process progress.
        /// </summary>
        /// <returns>IOProgress object.</returns>
        public IOProgress GetProgress()
        {
            // Returns a copy made by Clone under a lock on the progress object. FinishProcess also
            // takes this lock while it changes the progress type.
            IOProgress psprogress = null;
            if (this.progress == null)
            {
                this.SetDefaultProgress();
            }

            lock (this.progress)
            {
                psprogress = this.progress.Clone() as IOProgress;
            }

            return psprogress;
        }

        public void Dispose()
        {
            // Blocks until a running import has finished, so the trace manager is not disposed
            // while the worker still uses it.
            if (this.importThread != null && this.importThread.IsAlive)
            {
                this.importThread.Join();
            }
            this.importThread = null;
            if (this.traceManager != null)
            {
                this.traceManager.Dispose();
                this.traceManager = null;
            }
        }

        /// <summary>
        /// Method to start the import.
        /// </summary>
        public void ImportFile()
        {
            // The running flag is never reset, so only the first call starts the thread. A Thread
            // cannot be started twice anyway.
            if (!this.running)
            {
                this.running = true;
                this.importThread.Start();
            }
        }

        private void SetDefaultProgress()
        {
            this.progress = new IOProgress
                                {
                                    ActualPercent = 0,
                                    File = Path.GetFileName(this.path),
                                    FileType = "SCADA",
                                    ProcessDescription = "Starting",
                                    ProcessId = Guid.NewGuid(),
                                    TotalPercentage = 100,
                                    Type = PSProgressType.Irm
                                };
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Worker thread body. The steps run in a fixed order: load lines, map and trim readings,
        /// read settings, then write logs. On an exception, logs are still written, with a generic
        /// error message.
        /// </summary>
        private void ImportStart()
        {
            try
            {
                this.traceManager.TraceInfo(Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_SCADAImport_ProcessStart, Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_ProcessStart);
                this.traceManager.TraceInfo("Filetype: ftCSV, ftXlsLP", Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_ProcessStart);
                this.LoadDocument();
                this.importResult.StartDate = DateTime.Now;
                this.importResult.Result = true;
                this.importResult.FolderResult = true;
                this.progress.FileType = "SCADA";
                this.ImportingData();
                this.GetSettingsPR();
                this.ImportErrorSection();
            }
            catch (Exception)
            {
                this.importResult.Result = false;
                this.importResult.FolderResult = false;
                this.importResult.ErrorMessage = "Error importing file.";
                this.ImportErrorSection();
            }

            // If any readings remain, Result is set back to true here, even when an earlier step
            // marked the import as failed.
            this.importResult.importedObject.TotalItems = this.importResult.importedObject.Readings.Count;
            if (this.importResult.importedObject.TotalItems > 0)
            {
                this.importResult.Result = true;
            }

            this.FinishProcess(false, true);
        }

        /// <summary>
        /// Maps every line into readings and devices, then filters each device against its last
        /// stored read.
        /// </summary>
        private void ImportingData()
        {
            this.progress.Type = PSProgressType.Treatment;
            this.UpdateProcess(5, "Importing data from file");
            this.devicesinCSV = new List<string>();
            this.devicesList = new List<DeviceDTO>();
            // If MapLPIntervals returns null, AddRange throws, and the catch in ImportStart
            // reports the failure.
            this.importResult.importedObject.Readings.AddRange(this.MapLPIntervals(this.filedata, ref this.devicesinCSV, ref this.devicesList));
            this.importResult.importedObject.Devices.AddRange(this.devicesList);

            this.ImportMassMemoryFile();
        }

        /// <summary>
        /// Looks up the last stored read for every device in the file, then checks and traces each
        /// device in file order. A device that passes adds a success entry to resultList.
        /// </summary>
        private void ImportMassMemoryFile()
        {
            DateTime startDate = DateTime.Now;
            bool isImport = true;
            bool flagcatch = false;
            LastRead lrDB = new LastRead();
            if (isImport)
            {
                this.lastRead = IoCFactory.Resolve<ILastReadService>().GetDevicesLastRead(this.devicesinCSV);
                // With no readings at all, the file is flagged as failed only when no device was
                // found either. An earlier error message is kept instead of "No readings to
                // import".
                if (this.importResult.importedObject.Readings.Count > 0)
                {
                    try
                    {
                        for (int i = 0; i < this.devicesinCSV.Count; i++)
                        {
                            if (this.TrailfileDevice(flagcatch, startDate, lrDB, i))
                            {
                                this.result = new SCADAResult();
                                this.result.Device = this.devicesList[i].DeviceId;
                                this.result.ErrorMessage = string.Empty;
                                this.result.Status = true;
                                this.resultList.Add(this.result);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.importResult.Result = false;
                        this.importResult.FolderResult = false;
                        this.importResult.ErrorMessage = Convert.ToString(e);
                    }
                }
                else if (this.importResult.importedObject.Devices.Count == 0)
                {
                    this.importResult.Result = false;
                    this.importResult.FolderResult = false;
                    if (this.importResult.ErrorMessage == string.Empty)
                    {
                        this.importResult.ErrorMessage = "No readings to import";
                    }
                }
            }

            this.result.TimeEllapsed = (DateTime.Now - startDate).TotalSeconds;
            this.traceManagerDevice.TraceInfo(string.Format("Mapping LP Intervals Done, Time Ellapsed {0}s", this.result.TimeEllapsed), "Process End");
        }

        /// <summary>
        /// Returns true only when the device has readings, is not flagged "BAD", and has some
        /// interval later than its last stored read. Any readings at or before that read are
        /// removed first.
        /// </summary>
        private bool TrailfileDevice(bool flagcatch, DateTime startDate, LastRead lastReadDB, int i)
        {
            int j;
            // Closes out the previous device's trail. If that throws, for instance because no
            // device trace is open yet, the catch opens this device's trace instead and flagcatch
            // stops it from being opened a second time.
            try
            {
                this.result.TimeEllapsed = (DateTime.Now - startDate).TotalSeconds;
                this.fieldStartDate = startDate;
                this.FinishProcess(true, false);
                flagcatch = false;
            }
            catch
            {
                this.traceManagerDevice = TraceHelper.GetTraceManager(string.Format("IMPORTCOLLECTOR_CSV_{0}_Trail.xml", this.devicesList[i].DeviceId));
                flagcatch = true;
            }

            if (!flagcatch)
            {
                this.traceManagerDevice = TraceHelper.GetTraceManager(string.Format("IMPORTCOLLECTOR_CSV_{0}_Trail.xml", this.devicesList[i].DeviceId));
            }

            this.traceManagerDevice.TraceInfo(" ");
            this.traceManagerDevice.TraceInfo(Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_StartingImportProcess);
            this.traceManagerDevice.TraceInfo(" ");
            this.traceManagerDevice.TraceInfo("Import Date: " + DateTime.Now.ToString());
            this.traceManagerDevice.TraceInfo("B3         : " + this.devicesList[i].DeviceId);
            this.traceManagerDevice.TraceInfo(string.Format("{0,-26}{1,-14}{2,-10}", "Element    :", "kWhD", "kWhR"));
            this.traceManagerDevice.TraceInfo(" ");
            lastReadDB =
                this.lastRead.Find(s => s.DeviceId == this.devicesList[i].DeviceId);
            if (this.devicesList[i].Readings.Count == 0)
            {
                return false;
            }

            // All readings of a device share one DeviceDTO, so the first reading's flag stands for
            // the whole device. A "BAD" device has every one of its readings dropped from the
            // import result.
            if (this.devicesList[i].Readings[0].Device.Flag == "BAD")
            {
                this.importResult.importedObject.Readings = this.importResult.importedObject.Readings.FindAll(c => c.Device.DeviceId != this.devicesList[i].DeviceId);
                this.importResult.Result = false;
                this.importResult.FolderResult = false;
                this.importResult.ErrorMessage = "Error importing file.";

                return false;
            }

            // The device's newest reading is not after its last stored read, so nothing new is
            // left to import.
            if (lastReadDB.DateTime >= this.devicesList[i].Readings[this.devicesList[i].Readings.Count - 1].ReadingDate)
            {
                this.LogInfoLastReadDateTime(i, lastReadDB);

                return false;
            }

            this.BarridoDatos(i, lastReadDB);

            // Readings go in pairs per dated line, kWhD at even indexes and kWhR at the next
            // index. The loop steps by two and prints one row per interval.
            for (j = 0; j < this.devicesList[i].Readings.Count; j++,j++)
            {
                this.traceManagerDevice.TraceInfo(string.Format("{0,-26}{1,-14}{2,-10}", this.devicesList[i].Readings[j].ReadingDate, this.devicesList[i].Readings[j].Usage, this.devicesList[i].Readings[j + 1].Usage,string.Empty));
            }

            return true;
        }

        /// <summary>
        /// Removes this device's readings up to the latest date that is at or before its last
        /// stored read. The removal happens in both the combined result and the device's own list.
        /// Example: with a last read at 00:30 and intervals at 00:15, 00:30 and 00:45, both pairs
        /// at 00:15 and 00:30 go, and 00:45 stays.
        /// </summary>
        private void BarridoDatos(int i, LastRead lastReadDB)
        {
            List<DateTime> datetime =
                this.devicesList[i].Readings.Where(x => x.ReadingDate <= lastReadDB.DateTime).Select(x => x.ReadingDate)
                    .ToList();
            if (datetime.Count != 0)
            {
                this.importResult.importedObject.Readings.RemoveAll(
                    c => c.Device.DeviceId == this.devicesList[i].DeviceId && c.ReadingDate <= datetime.Last());
                this.devicesList[i].Readings.RemoveAll(c => c.Device.DeviceId == this.devicesList[i].DeviceId && c.ReadingDate <= datetime.Last());
            }
        }

        /// <summary>
        /// Records a failure for a device with nothing newer than its last read. It marks the whole
        /// import as failed and flags the device in importedObject.Devices at the same index i.
        /// </summary>
        private void LogInfoLastReadDateTime(int i, LastRead lastReadDB)
        {
            this.result = new SCADAResult();

            ////Barrido de datos
            this.BarridoDatos(i, lastReadDB);

            this.importResult.Result = false;
            this.importResult.FolderResult = false;
            this.result.Device = this.devicesList[i].DeviceId;
            this.result.ErrorMessage = "Last Read DateTime must be less than last device interval";
            this.result.Status = false;
            this.resultList.Add(this.result);
            this.traceManagerDevice.TraceInfo(this.importResult.ErrorMessage);
            this.importResult.importedObject.Devices[i].Flag = "lastRead error";
            this.traceManagerDevice.TraceInfo("Last Read DateTime must be less than last device interval");
            this.traceManagerDevice.TraceInfo(" ");
        }

        /// <summary>
        /// Reads load-profile and event settings by exact parameter name. If a setting is missing,
        /// Find gives no entry and reading Value throws, which lands in the catch of ImportStart.
        /// Values must also fit a 16-bit integer, except the lower event date.
        /// </summary>
        private void GetSettingsPR()
        {
            List<SystemSetting> systemSettings = IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings();
            this.daysBefore =
                Convert.ToInt16(
                    systemSettings.Find(s => s.ParameterName == "LOAD PROFILE DAYS BEFORE LAST READ").Value);
            this.daysAfter =
                Convert.ToInt16(systemSettings.Find(s => s.ParameterName == "LOAD PROFILE DAYS AFTER NOW").Value);
            this.holesInserType =
                Convert.ToInt16(systemSettings.Find(s => s.ParameterName == "HOLES INSERTION TYPE").Value);
            this.daysRegEvent =
                Convert.ToInt16(systemSettings.Find(s => s.ParameterName == "REG EVENT DAYS AFTER NOW").Value);
            int regEvent =
                Convert.ToInt32(systemSettings.Find(s => s.ParameterName == "REG EVENT LOWER DATE").Value);
            // The lower event date is a serial day count. Counts of 60 and above are reduced by
            // one and added to 31 Dec 1899, so 61 gives 1 Mar 1900. Counts up to 59 leave
            // dateRegEvent at its default.
            if (regEvent > 59)
            {
                regEvent -= 1;
                this.dateRegEvent = new DateTime(1899, 12, 31).AddDays(regEvent);
            }
        }

        /// <summary>
        /// trail closes the current device trace and logs its elapsed time since fieldStartDate.
        /// finishing stamps the end date, sets progress to Finish at 60 and disposes the main
        /// trace.
        /// </summary>
        private void FinishProcess(bool trail, bool finishing)
        {
            if (finishing)
            {
                lock (this.importResult)
                {
                    this.importResult.EndDate = DateTime.Now;
                }

                lock (this.progress)
                {
                    this.progress.Type = PSProgressType.Finish;
                }

                this.UpdateProcess(60, Main.Resources.Messages.Message_Finished);
                if (this.traceManager != null)
                {
                    this.traceManager.TraceInfo(Main.Resources.Messages.Message_SCADAImport_ProcessFinished, Main.Resources.Messages.Message_ProcessEnd);
                    this.traceManager.Dispose();
                    this.traceManager = null;
                }
            }

            if (trail)
            {
                // Trace is written before the null check, so a call with no device trace open
                // throws here. TrailfileDevice relies on catching that.
                this.traceManagerDevice.TraceInfo(string.Format("Mapping LP Intervals Done, Time Ellapsed {0}s", (DateTime.Now - this.fieldStartDate).TotalSeconds), "Process End");
                if (this.traceManagerDevice != null)
                {
                    this.traceManagerDevice.Dispose();
                    this.traceManagerDevice = null;
                }
            }
        }

        /// <summary>
        /// On a missing or unreadable file, only the result is marked as failed. filedata stays
        /// null and the later mapping step fails on it.
        /// </summary>
        private void LoadDocument()
        {
            this.progress.Type = PSProgressType.Load;
            this.UpdateProcess(0, "Reading file");
            if (!File.Exists(this.path))
            {
                this.importResult.Result = false;
                this.importResult.FolderResult = false;
                this.importResult.ErrorMessage = "File Not Found";
                return;
            }

            try
            {
                this.filedata = File.ReadAllLines(this.path);
            }
            catch
            {
                this.importResult.Result = false;
                this.importResult.FolderResult = false;
                this.importResult.ErrorMessage = "Error loading file.";
            }
        }

        /// <summary>
        /// An empty message keeps the previous description; only the percentage changes.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            if (this.progress == null)
            {
                this.SetDefaultProgress();
            }

            if (!string.IsNullOrEmpty(message))
            {
                this.progress.ProcessDescription = message;
            }

            this.progress.ActualPercent = actualPercent;
        }

        /// <summary>
        /// Maps the load profile intervals of the file.
        /// </summary>
        /// <param name="dataValues">
        /// Array with the data from CSV file stracted in previews method
        /// </param>
        /// <param name="devicesLocalList">
        /// List of Devices with readings inside of each one
        /// </param>
        /// <returns>
        /// List of Readings
        /// </returns>
        private List<ReadingDTO> MapLPIntervals(string[] dataValues, ref List<string> devicesInCSV, ref List<DeviceDTO> devicesLocalList)
        {
            // Walks every line once. A line that does not start with a date opens a new device,
            // and a dated line adds two readings to the device opened most recently. Returns an
            // empty list when a device or reading is rejected, and null on any other exception.
            List<ReadingDTO> result = new List<ReadingDTO>();
            var startDate = DateTime.Now;
            string csvFrame;
            int totalLines = 0;
            DateTime lineDate;
            var device = new DeviceDTO();
            DeviceVariableDTO newVAriable = new DeviceVariableDTO();
            int j = 0;
            int prog = 0;
            short longInterval = 0;
            DateTime date1 = new DateTime();
            DateTime date2 = new DateTime();

            try
            {
                totalLines = dataValues.Length - 1;
                j = totalLines / 16;

                date1 = DateTime.ParseExact(dataValues[1].Substring(0, dataValues[1].IndexOf(";")), "dd/MM/yyyy HH:mm", null);
                date2 = DateTime.ParseExact(dataValues[2].Substring(0, dataValues[2].IndexOf(";")), "dd/MM/yyyy HH:mm", null);
                longInterval = this.Nointerval(date1, date2);

                for (int i = 0; i <= totalLines; i++)
                {
                    this.line = i;
                    csvFrame = string.Empty;
                    try
                    {
                        // Failing to parse a date here is how a device header line is recognized,
                        // so a malformed data line is also treated as a header.
                        lineDate = DateTime.ParseExact(dataValues[i].Substring(0, dataValues[i].IndexOf(";")), "dd/MM/yyyy HH:mm", null);

                        csvFrame = dataValues[i];
                        // Strips the date and its separator, leaving "kWhD;kWhR" for
                        // DeviceReadings.
                        csvFrame = csvFrame.Remove(0, csvFrame.IndexOf(";") + 1);
                    }
                    catch
                    {
                        // Only an empty device id makes CreatingDevice return false, which stops
                        // the whole mapping.
                        if (!this.CreatingDevice(ref device, dataValues, startDate, i, newVAriable, longInterval))
                        {
                            this.FinishProcess(false, true);
                            return result = new List<ReadingDTO>();
                        }
                        else
                        {
                            devicesInCSV.Add(device.DeviceId);
                            devicesLocalList.Add(device);
                            continue;
                        }
                    }

                    // y = 0 reads kWhD and y = 1 reads kWhR. Each call shortens csvFrame, so the
                    // order matters.
                    for (int y = 0; y < 2; y++)
                    {
                        if (!this.DeviceReadings(lineDate, y, ref csvFrame, startDate, device, ref result))
                        {
                            this.FinishProcess(false, true);
                            return result = new List<ReadingDTO>();
                        }
                    }

                    if (i == j)
                    {
                        prog = (j * 60) / totalLines;
                        this.UpdateProcess(prog, "Mapping data from file");
                        j += totalLines / 16;
                    }
                }
            }
            catch
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Builds the device from the header's first field and checks it against the database. It
        /// stores the interval length on the database record and remembers that record's time zone.
        /// Every device gets the kWhD and kWhR variables, each channel checked.
        /// </summary>
        private bool CreatingDevice(ref DeviceDTO device, string[] dataValues, DateTime startDate, int i, DeviceVariableDTO newVAriable, short longInterval)
        {
            ///Se crea el device 
            device = new DeviceDTO();
            device.DeviceId = dataValues[i].Substring(0, dataValues[i].IndexOf(";")).Trim();
            this.existDeviceFlag = true;
            if (device.DeviceId == string.Empty)
            {
                this.ValidSCADAInformation(0, string.Empty, string.Empty, (DateTime.Now - startDate).TotalSeconds);
                return false;
            }
            else
            {
                this.ValidSCADAInformation(1, device.DeviceId, string.Empty, (DateTime.Now - startDate).TotalSeconds);
            }

            //// actualiza NoIntervals y TZ del dispositivo
            var devDB = IoCFactory.Resolve<IDeviceService>().GetDeviceById(device.DeviceId);
            if (devDB != null)
            {
                devDB.NoIntervals = longInterval;
                this.currentDeviceTimeZone = devDB.TimeZone;
                IoCFactory.Resolve<IDeviceService>().ModifyDevice(devDB);
            }

            for (int j = 0; j < 2; j++)
            {
                newVAriable = new DeviceVariableDTO();
                if (j == 0)
                {
                    newVAriable.IdVar = "kWhD";
                }
                else
                {
                    newVAriable.IdVar = "kWhR";
                }

                newVAriable.VarType = PSVarType.Scada;

                this.ValidSCADAInformation(2, device.DeviceId, newVAriable.IdVar, (DateTime.Now - startDate).TotalSeconds);
                device.Variables.Add(newVAriable);
            }

            return true;
        }

        /// <summary>
        /// Builds one reading from the current frame. Text that does not convert to a number
        /// throws, and the exception is rethrown to MapLPIntervals, which then returns null.
        /// </summary>
        private bool DeviceReadings(DateTime readingDate, int y, ref string csvFrame, DateTime startDate, DeviceDTO device, ref List<ReadingDTO> result)
        {
            int error = 0;

            try
            {
                error = 1;

                ReadingDTO newReading = new ReadingDTO();
                newReading.ReadingDate = readingDate;
                error = 2;
                TimeZoneInfo deviceTz = GetDeviceTimeZone(this.currentDeviceTimeZone);
                // The whole base offset, minutes included, is applied; daylight saving is not
                // considered. With -06:00, a 10:00 reading gets a UTC date of 16:00.
                newReading.UTCDate = newReading.ReadingDate.AddMinutes(-deviceTz.BaseUtcOffset.TotalMinutes);

                string data = string.Empty;
                string dato = string.Empty;
                string aux = string.Empty;
                var culture = System.Globalization.CultureInfo.CurrentCulture;
                var provider = (System.Globalization.NumberFormatInfo)culture.NumberFormat.Clone();
                error = 3;
                if (y == 0)
                {
                    newReading.VariableName = "kWhD";
                    // Takes the text up to the first separator as kWhD and removes it through the
                    // ref parameter, so the y = 1 call sees only the kWhR text.
                    dato = csvFrame.Substring(0, csvFrame.IndexOf(";"));
                    csvFrame = csvFrame.Remove(0, (csvFrame.IndexOf(";") + 1));
                    double length = Convert.ToDouble(dato);
                    length.ToString();
                }

                error = 4;
                if (y == 1)
                {
                    newReading.VariableName = "kWhR";
                    dato = csvFrame;
                    double length = Convert.ToDouble(dato);
                    length.ToString();
                }

                error = 5;
                if (dato == string.Empty)
                {
                    this.ValidSCADAInformation(0, string.Empty, string.Empty, (DateTime.Now - startDate).TotalSeconds);
                    return false;
                }

                // Parsed with a copy of the current culture's number format, so the decimal
                // separator depends on the machine's culture.
                newReading.Value = newReading.Usage = double.Parse(dato, provider);
                newReading.Flags = "SCADA";
                newReading.Device = device;
                newReading.VariableType = PSVarType.Scada;
                newReading.Variable = new DeviceVariableDTO()
                {
                    Channel = (short)(y + 1),
                    IdVar = newReading.VariableName,
                    VarType = newReading.VariableType
                };

                error = 6;
                // A pending device or channel error marks this reading's shared device "BAD". Only
                // the first reading after the error clears the flag, but all readings share the
                // same device.
                if (this.badReadingOrDevice)
                {
                    newReading.Device.Flag = "BAD";
                    this.badReadingOrDevice = false;
                }
                error = 7;
                device.Readings.Add(newReading);
                result.Add(newReading);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the "UTC±hh:mm" part of a "(UTC±hh:mm) ..." label, with GMT read as UTC, and
        /// returns the first system zone whose display name contains it. Example: "(UTC-06:00)
        /// Central America" gives "UTC-06:00". Text without "UTC" or ")" gives the local zone.
        /// </summary>
        private static TimeZoneInfo GetDeviceTimeZone(string devicetz)
        {
            var devicetzaux = devicetz.Replace("GMT", "UTC");
            if (devicetzaux.IndexOf("UTC") < 0 || devicetzaux.IndexOf(")") - 1 < 0 || devicetzaux.IndexOf("UTC") + devicetzaux.IndexOf(")") - 1 > devicetzaux.Length)
            {
                return TimeZoneInfo.Local;
            }

            devicetzaux = devicetzaux.Substring(devicetzaux.IndexOf("UTC"), devicetzaux.IndexOf(")") - 1);
            var deviceTz = TimeZoneInfo.Local;
            var tzs = TimeZoneInfo.GetSystemTimeZones();
            foreach (var tz in tzs)
            {
                if (tz.DisplayName.Contains(devicetzaux))
                {
                    deviceTz = tz;
                    break;
                }
            }

            return deviceTz;
        }

        /// <summary>
        /// Code 0 is a blank field and also fails the whole import. Code 1 checks the device id,
        /// and code 2 checks a channel but only for a device that passed code 1. Each error is
        /// added to resultList, and the method returns true on an error.
        /// </summary>
        private bool ValidSCADAInformation(int error, string deviceID, string channel, double ellapsedTime)
        {
            this.result = new SCADAResult();
            bool errorBool = false;
            switch (error)
            {
                    case 0:
                        this.result.ErrorMessage = "Blank fields were found in CSV file";
                        this.importResult.Result = false;
                        this.importResult.FolderResult = false;
                        this.importResult.ErrorMessage = "Error importing file.";
                        errorBool = true;
                    break;
                    case 1:
                        if (this.verify.VerifyID(deviceID) == false)
                        {
                            this.result.ErrorMessage = "Device not defined in database";
                            errorBool = true;
                            this.existDeviceFlag = false;
                            this.badReadingOrDevice = true;
                        }
                    break;
                    case 2:
                        if (this.existDeviceFlag == true)
                        {
                            if (this.verify.VerifyChannels(deviceID, channel) == false)
                            {
                                this.result.ErrorMessage = "Error in channel: " + channel;
                                errorBool = true;
                                this.badReadingOrDevice = true;
                            }
                        }
                    break;
            }

            if (errorBool)
            {
                this.result.Status = false;
                this.result.Device = deviceID;
                this.result.TimeEllapsed = ellapsedTime;
                this.resultList.Add(this.result);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one log entry per collected result, with start, end and import date set to the
        /// same moment.
        /// </summary>
        private void ImportErrorSection()
        {
            List<ImportLog> importLogs = new List<ImportLog>();
            int i = 1;
            foreach (var r in this.resultList)
            {
                var importLog = new ImportLog
                                    {
                                        DeviceId = r.Device,
                                        FileName = Path.GetFileName(this.path),
                                        FileType = "SCADA",
                                        ImportDate = DateTime.Now,
                                        Message = r.ErrorMessage,
                                        Status = r.Status,
                                        TotalSeconds = r.TimeEllapsed
                                    };
                importLog.EndDate = importLog.ImportDate;
                importLog.StartDate = importLog.ImportDate;
                importLogs.Add(importLog);
                i++;
            }

            IoCFactory.Resolve<IImportLogService>().AddImportLogs(importLogs);
        }

        /// <summary>
        /// Returns the whole minutes between the two timestamps, so 00:15 and 00:30 give 15. A gap
        /// beyond the 16-bit range makes short.Parse throw.
        /// </summary>
        private short Nointerval(DateTime fecha1, DateTime fecha2)
        {
            TimeSpan ts = new TimeSpan();
            ts = fecha2 - fecha1;
            // The whole difference in minutes is kept. 15 minutes gives 15 and 60 minutes gives
            // 60.
            return short.Parse(((int)ts.TotalMinutes).ToString());
        }

        #endregion
    }    
}
