/*
 * Imports one mobile XML file on a background task. The file is loaded into an XmlDocument and
 * transformed with an XSLT found in a "Mobile" folder two directory levels above the executing
 * module. The transform output is deserialized into a list of DeviceDTO, devices of type
 * EMRX6D_G3PLCMETER are dropped, and the outcome is stored in an ImportResult. Callers start the
 * work with ImportFile and poll GetProgress and GetResult, which return clones taken under locks
 * shared with the worker. Each file gets its own trace manager, which FinishProcess disposes when
 * the import ends. Dispose waits for a running import to finish before it releases the trace
 * manager and the document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Reflection;
using System.Text;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;


namespace Meldelia.SynoVan.Application.ImportExport.Main
{
    public class MobileImporter : IImporter, IDisposable
    {
        #region Fields
        /// <summary>
        /// Written by the background task and read by GetProgress; both sides lock on this object.
        /// </summary>
        private IOProgress progress;
        private string filePath;
        private ImportResult importResult;

        /// <summary>
        /// Guards ImportFile so that only the first call starts a task.
        /// </summary>
        private bool running;
        private ITraceManager traceManager;
        private XmlDocument document;
        /// <summary>
        /// Kept so that Dispose can wait for the import to finish.
        /// </summary>
        private Task importTask;
        #endregion

        #region Constructors
        public MobileImporter(string filePath)
        {
            running = false;
            this.filePath = filePath;
            var fileName = Path.GetFileNameWithoutExtension(this.filePath);
            // The trace log is named after the imported file, so "C:\Import\data.xml" traces to
            // "data.xml".
            traceManager = TraceHelper.GetTraceManager(string.Format(@"{0}.xml", fileName), 2000000, 2);
            importResult = new ImportResult();
            importResult.importedObject = new PSImportExportType();
            importResult.FileType = "Mobile";
            SetDefaultProgress();
            // The import starts in ImportFile, as with the other importers (starting it here too ran every file twice).
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Starts the import on a background task; later calls do nothing.
        /// </summary>
        public void ImportFile()
        {
            if (!running)
            {
                running = true;
                // ImportStart runs on a thread pool thread, and this method returns at once.
                importTask = Task.Factory.StartNew(ImportStart);
            }

        }
        public ImportResult GetResult()
        {
            ImportResult result = null;

            // The lock is the same one FinishProcess takes on importResult, so a clone is never
            // taken while that method sets EndDate.
            lock (importResult)
            {
                result = importResult.Clone() as ImportResult;
            }

            return result;
        }
        public IOProgress GetProgress()
        {
            // Progress is set in the constructor, so it is recreated here only if it has been set
            // to null in the meantime.
            if (progress == null)
            {
                SetDefaultProgress();
            }

            IOProgress clone = null;

            lock (progress)
            {
                clone = progress.Clone() as IOProgress;
            }

            return clone;
        }

        public void Dispose()
        {
            // Waiting first keeps the worker from tracing through a trace manager that has already
            // been disposed.
            if (importTask != null && !importTask.IsCompleted)
            {
                importTask.Wait();
            }
            document = null;
            importTask = null;
            // FinishProcess may already have disposed the trace manager and set it to null; the
            // check prevents a second dispose.
            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
        }
        #endregion

        #region Private methods
        private void SetDefaultProgress()
        {
            // Every call creates a new ProcessId, so recreating the default progress also changes
            // the process identity that callers see.
            progress = new IOProgress
            {
                ActualPercent = 0,
                File = Path.GetFileName(filePath),
                FileType = "MobileExportFile",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Unknown
            };
        }
        private void UpdateProcess(int actualPercent, string message)
        {
            if (progress != null)
            {
                lock (progress)
                {
                    // A null or empty message changes only the percentage and keeps the previous
                    // description.
                    if (!string.IsNullOrEmpty(message))
                    {
                        progress.ProcessDescription = message;
                    }
                    progress.ActualPercent = actualPercent;
                }

            }

        }
        /// <summary>
        /// Ends every import path: it stamps EndDate, marks the progress as Process, writes the
        /// final trace and disposes the trace manager. Because the trace manager is null
        /// afterwards, nothing may trace after this call. The progress ends at 60 out of a
        /// TotalPercentage of 100.
        /// </summary>
        private void FinishProcess()
        {
            lock (importResult)
            {
                importResult.EndDate = DateTime.Now;


            }

            lock (progress)
            {
                progress.Type = PSProgressType.Process;
            }

            // This trace has to come before the dispose below, because traceManager is null after
            // it.
            traceManager.TraceInfo(ImportExport.Main.Resources.Messages.Message_ImportProcessFinished,
                                   ImportExport.Main.Resources.Messages.Message_ProcessEnd);

            if (traceManager != null)
            {
                traceManager.Dispose();
                traceManager = null;
            }
            if (document != null)
            {
                document = null;
            }
            UpdateProcess(60, ImportExport.Main.Resources.Messages.Message_Finished);

        }

        private void ImportStart()
        {
            // Result starts as true, and each stage sets it to false when it fails. FinishProcess
            // is called on every exit, so EndDate and the final progress are set even when loading
            // or importing fails.
            running = true;
            traceManager.TraceInfo(ImportExport.Main.Resources.Messages.Message_StartingImportProcess,
                                    ImportExport.Main.Resources.Messages.Message_ProcessStart);

            importResult.StartDate = DateTime.Now;
            importResult.Result = true;
            LoadDocument();
            if (!importResult.Result)
            {
                FinishProcess();
                return;
            }

            ImportItems();
            if (!importResult.Result)
            {
                FinishProcess();
                return;
            }

            //Here is were We may apply different post processing types, from now  mobile bulk importation doesn't has any
            FinishProcess();

        }

        /// <summary>
        /// Sets Result to false at the start and to true only after every step has succeeded, so
        /// any early return leaves the import marked as failed. If the XSLT fails to load or the
        /// transform output is empty, ErrorMessage has already been set by the helper. A
        /// deserialization error is only traced and leaves ErrorMessage unchanged.
        /// </summary>
        private void ImportItems()
        {
            // Start time used only to report the elapsed seconds in the final trace.
            var init = DateTime.Now;
            importResult.Result = false;

            var xslt = GetXslTransform();

            if (xslt == null)
            {
                return;
            }

            var result = ApplyXslTranform(xslt);
            if (string.IsNullOrEmpty(result))
            {
                return;
            }

            try
            {
                importResult.importedObject.Devices = XmlObjectSerializer.DeserializeFromXml<List<DeviceDTO>>(result);
            }
            catch (Exception exception)
            {
                traceManager.TraceError(new PSException(62283, "Error  deserializing file", exception), string.Empty);
                return;
            }

            // Just a little trace log for "blocked unsupported device types"
            foreach (
                var device in
                    importResult.importedObject.Devices.Where(x => x.DeviceType == PSDeviceType.EMRX6D_G3PLCMETER))
            {
                traceManager.TraceWarning(
                    string.Format("device id {0} is of unsupported mobile device type", device.DeviceId), string.Empty);
            }
            importResult.importedObject.Devices.RemoveAll(x => x.DeviceType == PSDeviceType.EMRX6D_G3PLCMETER);

            importResult.Result = true;
            UpdateProcess(60, "Done");
            traceManager.TraceInfo(
                string.Format(ImportExport.Main.Resources.Messages.Message_ProcessFinished,
                              ImportExport.Main.Resources.Messages.Message_ImportingReadings, (DateTime.Now - init).TotalSeconds), ImportExport.Main.Resources.Messages.Message_ProcessEnd);
        }

        private string ApplyXslTranform(XslCompiledTransform xslt)
        {
            string result = string.Empty;

            // Because the writer reports UTF-8, the XmlWriter writes an encoding="utf-8"
            // declaration instead of the utf-16 that a plain StringWriter would cause.
            using(StringWriter sw = new EncodingStringWriter(Encoding.UTF8))
            {
                using (XmlWriter writer = XmlWriter.Create(sw))
                {
                    try
                    {
                        xslt.Transform(document, writer);
                    }
                    catch (Exception ex)
                    {
                        // A failed transform is only traced, and whatever text was written before
                        // the error is still returned below.
                        traceManager.TraceError(new PSException(75263, "Error on transfor DeviceDTO", ex), string.Empty);
                    }
                    result = sw.ToString();
                    if (string.IsNullOrEmpty(result))
                    {
                        traceManager.TraceWarning("Empty result xml string", string.Empty);
                        importResult.ErrorMessage = "Empty result xml string, error applying transfor";
                    }
                    // The full transformed XML is written to the trace log at info level.
                    traceManager.TraceInfo(result, string.Empty);
                }
            }
            return result;
        }

        private XslCompiledTransform GetXslTransform()
        {
            XslCompiledTransform result = new XslCompiledTransform();
            string executingFullPath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            // Goes up two directory levels from the module file, so "C:\App\bin\Main.dll" gives
            // "C:\App", and the XSLT is loaded from "C:\App\Mobile\MappingMapToIEDTOs.xslt".
            string executingPath = Path.GetDirectoryName(Path.GetDirectoryName(executingFullPath));
            try
            {
                traceManager.TraceInfo(string.Format("Loading XSLT from : {0}\\Mobile\\MappingMapToIEDTOs.xslt", executingPath), string.Empty);

                result.Load(string.Format("{0}\\Mobile\\MappingMapToIEDTOs.xslt", executingPath));

            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(62254, "Error on loading MappingMapToIEDTOs", ex), string.Empty);
                importResult.ErrorMessage = "Error loading MappingMapToIEDTOs.xslt";
                // Null tells ImportItems to stop, which leaves Result false and keeps the error
                // message set here.
                return null;
            }
            return result;

        }

        private void LoadDocument()
        {
            traceManager.TraceInfo("Checking Document.", string.Empty);
            // Sets the progress type to Measure while the file is read; FinishProcess later
            // changes it to Process.
            progress.Type = PSProgressType.Measure;
            UpdateProcess(0, "Reading the file");

            // A missing file fails the import without throwing, and ImportStart then finishes at
            // once.
            if (!File.Exists(filePath))
            {
                traceManager.TraceError(new PSException(67198, "File Not Found"), string.Empty);
                importResult.Result = false;
                importResult.ErrorMessage = "File Not Found";
                return;
            }

            // XML Load
            try
            {
                document = new XmlDocument();
                document.Load(filePath);
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new PSException(10002, "Error loading file", ex), string.Empty);
                importResult.Result = false;
                importResult.ErrorMessage = "Error loading file.";
                return;

            }

        }
        #endregion

    }
}
