/*
 * Imports an IEE meter-reading XML file on a background thread and turns it into an ImportResult
 * whose PSImportExportType holds one DeviceDTO per known device, each with its variables and
 * profile readings. The constructor prepares tracing, the thread, the result and the progress
 * record. ImportFile starts the thread, which runs LoadDocument, then ImportData and GetReadings,
 * then FinishProcess. Other threads poll GetProgress, which returns a copy taken under a lock, and
 * GetResult. Failures inside the import are caught and reported through Result, FolderResult and
 * ErrorMessage rather than thrown to the caller.
 */
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

namespace Meldelia.SynoVan.Application.ImportExport.Main.IEE
{
    public class IEEImporter : IImporter
    {
        #region Variables

        /// <summary>
        /// Full path of the source file, used for the existence check, loading, the trace file name
        /// and the progress File name.
        /// </summary>
        protected string path;
        /// <summary>
        /// Disposed and set to null by FinishProcess, so no tracing may follow it; Dispose checks
        /// for null for that reason.
        /// </summary>
        protected ITraceManager traceManager;
        /// <summary>
        /// Created in the constructor but only started by ImportFile.
        /// </summary>
        private Thread importThread;
        /// <summary>
        /// Never reset, so ImportFile starts the import at most once per instance.
        /// </summary>
        private bool running;
        /// <summary>
        /// Shared with callers through GetResult as the live object, not a copy; its fields keep
        /// changing until FinishProcess stamps EndDate.
        /// </summary>
        private ImportResult importResult = new ImportResult();
        /// <summary>
        /// Also the lock object for progress updates, so it must not be replaced while the import
        /// runs.
        /// </summary>
        private IOProgress progress;
        /// <summary>
        /// Filled by LoadDocument; GetReadings walks its Channels.
        /// </summary>
        private MeterReadingDocument MeterReadingDocument;
        private XmlDocument document;
        #endregion

        public IEEImporter(string filePath)
        {
            path = filePath;

            var fileName = System.IO.Path.GetFileNameWithoutExtension(path);
            // A source of "C:\in\site1.xml" gives the trace file name "IEE_site1.xml".
            traceManager = TraceHelper.GetTraceManager(string.Format("IEE_{0}.xml", fileName), 2000000, 2);

            importThread = new Thread(new ThreadStart(ImportStart));

            importResult.importedObject = new PSImportExportType();

            importResult.FileType = "IEE";

            // Progress exists before the thread starts, so GetProgress and ImportStart can use it
            // straight away.
            SetDefaultProgress();
        }

        #region IImporter Members
        public ImportResult GetResult()
        {
            return importResult;
        }

        /// <summary>
        /// Clones under the same lock that UpdateProcess and FinishProcess take, so a poller never
        /// sees a description and a percent from two different moments.
        /// </summary>
        public IOProgress GetProgress()
        {
            IOProgress currentProgress = null;

            if (progress == null)
                SetDefaultProgress();

            lock (progress)
            {
                currentProgress = progress.Clone() as IOProgress;
            }

            return currentProgress;
        }

        /// <summary>
        /// Blocks until a running import ends, then releases the trace manager if FinishProcess has
        /// not already done so.
        /// </summary>
        public void Dispose()
        {
            if (importThread != null && importThread.IsAlive)
            {
                importThread.Join();
            }
            importThread = null;
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
        }

        public void ImportFile()
        {
            if (!running)
            {
                running = true;
                importThread.Start();
            }
        }

        /// <summary>
        /// Body of the import thread. Result and FolderResult start as true, and each step only
        /// clears them on failure.
        /// </summary>
        private void ImportStart()
        {
            try
            {
                traceManager.TraceInfo(Resources.Messages.Message_StartingImportProcess, Resources.Messages.Message_ProcessStart);

                importResult.StartDate = DateTime.Now;
                importResult.Result = true;
                importResult.FolderResult = true;
                progress.FileType = "IEE";

                LoadDocument();

                // LoadDocument reports a missing or unreadable file through Result instead of
                // throwing, so the flag is checked here.
                if (!importResult.Result)
                {
                    FinishProcess();
                    return;
                }

                ImportData();

            }
            catch (Exception)
            {
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "Error importing file.";

            }

            // Reached after a successful import and after a caught exception; the load-failure
            // path calls it itself and returns.
            FinishProcess();
        }

        #endregion

        #region Step1 - Loading and validating the document

