/*
 * Imports one binary meter file on its own worker thread and collects the readings in an
 * ImportResult. The constructor takes the device id from the file name and opens a trace for that
 * device. ImportFile starts the thread, which runs ImportStart: LoadDocument checks the file and
 * device, then GetSettingsPR loads system settings, the time-zone offset and the last register
 * read. The file extension then selects the event, register or mass-memory path, each of which
 * reads a header and entries through a helper, maps them to readings and filters them by date. Any
 * failure sets Result to false with an ErrorMessage, and FinishProcess closes the run.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Application.ImportExport.Core;

using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Main.Standard.Helpers;
using Meldelia.SynoVan.Application.ImportExport.Core.Settings;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

#endregion

namespace Meldelia.SynoVan.Application.ImportExport.Main.Standard
{
    /// <summary>
    /// Class responsible for reading a Standard File and mapping its readings for import
    /// </summary>
    public class StandardImporter : IImporter, IDisposable
    {
        /// <summary>
        /// The worker thread fills this object, and GetResult returns the same instance. Dispose
        /// sets it to null.
        /// </summary>
        private ImportResult importResult = new ImportResult();
        /// <summary>
        /// Set once by ImportFile and never cleared, so an instance runs its import at most once; a
        /// Thread object cannot be started twice in any case.
        /// </summary>
        private bool isRunning;
        private string path;
        private System.Threading.Thread importThread;
        private ITraceManager traceManager;
        private IOProgress progress;
        private DeviceDTO device;
        private string deviceId;

        /// <summary>
        /// The device's time-zone offset in minutes, with the sign flipped by GetMinTimezone so
        /// that adding it to a local timestamp gives UTC.
        /// </summary>
        private int utcMin;
        private int daysBefore;
        private int daysAfter;
        /// <summary>
        /// The holes insertion setting, passed to LoadProfileHelper.MapLPIntervals when mapping
        /// mass-memory intervals.
        /// </summary>
        private int holesInserType;
        /// <summary>
        /// The lower date bound for event and register readings, built from a day serial in
        /// GetSettingsPR. It stays at DateTime's default when the serial is 59 or less.
        /// </summary>
        private DateTime dateRegEvent;
        private int daysRegEvent;
        /// <summary>
        /// The register last read for the device, loaded in GetSettingsPR. The event and register
        /// paths use it to decide whether to apply the dateRegEvent filter.
        /// </summary>
        private LastRead lastRead;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="filePath">File To Import</param>
        public StandardImporter(string filePath)
        {
            path = filePath;
            SetDefaultProgress();
            string filename = Path.GetFileNameWithoutExtension(path);
            if (filename.Contains("["))
            {
                // For bracketed names the id is taken after the first "X". For example, "X123 [a]"
                // has X at index 0 and the space at index 4, so Substring(1, 3) gives "123".
                deviceId = filename.Substring(filename.IndexOf("X") + 1, filename.IndexOf(" ") - 1).Trim();
            }
            else
            {
                // Without a bracket, only the first character is dropped, so "M123" becomes "123".
                deviceId = filename.Substring(1);
            }
            // The trace file is named per device, for example "Standard_123.xml". The two numbers
            // are passed to TraceHelper unchanged.
            traceManager = TraceHelper.GetTraceManager(string.Format("Standard_{0}.xml", this.deviceId), 2000000, 2);
            importThread = new System.Threading.Thread(this.ImportStart);
            // Readings are appended to this object by whichever import path runs, so it must exist
            // before the thread starts.
            importResult.importedObject = new PSImportExportType();
            importResult.DeviceId = this.deviceId;
        }
        private void SetDefaultProgress()
        {
            progress = new IOProgress()
            {
                ActualPercent = 0,
                File = System.IO.Path.GetFileName(path),
                FileType = "Standard",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Start
            };
        }
        /// <summary>
        /// Starts Importing Files
        /// </summary>
        public void ImportFile()
        {
            // A second call is ignored while isRunning is set, which stops Thread.Start from being
            // called twice.
            if (!isRunning)
            {
                isRunning = true;
                importThread.Start();
            }
        }
        private void ImportStart()
        {
            traceManager.TraceInfo("Starting Import Process.", Resources.Messages.Message_ProcessStart);
            importResult.StartDate = System.DateTime.Now;
            // Result starts as true, and each later step can only turn it false; the checks after
            // each region rely on this.
            importResult.Result = true;

            #region " Load Document and check background data "

            try
            {
                // LoadDocument reports problems by setting Result rather than throwing, so
                // GetSettingsPR still runs afterwards. The check below then stops the import.
                LoadDocument();
                GetSettingsPR();
            }
            catch (Exception e)
            {
                traceManager.TraceError(new PSException(11002, String.Format("Error importing file : {0}", this.path), e));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error importing file.";
            }

            // Stops before any file parsing once the file, device or settings step has failed.
            if (!importResult.Result) { FinishProcess(); return; }

            #endregion


            #region " Switch Extensions to Perform the actual File Import. "
            try
            {
                string ext = Path.GetExtension(path);
                // The extension selects the parser and is compared case-sensitively. The t- and b-
                // prefixed extensions share the same import routine for each kind. Any other
                // extension imports nothing.
                switch(ext)
                {
                    case ".tmm":
                        progress.FileType = progress.FileType + " TMM";
                        ImportMassMemoryFile();
                        break;
                    case ".trr":
                        progress.FileType = progress.FileType + " TRR";
                        ImportRegisterFile();
                        break;
                    case ".tee":
                        progress.FileType = progress.FileType + " TEE";
                        ImportEventFile();
                        break;
                    case ".bmm":
                        progress.FileType = progress.FileType + " BMM";
                        ImportMassMemoryFile();
                        break;
                    case ".brr":
                        progress.FileType = progress.FileType + " BRR";
                        ImportRegisterFile();
                        break;
                    case ".bee":
                        progress.FileType = progress.FileType + " BEE";
                        ImportEventFile();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                traceManager.TraceError(new PSException(11002, String.Format("Error importing file : {0}", this.path), e));
                this.importResult.Result = false;
                this.importResult.ErrorMessage = "Error importing file.";
            }
            #endregion

            if (!importResult.Result) 
            { 
                FinishProcess();
                return; 
            }
            // TotalItems is set only on success, after the chosen path has filtered the readings.
            importResult.importedObject.TotalItems = importResult.importedObject.Readings.Count;

            FinishProcess();
        }
        private void FinishProcess()
        {
            importResult.EndDate = DateTime.Now;
            progress.Type = PSProgressType.Finish;

            traceManager.TraceInfo(Resources.Messages.Message_ImportProcessFinished, Resources.Messages.Message_ProcessEnd);
            // The trace is disposed here, at the end of the worker run, so Dispose later finds it
            // null and skips it.
            if (traceManager!=null) { traceManager.Dispose(); traceManager = null; }
            // Whatever the outcome, the progress is left marked Finish at 60 percent.
            UpdateProcess(60, Resources.Messages.Message_Finished);
        }

        #region " ImportEventFile "

        private void ImportEventFile()
        {
            traceManager.TraceInfo("Importing Events file ", "Process Start");
            DateTime start = System.DateTime.Now;
           
            #region "Create and Extract TEE Entries"
            List<TEEEntry> entries = new List<TEEEntry>();
            TStdHeaderPQE header = null;

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                BinaryReader br = new BinaryReader(fs, Encoding.ASCII);

                header = EventsHelper.ExtractPQEHeader(br); 
                // The device for mapping comes from the header id with trailing NUL padding
                // trimmed, not from the file name.
                this.device = new DeviceDTO() { DeviceId = new string(header.ID).Trim('\0') };

                entries = EventsHelper.GetTEEEntriesFromFile(br);

            }
            
	        
            #endregion

           
            #region "Add Entries to result"
            importResult.importedObject.Readings.AddRange(EventsHelper.MapEvents(entries, device, traceManager));

            if (importResult.importedObject.Readings.Count > 0)
            {
                // The filter applies only when there is no earlier event read, meaning the date is
                // null or the 1900-01-01 marker. Then only readings strictly after dateRegEvent
                // are kept; if none remain, the import fails with a message giving that date as
                // day/month/year.
                if ((lastRead.LastEventDatetime != null && lastRead.LastEventDatetime == new System.DateTime(1900, 1, 1)) || lastRead.LastEventDatetime == null)
                {
                    importResult.importedObject.Readings = this.importResult.importedObject.Readings.Where(r => r.ReadingDate > this.dateRegEvent).ToList();
                    if (importResult.importedObject.Readings.Count == 0)
                    {
                        traceManager.TraceError(new PSException(11001, String.Format("No readings to import in file : {0}", path)));
                        importResult.Result = false;
                        importResult.ErrorMessage = string.Format(@"All intervals have a timestamp earlier than {0}/{1}/{2} abort the unpacking date, of the Global Setting ",
                            dateRegEvent.Day,
                            dateRegEvent.Month,
                            dateRegEvent.Year);
                    }
                }
            }
            else
            {
                traceManager.TraceError(new PSException(11001, String.Format("No readings to import in file : {0}", path)));
                importResult.Result = false;
                importResult.ErrorMessage = "No readings to import";
            }
            #endregion

            traceManager.TraceInfo(string.Format("Importing Events file Done, Time Ellapsed {0}s", (System.DateTime.Now - start).TotalSeconds), "Process End");

        }
        #endregion

        #region " ImportRegisterFile "

        private void ImportRegisterFile()
        {
            traceManager.TraceInfo("Importing Registers file", "Process Start");
            DateTime start = System.DateTime.Now;
            bool result = true;

            #region "Create and Extract TRR Entries"
            List<TRREntry> entries = new List<TRREntry>();
            TStdHeaderReg header = null;

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                BinaryReader br = new BinaryReader(fs, Encoding.ASCII);

                header = RegistersHelper.MapRegistersHeader(traceManager, br);

                // The id in the file header, with NULs trimmed, must equal the id parsed from the
                // file name. Otherwise entries stay empty and Result is set false.
                if (new string(header.ID).Trim('\0') != this.deviceId)
                {
                    traceManager.TraceWarning(string.Format("File Id({0}) Is different from header id({1}), Ignoring file",
                                                deviceId,
                                                new string(header.ID).Trim('\0')));
                    importResult.Result = false;
                    importResult.ErrorMessage = "File Id does not match.";
                }
                else
                {
                    this.device = new DeviceDTO() { DeviceId = new string(header.ID).Trim('\0') };
                    entries = RegistersHelper.GetTRREntriesFromFile(traceManager, br);
                }

            }
            if (result)
            {

                // When the header says no script is used, entries whose register name is empty
                // after trimming NULs are dropped before mapping.
                if (!header.UseScript)
                {
                    entries = entries.Where(r => !string.IsNullOrEmpty(new string(r.RegName).Trim('\0'))).ToList();
                }

                #endregion

                #region "Add Entries to result"
                importResult.importedObject.Readings.AddRange(RegistersHelper.MapRegisters(traceManager, entries, this.device));

                if (importResult.importedObject.Readings.Count > 0)
                {
                    // As with events, readings are limited to those after dateRegEvent only when
                    // the register last read is null or the 1900-01-01 marker.
                    if ((lastRead.LastRegisterDatetime != null && lastRead.LastRegisterDatetime == new System.DateTime(1900, 1, 1)) || lastRead.LastRegisterDatetime == null)
                    {
                        importResult.importedObject.Readings = this.importResult.importedObject.Readings.Where(r => r.ReadingDate > this.dateRegEvent).ToList();
                        if (importResult.importedObject.Readings.Count == 0)
                        {
                            traceManager.TraceError(new PSException(11001, String.Format("No readings to import in file : {0}", path)));
                            importResult.Result = false;
                            importResult.ErrorMessage = string.Format(@"All intervals have a timestamp earlier than {0}/{1}/{2} abort the unpacking date, of the Global Setting ",
                                dateRegEvent.Day, 
                                dateRegEvent.Month, 
                                dateRegEvent.Year);
                        }
                    }
                }
                else
                {
                    traceManager.TraceError(new PSException(11001, String.Format("No readings to import in file : {0}", path)));
                    importResult.Result = false;
                    importResult.ErrorMessage = "No readings to import";
                }
                #endregion
            }
            traceManager.TraceInfo(string.Format("Importing Registers file Done, Time Ellapsed {0}s", (System.DateTime.Now - start).TotalSeconds), "Process End");
        }
        #endregion

        #region " ImportMassMemoryFile "

        private void ImportMassMemoryFile()
        {
            DateTime start = System.DateTime.Now;

            // Only the first time-zone DST record from the service is used. If the service returns
            // none, First throws and ImportStart's catch marks the import as failed.
            TimeZoneDST tzdst = SynoVan.Infrastructure.CrossCutting.IoC.IoCFactory.Resolve<ITimeZoneDSTService>().GetTimeZoneDSTs().First();

            traceManager.TraceInfo("Importing Mass Memmory file.", "Process Start");
            bool notError = true;

            #region "Create and Extract TMM Entries"
            
            // This local variable holds the device last read from ILastReadService. It hides the
            // field, which holds the register last read, for the rest of this method.
            Meldelia.SynoVan.Domain.MainModule.Entities.LastRead lastRead = SynoVan.Infrastructure.CrossCutting.IoC.IoCFactory.Resolve<ILastReadService>().GetDeviceLastRead(deviceId);

            List<TMMEntry> entries = new List<TMMEntry>();
            TStdHeader header = null;

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                BinaryReader br = new BinaryReader(fs, Encoding.ASCII);

                header = LoadProfileHelper.ExtractLPHeader(traceManager, br);
                this.device = new DeviceDTO() { DeviceId = new string(header.Id).Trim('\0') };

                // The load-profile helper needs the header to read the interval entries that
                // follow it.
                entries = LoadProfileHelper.GetTMMEntriesFromFile(traceManager, br, header);
            }

            #endregion

            #region "Add Entries to result"
            if (notError)
            {
                importResult.importedObject.Readings.AddRange(LoadProfileHelper.MapLPIntervals(traceManager, entries, device, this.holesInserType));

                DSTManager dstManager = new DSTManager(header, traceManager, this.device);
                // DST is applied to all mapped readings in place, using the header and the chosen
                // DST record.
                dstManager.ApplyDST(importResult.importedObject.Readings, tzdst);

                // Any DST error throws away every reading and makes its message the import error.
                if (!string.IsNullOrEmpty(dstManager.ErrorMessage))
                {
                    importResult.importedObject.Readings.Clear();
                    importResult.EndDate = System.DateTime.Now;
                    importResult.Result = false;
                    importResult.ErrorMessage = dstManager.ErrorMessage;
                }

                entries.Clear();

                if (importResult.importedObject.Readings.Count > 0)
                {
                    // Sorting by date lets FromDate and ToDate be taken from the first and last
                    // readings.
                    importResult.importedObject.Readings = importResult.importedObject.Readings.OrderBy(r => r.ReadingDate).ToList();
                    importResult.FromDate = importResult.importedObject.Readings.First().ReadingDate;
                    importResult.ToDate = importResult.importedObject.Readings.Last().ReadingDate;

                    try
                    {
                        // The newest reading is converted to UTC and compared with the last read.
                        // For example, a ToDate of 10:00 with utcMin 180 gives 13:00; if the last
                        // read is at 13:00 or later, the file holds no new intervals and the
                        // import fails.
                        if ((importResult.ToDate.Value.AddMinutes(utcMin)) <= lastRead.DateTime)
                        {
                            importResult.Result = false;
                            importResult.ErrorMessage = Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources.Language.Message_ErrorIntervals;
                        }
                    }
                    catch (Exception ex)
                    {
                        importResult.Result = false;
                        importResult.ErrorMessage = Convert.ToString(ex);
                    }
                }

                if (importResult.importedObject.Readings.Count == 0)
                {
                    traceManager.TraceError(new PSException(11001, String.Format("No readings to import in file : {0}", path)));
                    importResult.Result = false;
                    // An earlier message, such as a DST error, is kept; the generic text is used
                    // only when none was set.
                    if (importResult.ErrorMessage == string.Empty)
                    {
                        importResult.ErrorMessage = "No readings to import";
                    }
                }
                #endregion
            }
            traceManager.TraceInfo(string.Format("Importing Mass Memmory file Done, Time Ellapsed {0}s", (System.DateTime.Now - start).TotalSeconds), "Process End");
        }
        #endregion

        private int GetMinTimezone()
        {
            int min;
            try
            {
                string s = IoCFactory.Resolve<IDeviceService>().GetDeviceForImport(deviceId).TimeZone;
                // The time-zone text is read by fixed positions after "(UTC". A value closing at
                // index 4, such as "(UTC)", or one with nothing between index 5 and the ")" gives
                // 0.
                if (s.LastIndexOf(")") == 4 || s.Substring(5, s.LastIndexOf(")") - 5) == string.Empty)
                {
                    return 0;
                }
                else if (s.Substring(4, 1) == "-")
                {
                    // The sign is flipped: "(UTC-03:00)" gives 3*60+0 = 180, so adding it to local
                    // time gives UTC.
                    min = (Convert.ToInt16(s.Substring(5, 2)) * 60) + Convert.ToInt16(s.Substring(8, 2));
                }
                else
                {
                    // Example: "(UTC+05:30)" gives -(5*60+30) = -330.
                    min = -1 * ((Convert.ToInt16(s.Substring(5, 2)) * 60) + Convert.ToInt16(s.Substring(8, 2)));
                }
               
                return min;
            }
            catch {
                // A missing device or unreadable time zone fails the import and returns an offset
                // of 0.
                importResult.Result = false;
                importResult.ErrorMessage = "Device was not Create";
                return 0; 
            }           
        }
        /// <summary>
        /// Calls the database looking for the System Settings
        /// </summary>
        private void GetSettingsPR()
        {
            var temp = IoCFactory.Resolve<ISystemSettingsService>().GetSystemSettings();

            // Each setting is looked up by its exact parameter name. A missing name leaves Find
            // returning null, and the exception reaches ImportStart's catch.
            daysBefore = Convert.ToInt16(temp.Find(s => s.ParameterName == "LOAD PROFILE DAYS BEFORE LAST READ").Value);
            daysAfter = Convert.ToInt16(temp.Find(s => s.ParameterName == "LOAD PROFILE DAYS AFTER NOW").Value);
            holesInserType = Convert.ToInt16(temp.Find(s => s.ParameterName == "HOLES INSERTION TYPE").Value);
            daysRegEvent = Convert.ToInt16(temp.Find(s => s.ParameterName == "REG EVENT DAYS AFTER NOW").Value);
            utcMin = GetMinTimezone();
            Int32 tempDate = Convert.ToInt32(temp.Find(s => s.ParameterName == "REG EVENT LOWER DATE").Value);
            // The setting is a day serial counted from 1899-12-31, where serials above 59 are
            // moved back one day. For example, 61 becomes 60 and gives 1900-03-01, while 59 or
            // less leaves dateRegEvent unset.
            if (tempDate > 59)
            {
                tempDate = tempDate - 1;
                dateRegEvent = new DateTime(1899, 12, 31).AddDays(tempDate);
            }
            lastRead = IoCFactory.Resolve<ILastReadService>().GetRegisterLastRead(deviceId);
        }
        /// <summary>
        /// Checks that the file and its device exist before importing
        /// </summary>
        private void LoadDocument()
        {
            progress.Type = PSProgressType.LoadingInformation;
            UpdateProcess(0, "Reading the file");
            // Returns after marking failure, so the device check is skipped for a missing file.
            if (!System.IO.File.Exists(path))
            {
                traceManager.TraceError(new PSException(10001, "File Not Found"));
                importResult.Result = false;
                importResult.ErrorMessage = "File Not Found";
                return;
            }

            bool deviceExists = IoCFactory.Resolve<IDeviceService>().DeviceExists(deviceId);
            if (!deviceExists)
            {
                traceManager.TraceError(new PSException(10001, string.Format("Device : {0}, Not found, Ignoring Readings", deviceId)));
                importResult.Result = false;
                importResult.ErrorMessage = string.Format("Device : {0}, Not found, Ignoring Readings", deviceId);
            }
        }

        private void UpdateProcess(int actualPercent, string message = "")
        {
            // Rebuilds the default progress if it is missing, so later updates never hit a null
            // reference.
            if (progress == null) { SetDefaultProgress(); }
            if (!string.IsNullOrEmpty(message)) { progress.ProcessDescription = message; }
            progress.ActualPercent = actualPercent;
        }
        /// <summary>
        /// Returns the results of the import
        /// </summary>
        /// <returns>Import Result Object</returns>
        public ImportResult GetResult()
        {
            return importResult;
        }
        /// <summary>
        /// Returns the current Progress
        /// </summary>
        /// <returns>Progress Object</returns>
        public IOProgress GetProgress()
        {
            IOProgress p = null;
            if (progress == null) { SetDefaultProgress(); }
            // The progress object is cloned under a lock so the caller gets a snapshot that later
            // worker updates do not change.
            lock (progress) { p = progress.Clone() as IOProgress; }
            return p;
        }
        /// <summary>
        /// Disposes Componenets
        /// </summary>
        public void Dispose()
        {
            // The worker thread is waited for, not stopped; after this, GetResult returns null.
            if (importThread != null && importThread.IsAlive)
            {
                importThread.Join();
            }
            importResult = null;
            importThread = null;
            if (traceManager != null)
            {
                this.traceManager.Dispose();
                traceManager = null;
            }
        }
    }
}
