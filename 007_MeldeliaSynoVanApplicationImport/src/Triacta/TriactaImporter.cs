/*
 * Runs the import of one Triacta file on a background thread and fills an ImportResult whose
 * PSImportExportType receives devices and sockets, or readings. The constructor prepares the trace
 * manager, the unstarted thread and a default progress object; ImportFile starts the thread, and
 * callers poll GetProgress and GetResult while it runs. ImportStart calls LoadDocument, which
 * turns an .xml file with one of three known root elements into filedataDev and checks it, and
 * reads any other file as text lines into filedata. The XML path builds a master device, its
 * slaves and one socket per device; the text path maps readings, logs unknown devices and shifts
 * reading dates by each device's zone offset. Steps report failure by setting Result, FolderResult
 * and ErrorMessage, and ImportStart checks Result between steps; each path through ImportStart
 * ends in FinishProcess.
 */
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Serialization;
using Meldelia.SynoVan.Application.ImportExport.Core;
using Meldelia.SynoVan.Application.ImportExport.Core.DTOs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Meldelia.SynoVan.Application.ImportExport.Main.Triacta.MapReadings;
using Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Configuracion;
using Meldelia.SynoVan.Application.ImportExport.Main.Triacta.Helpers;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
using Meldelia.SynoVan.Domain.MainModule.ImportExport;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Application.ImportExport.Main.Triacta
{
    public class TriactaImporter : IImporter, IDisposable
    {
        /// <summary>
        /// Root element names that LoadDocument accepts; each one is paired with the ModelNum value
        /// that ValidFile requires for it.
        /// </summary>
        private const string HEADER_6320 = "POWERHAWK_6320_SETTINGS";
        private const string HEADER_6312_2P = "Powerhawk_6312-120V-2P-12";
        private const string HEADER_6312_1P = "Powerhawk_6312-120V-1P-12";

        /// <summary>
        /// ModelNum values compared exactly, in ValidFile against the header and in GetDeviceDTO to
        /// choose the device type.
        /// </summary>
        private const string MODEL_6320 = "2P-20";
        private const string MODEL_6312_2P = "6312-120V-2P-12";
        private const string MODEL_6312_1P = "6312-120V-1P-12";

        /// <summary>
        /// Input file path; also names the trace output and the File shown in progress.
        /// </summary>
        protected string path;

        /// <summary>
        /// Set only by LoadDocument on the XML path; a non-null filedataDev is what makes
        /// ImportStart take the device and socket branch.
        /// </summary>
        XmlNode nodes;
        FlieData filedataDev;

        /// <summary>
        /// Written by the import thread; GetResult hands out this same instance, so a caller
        /// polling it sees fields as they are set.
        /// </summary>
        private Meldelia.SynoVan.Application.ImportExport.Core.ImportResult importResult = new Meldelia.SynoVan.Application.ImportExport.Core.ImportResult();
        protected ITraceManager traceManager;
        private Thread importThread;
        /// <summary>
        /// Set by ImportFile and never cleared, so the thread is started at most once.
        /// </summary>
        private bool running;
        /// <summary>
        /// Locked while UpdateProcess writes it and while GetProgress clones it.
        /// </summary>
        private Meldelia.SynoVan.Application.ImportExport.Core.IOProgress progress;
        /// <summary>
        /// Text lines of a non-XML file; set back to null when ImportStart finishes.
        /// </summary>
        private string[] filedata;
        /// <summary>
        /// Passed to MapData and then used as the list of device ids looked up in the device
        /// service.
        /// </summary>
        private List<string> devicesInTriacta;
        private XmlDocument document;

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="filePath">File to process</param>
        public TriactaImporter(string filePath)
        {
            path = filePath;

            string outputFilePrefix = Path.GetFileNameWithoutExtension(path);
            // The trace file is named from the input file; for example "site1.csv" gives
            // "Triacta_site1.xml".
            this.traceManager = TraceHelper.GetTraceManager(string.Format("Triacta_{0}.xml", outputFilePrefix), 2000000L, 2);

            // The thread is only created here; ImportFile is what starts it.
            importThread = new Thread(ImportStart);
            importResult.importedObject = new PSImportExportType();
            importResult.FileType = "Triacta";

            // Progress exists before the thread runs, so GetProgress can be called right after
            // construction.
            SetDefaultProgress();
        }

        #region IImporter Members

        ///<summary>
        /// Get the process result
        ///</summary>
        ///<returns></returns>
        public Meldelia.SynoVan.Application.ImportExport.Core.ImportResult GetResult()
        {
            return importResult;
        }

        /// <summary>
        /// Get the progress of the process
        /// </summary>
        /// <returns></returns>
        public Meldelia.SynoVan.Application.ImportExport.Core.IOProgress GetProgress()
        {
            // A null progress is replaced by the default one before locking, since lock needs an
            // object.
            Meldelia.SynoVan.Application.ImportExport.Core.IOProgress resultado = null;
            if (this.progress == null)
            {
                this.SetDefaultProgress();
            }
            lock (this.progress)
            {
                // The clone is taken under the lock UpdateProcess uses, so percent and description
                // are read together rather than mid-update.
                resultado = this.progress.Clone() as Meldelia.SynoVan.Application.ImportExport.Core.IOProgress;
            }

            return resultado;
        }

        /// <summary>
        /// Realease used resources
        /// </summary>
        public void Dispose()
        {
            // The import thread is waited for, not stopped, before its reference is dropped.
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
        /// Start the import process
        /// </summary>
        public void ImportFile()
        {
            // Thread.Start throws if called twice on one thread; the flag makes repeated calls do
            // nothing.
            if (!running)
            {
                running = true;
                importThread.Start();
            }
        }

        #endregion

        #region Private Methods

        private void ImportStart()
        {
            try
            {
                traceManager.TraceInfo(Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_StartingImportProcess, Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_ProcessStart);

                importResult.StartDate = DateTime.Now;
                // Both flags start true; any step that fails sets them false and ImportStart stops
                // at its next check.
                importResult.Result = true;
                importResult.FolderResult = true;
                progress.FileType = "Triacta";

                // Fills either filedataDev (XML) or filedata (text), or marks the result failed.
                this.LoadDocument();
                if (!importResult.Result)
                {
                    filedata=null;
                    this.FinishProcess();
                    return;
                }

                // An XML file with an unknown root has already failed above, so reaching here with
                // null filedataDev means the text path.
                if (this.filedataDev != null)
                {
                    this.GetDeviceDTO();
                    if (!importResult.Result)
                    {
                        filedata = null;
                        this.FinishProcess();
                        return;
                    }
                    // Sockets are built from the Devices list, so this must run after GetDeviceDTO
                    // has succeeded.
                    this.GetSocketsDTO();
                }
                else
                {
                    this.ImportingData();
                }
            }
            catch
            {
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "Error importing file.";
            }
            filedata = null;
            this.FinishProcess();
        }


        /// <summary>
        /// Get the sockets information from the file
        /// </summary>
        private void GetSocketsDTO()
        { 
            // Reports 40%, after GetDeviceDTO's 30%.
            progress.Type = PSProgressType.Processing;
            UpdateProcess(40, "Get sockets information");


            // With no devices there are no sockets to build.
            if (importResult.importedObject.Devices.Count == 0)
            {
                return;
            }
            try
            {
                foreach (DeviceDTO device in importResult.importedObject.Devices)
                {

                    // Each device gets its own socket whose SocketId and Description are the
                    // device id; a master "A" with slave "B" gives two sockets, "A" and "B".
                    SocketDeviceDTO socketdeviceDTO = new SocketDeviceDTO()
                    {
                        Device = device,
                        DeviceType = device.DeviceType
                    };
                    SocketDTO socketDTO = new SocketDTO()
                    {

                        SocketId = device.DeviceId,
                        Description = device.DeviceId,
                        ClientId = device.ClientId
                    };
                    socketDTO.Devices.Add(socketdeviceDTO);
                    importResult.importedObject.Sockets.Add(socketDTO);

                }
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions.PSException(10001, "Error GetSocketsDTO", ex), "");
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "Error get sockets information";
            }

        }

        /// <summary>
        /// Get the device information from the document
        /// </summary>
        private void GetDeviceDTO()
        {


            progress.Type = PSProgressType.Processing;
            UpdateProcess(30, "Get device information");

            List<DeviceDTO> lstDeviceDTO = new List<DeviceDTO>();
            // Every device and its Client use the fixed id "Triacta".
            string ClientId = "Triacta";
            PSDeviceType psDeviceType;

            // "6312-120V-1P-12" maps to MQ61_Polyphase, "6312-120V-2P-12" to MQ62_Polyphase, and
            // any other model, "2P-20" included, to MS60_Electric.
            if (filedataDev.ModelNum == MODEL_6312_1P)
            {
                psDeviceType = PSDeviceType.MQ61_Polyphase;
            }
            else if (filedataDev.ModelNum == MODEL_6312_2P)
            {
                psDeviceType = PSDeviceType.MQ62_Polyphase;
            }
            else
            {
                psDeviceType = PSDeviceType.MS60_Electric;
            }


            try
            {
                // A PT_Ratio that is not a number throws and is handled by the catch below.
                double doublePTRatio = Convert.ToDouble(filedataDev.PT_Ratio);

                LocationDTO locationDTO = new LocationDTO()
                {
                    MeterTimeZone = TimeZoneInfo.Local.ToString(),
                    TimeZoneIndex = (int)Convert.ToInt16(TimeZoneInfo.Local.BaseUtcOffset.Hours)
                };

                DeviceDTO deviceDTO = new DeviceDTO()
                {
                    AccountNo = "",
                    AreaCode = "",
                    CommAddress = "",
                    DeviceId = filedataDev.UnitSerial,
                    SerialNo = filedataDev.UnitSerial,
                    Description = filedataDev.UnitSerial,
                    MasterId = filedataDev.UnitSerial,
                    NoIntervals = Convert.ToInt16(filedataDev.Interval),
                    Location = locationDTO,
                    ClientId = ClientId,
                    DstSettings = new DSTSettingsDTO(),
                    Client = new ClientDTO()
                    {
                        ClientId = ClientId,
                        Description = ClientId
                    },
                    TensionLevelSettings = new TensionLevelSettingsDTO()
                    {
                        Pt = doublePTRatio,
                        Ct = doublePTRatio
                    },
                    DeviceType = psDeviceType
                };


                lstDeviceDTO.Add(deviceDTO);

                // Each slave copies the master's settings, type and client, and points MasterId at
                // the master's DeviceId.
                foreach (string slave in filedataDev.Slaves)
                {
                    DeviceDTO deviceDTOSlave = new DeviceDTO()
                    {
                        AccountNo = deviceDTO.AccountNo,
                        AreaCode = deviceDTO.AreaCode,
                        CommAddress = deviceDTO.CommAddress,
                        DeviceId = slave,
                        SerialNo = slave,
                        Description = slave,
                        MasterId = deviceDTO.DeviceId,
                        NoIntervals = deviceDTO.NoIntervals,
                        ClientId = deviceDTO.ClientId,
                        Client = deviceDTO.Client,
                        Location = deviceDTO.Location,
                        TensionLevelSettings = deviceDTO.TensionLevelSettings,
                        DeviceType = deviceDTO.DeviceType,
                        DstSettings = deviceDTO.DstSettings
                    };
                    lstDeviceDTO.Add(deviceDTOSlave);
                }

                // Replaces the Devices list with the master first, then its slaves in file order.
                importResult.importedObject.Devices = lstDeviceDTO;
            }
            catch (Exception ex)
            {
                traceManager.TraceError(new Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions.PSException(10001, "Error GetDeviceDTO", ex), "");
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "Error get device information";
            }

        }

        /// <summary>
        /// Load an xml document
        /// </summary>
        private void LoadDocument()
        {
            traceManager.TraceInfo("Checking Document.", "");
            progress.Type = PSProgressType.Reading;

            this.UpdateProcess(10, "Reading the file");
            // A missing file fails the import before any parsing is tried.
            if (!File.Exists(path))
            {
                traceManager.TraceError(new Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions.PSException(10001, "File Not Found"), "");

                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "File Not Found";
                return;
            }
            try
            {

                // ToLower makes the check case-insensitive, so ".XML" also takes the XML path.
                if (Path.GetExtension(path).ToLower() == ".xml")
                {
                    document = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the file.
                    document.XmlResolver = null;
                    document.Load(path);

                    string root = document.DocumentElement.Name;
                    // The root name is compared case-sensitively, so only these exact spellings
                    // are accepted.
                    if (root == HEADER_6312_1P || root == HEADER_6312_2P || root == HEADER_6320)
                    {
                        switch (root)
                        {
                            case HEADER_6312_1P:
                                // Selecting the root's own name returns the root element; its
                                // OuterXml is deserialized into the matching header class and
                                // wrapped in FlieData.
                                nodes = document.SelectSingleNode(HEADER_6312_1P);
                                Header6312_1PXml xmlDocumentClass6312_1P = new Header6312_1PXml();
                                xmlDocumentClass6312_1P = XmlObjectSerializer.DeserializeFromXml<Header6312_1PXml>(nodes.OuterXml);
                                filedataDev = new FlieData(xmlDocumentClass6312_1P);
                                break;
                            case HEADER_6312_2P:
                                nodes = document.SelectSingleNode(HEADER_6312_2P);
                                Header6312_2PXml xmlDocumentClass6312_2P = new Header6312_2PXml();
                                xmlDocumentClass6312_2P = XmlObjectSerializer.DeserializeFromXml<Header6312_2PXml>(nodes.OuterXml);
                                filedataDev = new FlieData(xmlDocumentClass6312_2P);
                                break;
                            case HEADER_6320:
                                nodes = document.SelectSingleNode(HEADER_6320);
                                Header6320Xml xmlDocumentClass6320 = new Header6320Xml();
                                xmlDocumentClass6320 = XmlObjectSerializer.DeserializeFromXml<Header6320Xml>(nodes.OuterXml);
                                filedataDev = new FlieData(xmlDocumentClass6320);
                                break;
                        }
                        // Validation runs on the wrapped data and sets Result false on failure,
                        // which ImportStart checks next.
                        this.ValidFile(filedataDev, root);
                    }
                    else
                    {
                        importResult.Result = false;
                        importResult.FolderResult = false;
                        importResult.ErrorMessage = "File header does not match the schema";
                    }
                }
                else
                {
                    // Any other extension is read as plain text lines for the reading path.
                    filedata = File.ReadAllLines(path);
                }
            }
            catch (Exception ex)
            {
                this.traceManager.TraceError(new Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions.PSException(10002, "Error loading file", ex), "");
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "Error loading file.";
            }

        }

        /// <summary>
        /// Valid if the information is complete 
        /// </summary>
        /// <param name="filedataDev"></param>
        /// <param name="model"></param>
        private void ValidFile(FlieData filedataDev, string model)
        {
            progress.Type = PSProgressType.Processing;
            UpdateProcess(20, "Valid data from file");
            // All four fields are required; an empty one fails the import before the model check.
            if (string.IsNullOrEmpty(filedataDev.UnitSerial) || string.IsNullOrEmpty(filedataDev.PT_Ratio) || string.IsNullOrEmpty(filedataDev.Interval) || string.IsNullOrEmpty(filedataDev.ModelNum))
            {
                importResult.Result = false;
                importResult.FolderResult = false;
                importResult.ErrorMessage = "The information is incomplete";
                return;
            }

            // The file's ModelNum must match the model paired with its root element; for example a
            // "Powerhawk_6312-120V-1P-12" root with ModelNum "2P-20" fails.
            switch (model)
            {
                case HEADER_6312_1P:
                    if (filedataDev.ModelNum != MODEL_6312_1P)
                    {
                        importResult.Result = false;
                        importResult.FolderResult = false;
                        importResult.ErrorMessage = "The model does not match the header";
                    }
                    break;
                case HEADER_6312_2P:
                    if (filedataDev.ModelNum != MODEL_6312_2P)
                    {
                        importResult.Result = false;
                        importResult.FolderResult = false;
                        importResult.ErrorMessage = "The model does not match the header";
                    }
                    break;
                case HEADER_6320:
                    if (filedataDev.ModelNum != MODEL_6320)
                    {
                        importResult.Result = false;
                        importResult.FolderResult = false;
                        importResult.ErrorMessage = "The model does not match the header";
                    }
                    break;
            }
        }

        /// <summary>
        /// Import and validation of the lined data object in a file 
        /// </summary>
        private void ImportingData()
        {

            progress.Type = PSProgressType.Processing;
            UpdateProcess(20, "Importing data from file");

            // A fresh list each run; the devicesList passed along starts empty.
            this.devicesInTriacta = new List<string>();
            List<DeviceDTO> devicesList = new List<Core.DTOs.DeviceDTO>();

            // When MapLPIntervals returns null, AddRange throws, which ImportStart's catch turns
            // into a failed result.
            importResult.importedObject.Readings.AddRange(MapLPIntervals(filedata, devicesInTriacta, devicesList));
        }

        /// <summary>
        /// Mapping of the Interval LP
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<ReadingDTO> MapLPIntervals(string[] data, List<string> devicesInTriacta, List<DeviceDTO> devicesList)
        {
            try
            {
                // The text lines are parsed first, then mapped into readings while device ids are
                // collected.
                var objectCreate = new TriactaCreateObject(data);
                var triactaMap = new MapData(objectCreate.DataComplete, devicesInTriacta);

                // Only ids that the device service reports as existing come back, with their
                // variables.
                var devicesInDb = IoCFactory.Resolve<IDeviceService>().GetDevicesExistWithVariables(devicesInTriacta);

                // Each file device absent from the database gets a failed import log entry; its
                // readings are dropped later because ValidationMeters keeps only database devices.
                foreach (var deviceFile in devicesInTriacta)
                {
                    if (devicesInDb.Where(x => x.DeviceId == deviceFile).Count() == 0)
                    {
                        IoCFactory.Resolve<IImportLogService>().AddImportLog(NewLog(deviceFile));
                    }
                }

                // Readings are filtered and shifted before the device variables are analysed.
                var dataReadingDTO = ValidationMeters(triactaMap.DataReadingDTO, devicesInDb);
                AnalizeDeviceVariables(devicesList, devicesInDb);
                return dataReadingDTO;
            }
            catch
            {
                // Any failure here returns null instead of a list.
                return null;
            }
        }

        private ImportLog NewLog(string deviceFile)
        {
            // All three dates take the current time when the entry is built.
            return new ImportLog()
            {
                StartDate = DateTime.Now,
                EndDate = DateTime.Now,
                FileType = "Triacta",
                ImportDate = DateTime.Now,
                Status = false,
                Message = string.Format("Device : {0}, Not found, Ignoring Readings", deviceFile)
            };
        }

        /// <summary>
        /// Output is grouped by device in the order of the database list; a reading whose device is
        /// not in that list is left out.
        /// </summary>
        private List<ReadingDTO> ValidationMeters(List<ReadingDTO> dataReadingDTO,List<Device> devices)
        {
            List<ReadingDTO> readingDTOList = new List<ReadingDTO>();

            foreach (var device in devices)
            {

                // The zone is resolved once per device and applied to all its readings.
                TimeZoneInfo deviceTimeZone = GetDeviceTimeZone(device.TimeZone);
                var readingDTOForDevice = dataReadingDTO.Where(x => x.Device.DeviceId == device.DeviceId).ToList();

                foreach (var readingDTO in readingDTOForDevice)
                {
                    // UTCDate keeps the value as read from the file before the shift below.
                    readingDTO.UTCDate = readingDTO.ReadingDate;

                    // The whole base offset is added, minutes included, so a zone at UTC+05:30
                    // shifts readings by 5:30; daylight saving is not applied.
                    readingDTO.ReadingDate = readingDTO.ReadingDate.AddMinutes(deviceTimeZone.BaseUtcOffset.TotalMinutes);

                    readingDTOList.Add(readingDTO);
                }
            }
            return readingDTOList;
        }

        private void AnalizeDeviceVariables(List<DeviceDTO> devicesDTO, List<Device> validsDevices)
        {
            // Each device keeps only variables whose IdVar is one of its Input variables in the
            // database, and devices left with none are removed.
            foreach (DeviceDTO deviceDTO in devicesDTO)
            {
                var deviceVariables = validsDevices.Find(x => x.DeviceId == deviceDTO.DeviceId).DeviceVariables
                    .Where(type => type.VariableType == PSVarType.Input).ToList();

                deviceDTO.Variables.RemoveAll(v => !deviceVariables.Exists(dv => dv.IdVar == v.IdVar));
            }
            devicesDTO.RemoveAll(x => x.Variables.Count == 0);
        }

        private static TimeZoneInfo GetDeviceTimeZone(string devicetz)
        {
            // "GMT" is normalised to "UTC" so both spellings resolve the same way.
            string deviceTimeZone = devicetz.Replace("GMT", "UTC");

            // For "(UTC-05:00) Eastern", "UTC" is at index 1 and ")" at 10, so Substring(1, 9)
            // gives "UTC-05:00"; for "(UTC) Dublin" it gives "UTC".
            deviceTimeZone = deviceTimeZone.Substring(deviceTimeZone.IndexOf("UTC"), deviceTimeZone.IndexOf(")") - 1);

            // A bare "UTC" token carries no offset, so it is the UTC zone itself.
            if (deviceTimeZone == "UTC")
            {
                return TimeZoneInfo.Utc;
            }

            // If no system zone matches, the local zone is used.
            TimeZoneInfo UTC_DeviceTimeZone = TimeZoneInfo.Local;

            var systemTimeZonesList = TimeZoneInfo.GetSystemTimeZones();

            // The first system zone whose display name contains the token wins, so a token such as
            // "UTC-05:00" picks whichever zone with that offset is listed first.
            foreach (var tz in systemTimeZonesList)
            {
                if (tz.DisplayName.Contains(deviceTimeZone))
                {
                    UTC_DeviceTimeZone = tz;
                    break;
                }
            }

            return UTC_DeviceTimeZone;
        }

        private void SetDefaultProgress()
        {
            // Each default progress gets a new ProcessId and starts at 0 of 100.
            this.progress = new Meldelia.SynoVan.Application.ImportExport.Core.IOProgress()
            {
                ActualPercent = 0,
                File = Path.GetFileName(this.path),
                FileType = "Triacta",
                ProcessDescription = "Starting",
                ProcessId = Guid.NewGuid(),
                TotalPercentage = 100,
                Type = PSProgressType.Undefined
            };
        }

        /// <summary>
        /// Updates the file process progress
        /// </summary>
        /// <param name="actualPercent"></param>
        /// <param name="message"></param>
        private void UpdateProcess(int actualPercent, string message = "")
        {
            // Without a progress object the update is skipped.
            if (this.progress != null)
            {
                lock (this.progress)
                {
                    // An empty message keeps the previous description and changes only the
                    // percent.
                    if (!string.IsNullOrEmpty(message))
                    {
                        this.progress.ProcessDescription = message;
                    }
                    this.progress.ActualPercent = actualPercent;
                }
            }
        }

        /// <summary>
        /// Set the state of the process to Finished
        /// </summary>
        private void FinishProcess()
        {
            // EndDate is written under the result's lock, as GetResult's caller may be reading it.
            lock (this.importResult)
            {
                this.importResult.EndDate = System.DateTime.Now;
            }

            lock (this.progress)
            {
                // Type becomes Finished before the final percent and message are set below.
                this.progress.Type = PSProgressType.Finished;
            }

            // The trace manager is disposed here, so a later Dispose finds it null and skips it.
            if (this.traceManager != null)
            {
                traceManager.TraceInfo(Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_ImportProcessFinished, Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_ProcessEnd);

                if (this.traceManager != null)
                {
                    this.traceManager.Dispose();
                    this.traceManager = null;
                }
            }

            // The run ends reporting 60 of 100 with the finished message, whichever path it took.
            UpdateProcess(60, Meldelia.SynoVan.Application.ImportExport.Main.Resources.Messages.Message_Finished);
        }



        #endregion
    }
}