        /// <summary>
        /// Fills document and MeterReadingDocument. On failure it sets the three failure fields and
        /// returns normally.
        /// </summary>
        private void LoadDocument()
        {
            traceManager.TraceInfo("Checking Document.", "");
            progress.Type = PSProgressType.LOADING_FILE;
            this.UpdateProcess(0, "Reading the file");

            if (!File.Exists(path))
            {
                traceManager.TraceError(new PSException(10001, "File Not Found"), "");
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "File Not Found";
                return;
            }

            try
            {
                document = new XmlDocument();
                // With no resolver, external entities and DTDs named in the file are not fetched
                // while loading.
                document.XmlResolver = null;
                document.Load(path);
                // The whole loaded XML is serialized back to text and deserialized into the typed
                // document model.
                MeterReadingDocument = XmlObjectSerializer.DeserializeFromXml<MeterReadingDocument>(document.OuterXml);
                if (MeterReadingDocument == null)
                {
                    traceManager.TraceError(new PSException(10001, "Error loading document"), "");
                    importResult.Result = false;
                    importResult.FolderResult = false;
                    importResult.ErrorMessage = "Error loading document";
                    return;
                }
            }
            catch (Exception e)
            {
                traceManager.TraceError(new PSException(10002, "Error loading file", e), "");
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "Error loading file.";
            }
        }

        #endregion
        #region Step2 - ImportData

        private void ImportData()
        {
            progress.Type = PSProgressType.SAVING_DB;

            GetReadings();
        }

        #endregion

        #region Step3 - Get Readings
        /// <summary>
        /// Works in two passes. The first pass checks the device ids named by the channels and logs
        /// unknown devices and devices with no "M" variables. The second pass builds the DTOs. An
        /// IntervalChannelID of "SOCK1:3" means device "SOCK1", channel 3. A device with several
        /// channels appears once per channel in devices, so its log entries repeat.
        /// </summary>
        private void GetReadings()
        {
            string msg;
            try
            {
                var devices = new List<string>();

                this.MeterReadingDocument.Channels.Where(x => x.ChannelID != null && x.ChannelID.IntervalChannelID != null).ToList().ForEach(x => { devices.Add(x.ChannelID.IntervalChannelID.Split(':')[0]); });

                var DbDevice = IoCFactory.Resolve<IDeviceService>().GetDevicesforImport(devices).ToList();

                // If none of the named devices is found, it returns with no devices imported while
                // Result stays true.
                if (DbDevice.Count > 0)
                    foreach (string dev in devices)
                    {
                        msg = String.Empty;

                        if (DbDevice.Where(x => x.DeviceId == dev).Count() == 0)
                        {
                            msg = String.Format("Device : {0}, Not found, Ignoring Readings", dev);
                            IoCFactory.Resolve<IImportLogService>().AddImportLog(NewLog(msg));
                        }
                        else
                        {
                            var vars = DbDevice.Find(x => x.DeviceId == dev).DeviceVariables.Where(x => x.VarType == "M");
                            if (vars.Count() == 0)
                            {
                                msg = String.Format("Device : {0}, has no channels configured. Ignoring readings of Load Profile", dev);
                                IoCFactory.Resolve<IImportLogService>().AddImportLog(NewLog(msg));
                            }
                        }
                    }
                else
                    return;

                foreach (var reading in MeterReadingDocument.Channels)
                {

                    // Channels with a zero or negative IntervalLength are skipped, because the
                    // reading time could not advance.
                    if (reading.IntervalLength > 0 && reading.ChannelID != null)
                    {
                        var socketId = reading.ChannelID.IntervalChannelID.Split(':')[0];

                        var channelNo = reading.ChannelID.IntervalChannelID.Split(':')[1];

                        var Device = DbDevice.Find(x => x.DeviceId == socketId);
                        if (Device != null)
                        {
                            // One entry per device: its later channels add their readings to it.
                            var prc = importResult.importedObject.Devices.Find(x => x.DeviceId == Device.DeviceId) ?? new DeviceDTO() { DeviceId = Device.DeviceId, Client = new ClientDTO() { ClientId = Device.ClientId } };

                            // The device's variables are copied into the DTO once, keyed by
                            // Channel, so a second channel of the same device adds no duplicates.
                            foreach (var variable in Device.DeviceVariables)
                            {
                                if (prc.Variables.Find(x => x.Channel == variable.Channel) == null)
                                    prc.Variables.Add(new DeviceVariableDTO(variable));
                            }

                            // The interval in minutes, as the other importers give it: the saver's demand is 60 / interval times the usage.
                            prc.NoIntervals = (short)reading.IntervalLength;

                            var tzi = GetDeviceTimeZone(Device.TimeZone);

                            // A non-numeric channel part makes Int32.Parse throw, and the catch
                            // below then marks the whole import as failed.
                            var var = prc.Variables.Find(x => x.Channel == Int32.Parse(channelNo));
                            if (var == null)
                            {
                                traceManager.TraceWarning(String.Format("Channel {0}, no configured in Device {1}, Ignoring readings", reading, Device.DeviceId), "");
                                continue;
                            }

                            foreach (ContiguousIntervalSet contiguousIntervalSet in reading.ContiguousIntervalSets)
                            {

                                // StartTime must be in the round-trip "o" format, or ParseExact
                                // throws into the catch below.
                                DateTime date = DateTime.ParseExact(contiguousIntervalSet.TimePeriod.StartTime, "o", null);

                                // Readings are consecutive intervals. With IntervalLength 15, the
                                // readings of a set starting at 00:00 are dated 00:00, 00:15,
                                // 00:30 and so on.
                                foreach (ReadingElement reading0 in contiguousIntervalSet.Readings)
                                {
                                    var var_Reading = new ReadingDTO()
                                    {
                                        Device = prc,
                                        Variable = var,
                                        VariableName = var.IdVar,
                                        Value = Convert.ToDouble(reading0.Value),
                                        ReadingDate = date,
                                        UTCDate = date,
                                        VariableType = PSVarType.Profile,
                                        Usage = Convert.ToDouble(reading0.Value),
                                        Demand = Convert.ToDouble(reading0.Value),
                                    };

                                    // The zone's full offset at the reading time is applied,
                                    // daylight saving included. UTCDate keeps the unshifted time.
                                    if (this.MeterReadingDocument.ImportExportParameters != null)
                                        if (this.MeterReadingDocument.ImportExportParameters.DataFormat != null)
                                            if (this.MeterReadingDocument.ImportExportParameters.DataFormat.ReadingTimestampType == ReadingTimestampType.Utc)
                                                var_Reading.ReadingDate = var_Reading.ReadingDate.Add(tzi.GetUtcOffset(DateTime.SpecifyKind(var_Reading.ReadingDate, DateTimeKind.Utc)));

                                    // Pulse channels scale all three values, for example 12 pulses
                                    // with a PulseMultiplier of 0.5 give 6.
                                    if (reading.ReadingsInPulse)
                                    {
                                        var_Reading.Value *= reading.PulseMultiplier;
                                        var_Reading.Usage *= reading.PulseMultiplier;
                                        var_Reading.Demand *= reading.PulseMultiplier;
                                    }

                                    prc.Readings.Add(var_Reading);
                                    date = date.AddMinutes(reading.IntervalLength);
                                }

                            }
                            // Contains compares references, so a DTO found earlier through Find is
                            // not added a second time.
                            if (!importResult.importedObject.Devices.Contains(prc))
                                importResult.importedObject.Devices.Add(prc);
                        }
                    }

                }
            }
            catch (Exception)
            {
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = " Error Get Readings file.";

                return;
            }

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Every call produces a new ProcessId.
        /// </summary>
        private void SetDefaultProgress()
        {
            progress = new IOProgress()
            {
                ActualPercent = 0,
                File = System.IO.Path.GetFileName(path),
                FileType = "IEE",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.NOT_STARTED
            };
        }

        /// <summary>
        /// An empty message keeps the previous ProcessDescription and changes only the percent.
        /// </summary>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            if (progress != null)
                lock (progress)
                {
                    if (!string.IsNullOrEmpty(message))
                        progress.ProcessDescription = message;

                    progress.ActualPercent = actualPercent;
                }

        }

        /// <summary>
        /// EndDate and FINISHED are set before the trace manager is disposed. The final percent is
        /// 60 with the finished message, so a poller may briefly see FINISHED with the earlier
        /// description.
        /// </summary>
        private void FinishProcess()
        {
            lock (importResult)
            {
                importResult.EndDate = DateTime.Now;
            }

            lock (progress)
            {
                progress.Type = PSProgressType.FINISHED;
            }

            if (traceManager != null)
            {
                traceManager.TraceInfo(Resources.Messages.Message_ImportProcessFinished, Resources.Messages.Message_ProcessEnd);
                if (traceManager != null)
                {
                    traceManager.Dispose();
                    traceManager = null;
                }
            }

            UpdateProcess(60, Resources.Messages.Message_Finished);
        }

        /// <summary>
        /// "(UTC+01:00) Amsterdam" gives IndexOf("UTC") = 1 and IndexOf(")") = 10, so Substring(1,
        /// 9) yields "UTC+01:00". The first system zone whose DisplayName contains that text wins,
        /// and the local zone is used when none does. A string without "UTC" or "GMT" makes
        /// Substring throw, which GetReadings catches.
        /// </summary>
        private static TimeZoneInfo GetDeviceTimeZone(string devicetz)
        {
            var timezones = devicetz.Replace("GMT", "UTC");

            timezones = timezones.Substring(timezones.IndexOf("UTC"), timezones.IndexOf(")") - 1);

            var tzi = TimeZoneInfo.Local;
            var systimezone = TimeZoneInfo.GetSystemTimeZones();

            foreach (var t in systimezone)
            {

                if (t.DisplayName.Contains(timezones))
                {
                    tzi = t;
                    break;
                }
            }

            return tzi;
        }

        /// <summary>
        /// Builds a failure log entry whose three dates are all the moment of the call.
        /// </summary>
        private ImportLog NewLog(string messageError)
        {
            return new ImportLog()
            {
                StartDate = DateTime.Now,
                EndDate = DateTime.Now,
                FileType = "IEE",
                ImportDate = DateTime.Now,
                Status = false,
                Message = messageError
            };
        }

        #endregion
    }
}
